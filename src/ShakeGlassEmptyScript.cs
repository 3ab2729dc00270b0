/*
 * Sets up an empty shake glass as a pick-up object examined only laterally at 0.7 scale. In Start
 * it packs three inspector pickup clips and three put-down clips into the base class sound arrays.
 */
using UnityEngine;

public class ShakeGlassEmptyScript : InteractableObjectArchetype {
	
	public AudioClip pickupSound1, pickupSound2, pickupSound3;
	public AudioClip putDownSound1, putDownSound2, putDownSound3;

	// Use this for initialization
	public override void Awake() {
		myInteractionID = PlayerInteractionScript.eInteractionID.shakeGlassEmpty;
		interactionString = "A shake glass.";
		interactionType = eInteractionType.PICKUP;
		examinationScale = 0.7f; // vert/1 (horiz is default)
		examinationType = eExaminationType.LATERAL_ONLY;
	}

	public override void Start() 
	{
		base.Start();
	
		// Both arrays have three slots, one for each numbered clip field. A field left unassigned
		// leaves its slot null.
		pickupSounds = new AudioClip[3];
		putDownSounds = new AudioClip[3];
		
		pickupSounds[0] = pickupSound1;
		pickupSounds[1] = pickupSound2;
		pickupSounds[2] = pickupSound3;
		
		putDownSounds[0] = putDownSound1;
		putDownSounds[1] = putDownSound2;
		putDownSounds[2] = putDownSound3;
	}

	public override void Update() 
	{
		base.Update();
	}

	public override void interact()
	{

	}
}
