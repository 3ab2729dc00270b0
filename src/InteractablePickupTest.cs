/*
 * A test pickup object that relies on the base class for highlighting and logs a message when
 * interacted with. Because it is PICKUP in LATERAL_ONLY mode, the base Start logs an error unless
 * a child is tagged ExaminationRotation. It sets no sound arrays, so its pickups stay silent.
 */
using UnityEngine;

public class InteractablePickupTest : InteractableObjectArchetype
{
	GameObject thePlayer;
	public override void Awake()
	{
		myInteractionID = PlayerInteractionScript.eInteractionID.pickupTest;
		interactionString = "Some meaningful text here.";
		interactionType = InteractableObjectArchetype.eInteractionType.PICKUP;
		examinationScale = 0.1f;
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
		Debug.Log ("Look at me, I am a child object and am interacting.");
	}
}
