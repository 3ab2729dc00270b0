/*
 * A pickup menu examined in FIXED mode at 1.4 scale, so the base Start does not demand an
 * ExaminationRotation child.
 */
using UnityEngine;

public class DinerMenuScript : InteractableObjectArchetype 
{
	public AudioClip pickupSound;
	public AudioClip putDownSound;
	
	public override void Awake()
	{
		myInteractionID = PlayerInteractionScript.eInteractionID.dinerMenu;
		
		interactionString = "A menu";
		
		interactionType = InteractableObjectArchetype.eInteractionType.PICKUP;
		
		examinationScale = 1.4f;
		
		examinationType = InteractableObjectArchetype.eExaminationType.FIXED;
	}
	public override void Start () 
	{
		base.Start();
		// These are single-slot arrays, so the base sound players always pick index 0, since
		// Random.Range(0,1) can only return 0.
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
