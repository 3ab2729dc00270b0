/*
 * Marks a full shake glass as a static object with regular examination at scale 1. Start, Update
 * and interact add nothing beyond the base class.
 */
using UnityEngine;

public class ShakeGlassFullScript : InteractableObjectArchetype {
	
	// Use this for initialization
	public override void Awake() {
		myInteractionID = PlayerInteractionScript.eInteractionID.shakeGlassFull;
		interactionString = "A shake glass. It looks sticky.";
		interactionType = eInteractionType.STATIC;
		examinationScale = 1;
		examinationType = eExaminationType.REGULAR;
	}

	public override void Start() 
	{
		base.Start();
	}

	public override void Update() 
	{
		base.Update();
	}

	public override void interact()
	{

	}
}
