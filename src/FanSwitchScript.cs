/*
 * A wall switch that turns every object tagged CeilingFan on or off together. Start caches the
 * toggle animation and those fans. Each interact flips switchTurnedOn, animates the switch, plays
 * the up or down clip and calls turnFanOn or turnFanOff on each fan's CeilingFanScript. Awake sets
 * no interaction or examination type, so the enum defaults STATIC and REGULAR apply.
 */
using UnityEngine;

public class FanSwitchScript : InteractableObjectArchetype
{
	private Animation myAnimation;
	private GameObject[] ceilingFans;
	/// <summary>
	/// This starts true, so the first interact turns the fans off.
	/// </summary>
	bool switchTurnedOn = true;
	public float animationSpeed = 5.0f;
	public AudioClip switchUp;
	public AudioClip switchDown;
	
	
	public override void Awake()
	{
		myInteractionID = PlayerInteractionScript.eInteractionID.fanSwitch;
		interactionString = "Switch for the fans.";
	}
	public override void Start () 
	{
		base.Start();
		myAnimation = GetComponentInChildren<Animation>();
		if (!myAnimation)
		{
			Debug.LogError ("FanSwitchScript:: Cannot find animation!");
		}
		ceilingFans = GameObject.FindGameObjectsWithTag("CeilingFan");
		if (ceilingFans.Length == 0)
		{
			Debug.LogError ("FanSwitch:: Found zero cailing fans!");
		}
	}
	
	public override void Update ()
	{
		base.Update();
	}
	
	public override void interact()
	{
		if( switchTurnedOn )
		{
			switchTurnedOn = false;
			myAnimation["ToggleSwitch"].speed = animationSpeed;
			// Turning off plays the clip forwards from its start, and turning on plays it
			// backwards from its end.
			myAnimation["ToggleSwitch"].time = 0.0f;
			myAnimation.Play();
			audio.clip = switchDown;
			audio.Play();
			foreach (GameObject fan in ceilingFans)
			{
				fan.GetComponent<CeilingFanScript>().turnFanOff();
			}
		}
		else
		{
			switchTurnedOn = true;
			// A negative speed from the clip's end plays it backwards, taking the switch back to
			// where the off animation began.
			myAnimation["ToggleSwitch"].speed = -animationSpeed;
			myAnimation["ToggleSwitch"].time = myAnimation["ToggleSwitch"].length;
			myAnimation.Play();
			audio.clip = switchUp;
			audio.Play();
			foreach (GameObject fan in ceilingFans)
			{
				fan.GetComponent<CeilingFanScript>().turnFanOn();
			}
		}
	}
}
