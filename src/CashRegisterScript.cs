/*
 * A static interactable. When used, it plays the OpenDrawer clip from an Animation on itself or a
 * child, and plays the ring sound.
 */
using UnityEngine;

/// <summary>
/// The cash register, which rings and opens its drawer on interaction.
/// </summary>
public class CashRegisterScript : InteractableObjectArchetype
{
	/// <summary>
	/// The level leaves this null, so Levels.Finish gives it a placeholder clip named "ringSound".
	/// </summary>
	public AudioClip ringSound;
	private Animation myAnimation;

	public override void Awake()
	{
		myInteractionID = PlayerInteractionScript.eInteractionID.cashRegister;
		interactionString = "A cash register";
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
			Debug.LogError("CashRegister:: Cannot find animation!");
		}
	}

	public override void interact()
	{
		myAnimation.Play("OpenDrawer");
		audio.clip = ringSound;
		audio.Play();
	}
}
