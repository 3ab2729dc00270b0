/*
 * A pickup napkin holder examined in LATERAL_ONLY mode at 0.65 scale, and its interact does
 * nothing. Start passes two pickup clips and two put-down clips to the base class.
 */
using UnityEngine;

public class NapkinHolderScript : InteractableObjectArchetype 
{
	public AudioClip pickupSound1;
	public AudioClip pickupSound2;
	public AudioClip putDownSound1;
	public AudioClip putDownSound2;
	
	public override void Awake()
	{
		myInteractionID = PlayerInteractionScript.eInteractionID.napkinHolder;
		
		interactionString = "A napkin holder";
		
		interactionType = InteractableObjectArchetype.eInteractionType.PICKUP;
		
		examinationScale = 0.65f;
		
		examinationType = InteractableObjectArchetype.eExaminationType.LATERAL_ONLY;
	}
	public override void Start () 
	{
		base.Start();
		// With two clips, Random.Range(0,2) picks index 0 or 1, so consecutive pickups may repeat
		// the same sound.
		pickupSounds = new AudioClip[2];
		putDownSounds = new AudioClip[2];
		pickupSounds[0] = pickupSound1;
		pickupSounds[1] = pickupSound2;
		putDownSounds[0] = putDownSound1;
		putDownSounds[1] = putDownSound2;
	}
	
	public override void Update ()
	{
		base.Update();
	}
	
	public override void interact()
	{
	}
}
