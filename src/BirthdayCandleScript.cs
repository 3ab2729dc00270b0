/*
 * A static interactable. When used, it disables the first Light found on itself or a child and
 * plays its blow-out sound.
 */
using UnityEngine;

/// <summary>
/// The candle on the birthday cake, blown out on interaction.
/// </summary>
public class BirthdayCandleScript : InteractableObjectArchetype
{
	public AudioClip blowOutSound;
	private Light candleLight;

	public override void Awake()
	{
		myInteractionID = PlayerInteractionScript.eInteractionID.birthdayCandle;
		interactionString = "A birthday candle";
		interactionType = eInteractionType.STATIC;
		examinationScale = 1.0f;
		examinationType = eExaminationType.REGULAR;
	}

	public override void Start()
	{
		base.Start();
		// The level builds this light on a child named CandleFlame, and this call finds it there.
		candleLight = GetComponentInChildren<Light>();
		if(!candleLight)
		{
			Debug.LogError("BirthdayCandle:: Cannot find light!");
		}
	}

	public override void interact()
	{
		candleLight.enabled = false;
		audio.clip = blowOutSound;
		audio.Play();
	}
}
