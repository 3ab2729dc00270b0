/*
 * A switch that turns every object tagged DinerTableLight on or off together through its
 * DinerLightScript. Each interact flips switchTurnedOn, animates ToggleSwitch forwards when
 * turning off or backwards when turning on, and plays the matching clip. The first use sets
 * discovered, and Update then swaps the prompt to name the lights once the toggle animation has
 * finished. Awake sets no types, so the enum defaults STATIC and REGULAR apply.
 */
using UnityEngine;

public class LightSwitchScript : InteractableObjectArchetype
{
	private Animation myAnimation;
	GameObject[] dinerLights;
	bool discovered = false;
	/// <summary>
	/// The lights count as on at first, so the first interact turns them off.
	/// </summary>
	bool switchTurnedOn = true;
	public float animationSpeed = 5.0f;
	public AudioClip switchUp;
	public AudioClip switchDown;
	string interactionStringDefault = "A switch for...?";	
	string interactionStringDiscovered = "It's for the diner lights";	
	
	public override void Awake()
	{
		myInteractionID = PlayerInteractionScript.eInteractionID.lightSwitch;
		interactionString = interactionStringDefault;
	}
	public override void Start () 
	{
		base.Start();
		myAnimation = GetComponentInChildren<Animation>();
		if (!myAnimation)
		{
			Debug.LogError ("LigthSwitchScript:: Cannot find animation!");
		}
		dinerLights = GameObject.FindGameObjectsWithTag("DinerTableLight");
		if (dinerLights.Length == 0)
		{
			Debug.LogError ("LightSwitch:: Found zero diner table lights!");
		}
	}
	
	public override void Update ()
	{
		base.Update();
		if (discovered && !myAnimation.IsPlaying( "ToggleSwitch" ))
		{
			this.interactionString = interactionStringDiscovered;
		}
	}
	
	public override void interact()
	{
		if( switchTurnedOn )
		{
			switchTurnedOn = false;
			myAnimation["ToggleSwitch"].speed = animationSpeed;
			// As with the fan switch, turning off plays the clip forwards from its start.
			myAnimation["ToggleSwitch"].time = 0.0f;
			myAnimation.Play();
			audio.clip = switchDown;
			audio.Play();
			foreach (GameObject light in dinerLights)
			{
				light.GetComponent<DinerLightScript>().turnOffLight() ;
			}
		}
		else
		{
			switchTurnedOn = true;
			// Reversed playback from the clip's end undoes the off motion; at speed 5 a one-second
			// clip takes 0.2 seconds.
			myAnimation["ToggleSwitch"].speed = -animationSpeed;
			myAnimation["ToggleSwitch"].time = myAnimation["ToggleSwitch"].length;
			myAnimation.Play();
			audio.clip = switchUp;
			audio.Play();
			foreach (GameObject light in dinerLights)
			{
				light.GetComponent<DinerLightScript>().turnOnLight() ;
			}
		}
		if (!discovered)
		{
			discovered = true;
		}
	}
}
