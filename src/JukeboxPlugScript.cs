/*
 * Acts as the jukebox's power switch: each interaction asks the tagged Jukebox object's
 * JukeboxScript whether it is powered off, then plugs it back in or unplugs it, playing the switch
 * animation one way or the other with a matching sound.
 */
using UnityEngine;

public class JukeboxPlugScript : InteractableObjectArchetype {

	private GameObject jukebox;
	private Animation myAnimation;
	public AudioClip powerOffSound;
	public AudioClip powerOnSound;
	
	private float animationSpeed = 5.0f;

	public override void Awake() {
		myInteractionID = PlayerInteractionScript.eInteractionID.jukeboxPlug;
		interactionString = "It's the power switch for the Jukebox.";
	}

	public override void Start () {
		//get my base class, super, up-cast
		base.Start();
		
		//find the jukebox
		jukebox = GameObject.FindGameObjectWithTag("Jukebox");
		if(!jukebox) {
			Debug.LogError("JukeboxPlugScript:: Cannot find JukeBox!");
		}
		
		myAnimation = GetComponentInChildren<Animation>();
		if(!myAnimation) {
			Debug.LogError("JukeboxPlugScript:: Cannot find animation!");
		}
	}
	
	public override void Update () {
		base.Update();
	}
	
	public override void interact() {
		if(jukebox.GetComponent<JukeboxScript>().isPoweredOff()) {
			jukebox.GetComponent<JukeboxScript>().plugBackIn();
			// Powering on plays ToggleSwitch backwards: a negative speed, with the time set to the
			// clip's end, runs it from its last frame back to the first.
			myAnimation["ToggleSwitch"].speed = -animationSpeed;
			myAnimation["ToggleSwitch"].time = myAnimation["ToggleSwitch"].length;
			myAnimation.Play();
			audio.clip = powerOnSound;
			audio.Play();
		} else {
			jukebox.GetComponent<JukeboxScript>().unplug();
			myAnimation["ToggleSwitch"].speed = animationSpeed;
			myAnimation.Play();
			audio.clip = powerOffSound;
			audio.Play();
		}
	}
}
