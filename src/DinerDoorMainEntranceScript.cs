/*
 * The diner's main door, opened and closed in turn by interact, with doorOpen holding the state.
 * Opening plays OpenDoor forwards at 0.3 speed with doorOpenSound, and closing rewinds it from its
 * end with doorCloseSound. Once the door has been opened and OpenDoor has stopped, Update changes
 * the prompt to ask about leaving the diner, and it stays that way.
 */
using UnityEngine;

public class DinerDoorMainEntranceScript : InteractableObjectArchetype 
{
	bool haveTriedDoor = false;
	bool doorOpen = false;
	private Animation myAnimation;
	public AudioClip doorOpenSound;
	public AudioClip doorCloseSound;
	string interactionStringDefault = "Diner entrance";	
	string interactionStringDoorExitDiner = "Leave the diner?";	
	float animationSpeed = 0.3f;
	
	public override void Awake()
	{
		myInteractionID = PlayerInteractionScript.eInteractionID.dinerDoorMainEntrance;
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
			Debug.LogError ("MainEntrance:: Cannot find animation!");
		}
	}
	public override void Update ()
	{
		base.Update();
		if (haveTriedDoor && !myAnimation.IsPlaying( "OpenDoor" ))
		{
			this.interactionString = interactionStringDoorExitDiner;
		}
	}
	public override void interact()
	{
		if( !doorOpen )
		{
			myAnimation["OpenDoor"].speed = animationSpeed;
			myAnimation.Play();
			if (!haveTriedDoor)
			{
				haveTriedDoor = true;
			}
			audio.clip = doorOpenSound;
			audio.Play ();
			doorOpen = true;
		}
		else
		{
			// Setting time to the length and using a negative speed plays the clip in reverse; at
			// 0.3 speed a one-second clip takes about 3.3 seconds.
			myAnimation["OpenDoor"].time = myAnimation["OpenDoor"].length;
			myAnimation["OpenDoor"].speed = -animationSpeed;
			myAnimation.Play();
			audio.clip = doorCloseSound;
			audio.Play ();
			doorOpen = false;
		}
	}
}
