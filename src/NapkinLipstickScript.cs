/*
 * A pickup napkin with lipstick on it, shown at 2.5 scale in FIXED examination mode, which exempts
 * it from the base ExaminationRotation check; its interact does nothing.
 */
using UnityEngine;

public class NapkinLipstickScript : InteractableObjectArchetype 
{
	public AudioClip pickupSound;
	public AudioClip putDownSound;
	
	public override void Awake()
	{
		myInteractionID = PlayerInteractionScript.eInteractionID.restaurantBill;
		
		interactionString = "A napkin, with some lipstick on it.";
		
		interactionType = InteractableObjectArchetype.eInteractionType.PICKUP;
		
		examinationScale = 2.5f;
		
		examinationType = InteractableObjectArchetype.eExaminationType.FIXED;
	}
	public override void Start () 
	{
		base.Start();
		// There is one clip each for the base class's pickup and put-down sounds.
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
