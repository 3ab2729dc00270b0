/*
 * A starting point for new interactables: Awake fills in the ID, prompt, types and scale, and
 * Start and Update defer to the base class for highlight setup and per-frame highlighting. Its
 * interact only logs a message. Being STATIC, it needs no ExaminationRotation child.
 */
using UnityEngine;

public class InteractableTemplate : InteractableObjectArchetype 
{
	public override void Awake()
	{
		myInteractionID = PlayerInteractionScript.eInteractionID.undefined;
		interactionString = "Some meaningful text here.";
		interactionType = InteractableObjectArchetype.eInteractionType.STATIC;
		examinationScale = 1.0f;
		examinationType = InteractableObjectArchetype.eExaminationType.REGULAR;
	}
	public override void Start () 
	{
		base.Start();
		Debug.Log ("Child template Start call.");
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
