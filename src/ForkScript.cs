/*
 * A pickup fork examined in VERTICAL_ONLY mode at full scale, with one pickup clip and one
 * put-down clip handed to the base class; its interact does nothing.
 */
using UnityEngine;

public class ForkScript : InteractableObjectArchetype 
{
	public AudioClip pickupSound;
	public AudioClip putDownSound;
	
	public override void Awake()
	{
		myInteractionID = PlayerInteractionScript.eInteractionID.ketchupBottle;
		
		interactionString = "Yer standard issue diner fork.";
		
		interactionType = InteractableObjectArchetype.eInteractionType.PICKUP;
		
		examinationScale = 1.0f;
		
		examinationType = InteractableObjectArchetype.eExaminationType.VERTICAL_ONLY;
	}
	public override void Start () 
	{
		base.Start();
		// With one entry in each array, the base class plays these same two clips whenever it
		// plays a sound.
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
