/*
 * A static interactable. When used, it plays the SpinStool clip from an Animation on itself or a
 * child, and its spin sound through the object's audio source.
 */
using UnityEngine;

/// <summary>
/// A bar stool that spins on interaction.
/// </summary>
public class BarStoolScript : InteractableObjectArchetype
{
	public AudioClip spinSound;
	private Animation myAnimation;

	public override void Awake()
	{
		myInteractionID = PlayerInteractionScript.eInteractionID.barStool;
		interactionString = "A bar stool";
		// STATIC, not PICKUP, so the host lists it without a Pickup caption.
		interactionType = eInteractionType.STATIC;
		examinationScale = 1.0f;
		examinationType = eExaminationType.REGULAR;
	}

	public override void Start()
	{
		base.Start();
		myAnimation = GetComponentInChildren<Animation>();
		if(!myAnimation)
		{
			Debug.LogError("BarStool:: Cannot find animation!");
		}
	}

	public override void interact()
	{
		myAnimation.Play("SpinStool");
		audio.clip = spinSound;
		audio.Play();
	}
}
