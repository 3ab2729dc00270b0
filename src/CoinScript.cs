using UnityEngine;

/// <summary>
/// A coin; the player's interaction script does the taking.
/// </summary>
public class CoinScript : InteractableObjectArchetype
{
	public override void Awake()
	{
		myInteractionID = PlayerInteractionScript.eInteractionID.coin;
		interactionString = "A coin";
		interactionType = eInteractionType.STATIC;
		examinationScale = 1.0f;
		examinationType = eExaminationType.REGULAR;
	}
}
