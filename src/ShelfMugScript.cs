/*
 * Configures an empty coffee mug as a pick-up object examined laterally at 0.8 scale. In Start it
 * supplies the base class with three pickup clips and three put-down clips.
 */
using UnityEngine;

public class ShelfMugScript : InteractableObjectArchetype {

	public AudioClip pickupSound1, pickupSound2, pickupSound3;
	public AudioClip putDownSound1, putDownSound2, putDownSound3;

	// Use this for initialization
	public override void Awake() 
	{
		myInteractionID = PlayerInteractionScript.eInteractionID.mug;
		interactionString = "An empty coffee mug.";
		interactionType = eInteractionType.PICKUP;
			examinationScale = 0.8f; // vert/1 (horiz is default)
			examinationType = eExaminationType.LATERAL_ONLY;
	}
	
	public override void Start() 
	{
		base.Start();
	
		// These are assigned after base.Start returns. Index order follows the numbered inspector
		// fields, so slot 0 holds pickupSound1 and putDownSound1.
		pickupSounds = new AudioClip[3];
		putDownSounds = new AudioClip[3];
		
		pickupSounds[0] = pickupSound1;
		pickupSounds[1] = pickupSound2;
		pickupSounds[2] = pickupSound3;
		
		putDownSounds[0] = putDownSound1;
		putDownSounds[1] = putDownSound2;
		putDownSounds[2] = putDownSound3;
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
