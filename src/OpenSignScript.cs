/*
 * A switch that toggles every Light under this object and keeps a buzz running while the sign is
 * on. Each interact flips switchTurnedOn, animates ToggleSwitch forwards for on or backwards for
 * off, enables or disables the lights, and plays the one-shot switch clip. Update waits for that
 * clip to end, then loops signBuzzLoop while the sign stays on. Switching off replaces the buzz
 * with the non-looping switch clip. The prompt changes after the first switch-on, once the
 * animation stops.
 */
using UnityEngine;

public class OpenSignScript : InteractableObjectArchetype
{
	public AudioClip switchSound;
	public AudioClip signBuzzLoop;
	
	private Animation myAnimation;
	private bool switchTurnedOn = false;
	private Light[] myLights;
	bool haveTriedSwitch = false;
	string interactionStringDefault = "Switch for ...something?";	
	string interactionStringDiscovered = "It's the switch for the open sign.";	

	public float animationSpeed = 1.0f;
	
	public override void Awake()
	{
		myInteractionID = PlayerInteractionScript.eInteractionID.openSign;
		interactionString = interactionStringDefault;
	}
	public override void Start () 
	{
		base.Start();
		myAnimation = GetComponentInChildren<Animation>();
		if (!myAnimation)
		{
			Debug.LogError ("OpenSign:: Cannot find animation!");
		}
		myLights = gameObject.GetComponentsInChildren<Light>();
		if (myLights.Length == 0)
		{
			Debug.LogError("OpenSign:: Found zero lights!");
		}
	}
	
	public override void Update ()
	{
		base.Update();
		if (haveTriedSwitch && !myAnimation.IsPlaying( "ToggleSwitch" ))
		{	
			this.interactionString = interactionStringDiscovered;
		}
		// This runs once the switch clip ends; with loop set, isPlaying stays true afterwards, so
		// the buzz is started only once per switch-on.
		if (switchTurnedOn && !audio.isPlaying)
		{
			audio.loop = true;
			audio.clip = signBuzzLoop;
			audio.Play();
		}
	}
	
	public override void interact()
	{
		if( !switchTurnedOn )
		{
			switchTurnedOn = true;
			haveTriedSwitch = true;
			myAnimation["ToggleSwitch"].speed = animationSpeed;
			myAnimation["ToggleSwitch"].time = 0.0f;
			myAnimation.Play();
			audio.clip = switchSound;
			audio.loop = false;
			audio.Play();
			foreach (Light light in myLights)
			{
				light.enabled = true;
			}
		}
		else
		{
			switchTurnedOn = false;
			myAnimation["ToggleSwitch"].speed = -animationSpeed;
			myAnimation["ToggleSwitch"].time = myAnimation["ToggleSwitch"].length;
			myAnimation.Play();
			audio.clip = switchSound;
			audio.loop = false;
			audio.Play();
			foreach (Light light in myLights)
			{
				light.enabled = false;
			}		
		}
	}
}
