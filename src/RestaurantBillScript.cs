/*
 * A pickup bill of sale shown at 1.6 scale in FIXED examination mode, which the base Start
 * excludes from the ExaminationRotation check; its interact does nothing.
 */
using UnityEngine;

public class RestaurantBillScript : InteractableObjectArchetype 
{
	public AudioClip pickupSound;
	public AudioClip putDownSound;
	
	public override void Awake()
	{
		myInteractionID = PlayerInteractionScript.eInteractionID.restaurantBill;
		
		interactionString = "A bill of sale";
		
		interactionType = InteractableObjectArchetype.eInteractionType.PICKUP;
		
		examinationScale = 1.6f;
		
		examinationType = InteractableObjectArchetype.eExaminationType.FIXED;
	}
	public override void Start () 
	{
		base.Start();
		// There is one clip in each array, and the base class plays the put-down clip only after a
		// pickup has set hasBeenPickedUp.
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
