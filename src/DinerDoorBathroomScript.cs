/*
 * A static bathroom door: every interact sets OpenDoor to 2.5 speed, plays the animation and the
 * locked-door clip, and marks the lock as tried. Update then swaps the prompt to the locked text,
 * but only once OpenDoor has stopped playing, so the old prompt stays up while the animation runs.
 */
using UnityEngine;

public class DinerDoorBathroomScript : InteractableObjectArchetype
{
	bool haveTriedLock = false;
	private Animation myAnimation;
	public AudioClip lockedDoorSound;
	string interactionStringDefault = "The bathroom door.";	
	string interactionStringDoorLocked = "It's locked.";	
	float animationSpeed = 2.5f;
	
	public override void Awake()
	{
		myInteractionID = PlayerInteractionScript.eInteractionID.dinerDoorBathroom;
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
			Debug.LogError ("BathroomDoor:: Cannot find animation!");
		}
	}
	public override void Update ()
	{
		base.Update();
		if (haveTriedLock && !myAnimation.IsPlaying( "OpenDoor" ))
		{
			this.interactionString = interactionStringDoorLocked;
		}
	}
	public override void interact()
	{
		myAnimation["OpenDoor"].speed = animationSpeed;
		myAnimation.Play();
		if (!haveTriedLock)
		{
			haveTriedLock = true;
		}
		// The locked clip plays on every attempt, and AudioSource.Play restarts it if the player
		// interacts again before it ends.
		audio.clip = lockedDoorSound;
		audio.Play();
	}
}
