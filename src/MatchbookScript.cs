/*
 * A pickup matchbook examined in LATERAL_ONLY mode at 1.5 scale, with a single pickup clip and a
 * single put-down clip given to the base class; its interact does nothing.
 */
using UnityEngine;

public class MatchbookScript : InteractableObjectArchetype 
{
	public AudioClip pickupSound;
	public AudioClip putDownSound;
	
	public override void Awake()
	{
		myInteractionID = PlayerInteractionScript.eInteractionID.matchbook;
		
		interactionString = "It's a matchbook.";
		
		interactionType = InteractableObjectArchetype.eInteractionType.PICKUP;
		
		examinationScale = 1.5f;
		
		examinationType = InteractableObjectArchetype.eExaminationType.LATERAL_ONLY;
	}
	public override void Start () 
	{
		base.Start();
		// There is only one clip in each array, so every pickup or put-down sound played is the
		// same one.
		pickupSounds = new AudioClip[1];
		putDownSounds = new AudioClip[1];
		pickupSounds[0] = pickupSound;
		putDownSounds[0] = putDownSound;
	}
	
	public override void Update ()
	{
		base.Update();
	}
	
	public override void interact()
	{
	}
}
