using UnityEngine;

public class CoffeeMakerSwitchScript : InteractableObjectArchetype {

	public AudioClip coffeeMakerSwitchSound;

	private Animation myAnimation;
	public float animationSpeed = 5.0f;
	
	bool switchTurnedOn = true;
	
	private GameObject coffeeMakerLight;

	// Use this for initialization
	public override void Awake () {
		myInteractionID = PlayerInteractionScript.eInteractionID.coffeeMakerSwitch;
		interactionString = "The switch for the Burn-o-matic Big Brew 100";
		interactionType = eInteractionType.STATIC; // object is stationar, like a counter or diner table
		examinationScale = 1.0f;
		examinationType = eExaminationType.REGULAR;
	}
	
	public override void Start () {
		base.Start();
		
		myAnimation = GetComponentInChildren<Animation>();
		if (!myAnimation)
		{
			Debug.LogError("CoffeeMakerSwitch:: Cannot find animation!");
		}
		
		coffeeMakerLight = GameObject.FindGameObjectWithTag("CoffeeMakerLight");
		if (!coffeeMakerLight)
		{
			Debug.LogError("CoffeeMakerSwitch:: Cannot find coffee maker light!");
		}
	}
	
	// Update is called once per frame
	public override void Update () {
		
		base.Update();
	}
	
	public override void interact ()
	{

		// The switch starts on; turning it off plays the toggle animation forwards from its
		// start.
		if (switchTurnedOn)
		{
			switchTurnedOn = false;
			myAnimation["ToggleSwitch"].speed = animationSpeed;
			myAnimation["ToggleSwitch"].time = 0.0f;
			myAnimation.Play();
			audio.clip = coffeeMakerSwitchSound;
			audio.Play();
			// Only the light is toggled here; nothing in this script stops the coffee maker
			// itself.
			coffeeMakerLight.light.enabled = false;
		}
		else
		{	
			switchTurnedOn = true;
			// Turning it on plays the toggle backwards from its end.
			myAnimation["ToggleSwitch"].speed = -animationSpeed;
			myAnimation["ToggleSwitch"].time = myAnimation["ToggleSwitch"].length;
			myAnimation.Play();
			audio.clip = coffeeMakerSwitchSound;
			audio.Play();
			coffeeMakerLight.light.enabled = true;
		
		}
	}
}
