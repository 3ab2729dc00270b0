/*
 * Jukebox coin slot: Start finds the object tagged Jukebox, and each player interaction calls
 * insertCoin once on its JukeboxScript, which does all coin handling.
 */
using UnityEngine;

public class JukeboxCoinSlotScript : InteractableObjectArchetype
{

	private GameObject jukebox;

	public override void Awake () 
	{
		myInteractionID = PlayerInteractionScript.eInteractionID.jukeboxCoinSlot;
		interactionString = "It's the jukebox coin slot.";
	}

	public override void Start () 
	{
		base.Start();

		jukebox = GameObject.FindGameObjectWithTag("Jukebox");
		if(!jukebox)
		{
			Debug.LogError("JukeboxCoinSlotScript:: Cannot find JukeBox!");
		}
	}
	
	public override void Update () 
	{
		base.Update();
	}

	public override void interact()
	{
		jukebox.GetComponent<JukeboxScript>().insertCoin();
	}
}
