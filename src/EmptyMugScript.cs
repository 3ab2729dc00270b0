/*
 * A pickup coffee mug examined in LATERAL_ONLY mode at 0.8 scale, and its interact does nothing.
 * Start hands three pickup clips and three put-down clips to the base class, which plays one at
 * random per pickup or set-down.
 */
using UnityEngine;

public class EmptyMugScript : InteractableObjectArchetype 
{
	public AudioClip pickupSound1;
	public AudioClip pickupSound2;
	public AudioClip pickupSound3;
	public AudioClip putDownSound1;
	public AudioClip putDownSound2;
	public AudioClip putDownSound3;
	
	public override void Awake()
	{
		myInteractionID = PlayerInteractionScript.eInteractionID.mug;
		
		interactionString = "An empty coffee mug. Smells pretty stale...gross.";
		
		interactionType = InteractableObjectArchetype.eInteractionType.PICKUP;
		
		examinationScale = 0.8f;
		
		examinationType = InteractableObjectArchetype.eExaminationType.LATERAL_ONLY;

	}
	public override void Start () 
	{
		base.Start();
		// These are filled after base.Start, which does not read them; Random.Range(0,3) then
		// yields index 0, 1 or 2.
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
