/*
 * Coin-return button of the jukebox: on interaction it plays its PushButton animation and press
 * sound, then asks the JukeboxScript on the object tagged Jukebox to return the coin.
 */
using UnityEngine;

public class JukeboxCoinReturnButtonScript : InteractableObjectArchetype 
{
	private GameObject jukebox;
	public AudioClip buttonPress;

	private Animation myAnimation;

	public override void Awake () 
	{
		myInteractionID = PlayerInteractionScript.eInteractionID.jukeboxCoinReturnButton;
		interactionString = "It's the jukebox coin return button.";
	}

	public override void Start () 
	{
		base.Start();

		jukebox = GameObject.FindGameObjectWithTag("Jukebox");
		if(!jukebox)
		{
			Debug.LogError("JukeboxCoinSlotScript:: Cannot find JukeBox!");
		}

		// GetComponentInChildren also searches child objects, so the Animation holding the
		// PushButton clip can sit below this one.
		myAnimation = this.gameObject.GetComponentInChildren<Animation>();

		if(!myAnimation)
		{
			Debug.LogError("JukeboxCoinReturnButton:: Cannot find animator!");
		}
		
	}
	
	public override void Update () 
	{
		base.Update();
	}

	public override void interact()
	{
		myAnimation.Play("PushButton");

		audio.clip = buttonPress;
		audio.Play();

		jukebox.GetComponent<JukeboxScript>().returnCoin();
	}
}
