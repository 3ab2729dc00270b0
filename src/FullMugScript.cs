/*
 * A full coffee mug set as a STATIC object, so the base class never requires an
 * ExaminationRotation for it. It sets no sound arrays, and its interact does nothing.
 */
using UnityEngine;

public class FullMugScript : InteractableObjectArchetype 
{
	public override void Awake()
	{
		myInteractionID = PlayerInteractionScript.eInteractionID.mug;
		
		interactionString = "A coffee mug. It's full of coffee.";
		
		interactionType = InteractableObjectArchetype.eInteractionType.STATIC;
		
		examinationScale = 0.8f;
		
		examinationType = InteractableObjectArchetype.eExaminationType.LATERAL_ONLY;
	}
	public override void Start () 
	{
		base.Start();
	}
	
	public override void Update ()
	{
		base.Update();
	}
	
	public override void interact()
	{
	}
}
