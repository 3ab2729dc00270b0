/*
 * Configures a salt shaker as a pick-up object examined only laterally at scale 1. It also gives
 * the base class one pickup sound and one put-down sound.
 */
using UnityEngine;

public class SaltShakerScript : InteractableObjectArchetype {
	public AudioClip pickupSound, putDownSound;

	// Use this for initialization
	public override void Awake() 
	{
		myInteractionID = PlayerInteractionScript.eInteractionID.saltShaker;
		interactionString = "A salt shaker";
		interactionType = eInteractionType.PICKUP;
		examinationScale = 1;
		examinationType = eExaminationType.LATERAL_ONLY;
	}
	
	public override void Start () 
	{
		base.Start();
	
		// One-slot arrays, filled from the inspector clips after base.Start has run.
		pickupSounds = new AudioClip[1];
		putDownSounds = new AudioClip[1];
		
		pickupSounds[0] = pickupSound;
		putDownSounds[0] = putDownSound;
	}
	
	// Update is called once per frame
	public override void Update () 
	{
		base.Update();
	}

	public override void interact()
	{

	}
}
