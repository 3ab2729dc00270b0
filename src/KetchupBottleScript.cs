/*
 * A pickup ketchup bottle examined in LATERAL_ONLY mode at full scale, and its interact does
 * nothing. Start passes three pickup clips and three put-down clips to the base class, which picks
 * one at random for each sound.
 */
using UnityEngine;

public class KetchupBottleScript : InteractableObjectArchetype 
{
	public AudioClip pickupSound1;
	public AudioClip pickupSound2;
	public AudioClip pickupSound3;
	public AudioClip putDownSound1;
	public AudioClip putDownSound2;
	public AudioClip putDownSound3;
	
	
	public override void Awake()
	{
		myInteractionID = PlayerInteractionScript.eInteractionID.ketchupBottle;
		
		interactionString = "A bottle of Ketchup King. Mmm.";
		
		interactionType = InteractableObjectArchetype.eInteractionType.PICKUP;
		
		examinationScale = 1.0f;
		
		examinationType = InteractableObjectArchetype.eExaminationType.LATERAL_ONLY;

	}
	public override void Start () 
	{
		base.Start();
		// These are set after base.Start, which checks the PICKUP type set in Awake rather than
		// these arrays, so the base setup does not depend on them.
		pickupSounds = new AudioClip[3];
		putDownSounds = new AudioClip[3];

		pickupSounds[0] = pickupSound1;
		pickupSounds[1] = pickupSound2;
		pickupSounds[2] = pickupSound3;

		putDownSounds[0] = putDownSound1;
		putDownSounds[1] = putDownSound2;
		putDownSounds[2] = putDownSound3;

	}
	
	public override void Update ()
	{
		base.Update();
	}
	
	public override void interact()
	{
	}
}
