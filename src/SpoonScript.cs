/*
 * Sets up a spoon as a pick-up object examined only vertically at scale 1, using the ketchupBottle
 * interaction ID. It gives the base class one pickup clip and one put-down clip.
 */
using UnityEngine;

public class SpoonScript : InteractableObjectArchetype {
	public AudioClip pickupSound, putDownSound;

	// Use this for initialization
	public override void Awake() 
	{
		myInteractionID = PlayerInteractionScript.eInteractionID.ketchupBottle;
		interactionString = "Yer standard issue diner spoon. Greasy.";
		interactionType = eInteractionType.PICKUP;
		examinationScale = 1;
		examinationType = eExaminationType.VERTICAL_ONLY;
	}
	
	public override void Start () 
	{
		base.Start();
	
		// Single-element arrays hold the two inspector clips.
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
