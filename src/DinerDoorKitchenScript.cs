/*
 * A static kitchen door that toggles between open and closed on each interact, with doorOpen
 * holding the state. Opening plays OpenDoor forwards at 0.6 speed with the open clip, and closing
 * plays the same clip backwards with the close clip. After the first opening, Update switches the
 * prompt to the blocked text once OpenDoor stops playing.
 */
using UnityEngine;

public class DinerDoorKitchenScript : InteractableObjectArchetype 
{
	bool haveTriedDoor = false;
	bool doorOpen = false;
	private Animation myAnimation;
	public AudioClip kitchenDoorOpen;
	public AudioClip kitchenDoorClose;
	string interactionStringDefault = "The kitchen door";	
	string interactionStringDoorBlocked = "The kitchen door. It's blocked by something.";	
	float animationSpeed = 0.6f;
	
	public override void Awake()
	{
		myInteractionID = PlayerInteractionScript.eInteractionID.dinerDoorKitchen;
		interactionString = interactionStringDefault;
		interactionType = InteractableObjectArchetype.eInteractionType.STATIC;
		examinationScale = 1.0f;
		examinationType = InteractableObjectArchetype.eExaminationType.REGULAR;
	}
	public override void Start () 
	{
		base.Start();
		myAnimation = gameObject.GetComponentInChildren<Animation>();
		if (!myAnimation)
		{
			Debug.LogError ("KitchenDoor:: Cannot find animation!");
		}
	}
	public override void Update ()
	{
		base.Update();
		if (haveTriedDoor && !myAnimation.IsPlaying( "OpenDoor" ))
		{
			this.interactionString = interactionStringDoorBlocked;
		}
	}
	public override void interact()
	{
		if( !doorOpen )
		{
			myAnimation["OpenDoor"].speed = animationSpeed;
			myAnimation.Play();
			audio.clip = kitchenDoorOpen;
			audio.Play ();
			if (!haveTriedDoor)
			{
				haveTriedDoor = true;
			}
			doorOpen = true;
		}
		else
		{
			// Starting at the clip's end with negative speed runs it in reverse back to its start;
			// at 0.6 speed a one-second clip takes about 1.7 seconds each way.
			myAnimation["OpenDoor"].time = myAnimation["OpenDoor"].length;
			myAnimation["OpenDoor"].speed = -animationSpeed;
			myAnimation.Play();
			audio.clip = kitchenDoorClose;
			audio.Play ();
			doorOpen = false;
		}
	}
}
