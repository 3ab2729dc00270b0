/*
 * Drives a coffee maker that pours while it is toggled on. interact flips a pouring flag and plays
 * the pour animation forwards or backwards. Update reads that flag each frame to lower the coffee
 * level and to run the liquid and steam particles and the pour sound. Pouring uses up a fixed time
 * budget that never refills, so once the budget reaches zero the maker only reports that it is
 * empty.
 */
using UnityEngine;

public class CoffeeMakerScript : InteractableObjectArchetype {

	private string interactionStringDefault = "Coffee maker";
	private string interactionStringEmpty = "There's no coffee left.";

	private GameObject coffeeLevelMesh;

	/// <summary>
	/// Seconds of pouring left before the pot is empty; this value only counts down. At 60 frames
	/// per second that is about 77 frames, each lowering the level mesh by coffeePourStep, about
	/// 0.077 units in all.
	/// </summary>
	private float coffeeTimeLeft = 1.28f;

	private Vector3 coffeePourStep = new Vector3(0.0f, 0.001f, 0.0f);

	private bool pouringCoffee;

	private ParticleSystem coffeeLiquid;
	private ParticleSystem coffeeSteam;

	private float steamShutoffDelayTime = 4.0f;
	/// <summary>
	/// Counts down while not pouring or once the pot is empty, and the steam stops when it drops
	/// below zero, so the steam lingers about four seconds after a pour ends. It is reset at the
	/// start of each pour through coffeeStarted.
	/// </summary>
	private float steamShutoffDelayCounter = 4.0f;
	private bool coffeeStarted;

	private Animation myAnimation;
	private float animationSpeed = 2.0f;

	public AudioClip coffeePourSound;

	// Use this for initialization
	public override void Awake () {
		myInteractionID = PlayerInteractionScript.eInteractionID.coffeeMaker;
		interactionString = interactionStringDefault;
		interactionType = eInteractionType.STATIC; // object is stationar, like a counter or diner table
		examinationScale = 1.0f;
		examinationType = eExaminationType.REGULAR;
	}

	public override void Start () {
		base.Start();

		coffeeLevelMesh = GameObject.FindGameObjectWithTag("CoffeeMakerCoffeeLevel");
		if (!coffeeLevelMesh)
		{
			Debug.LogError("CoffeeMaker:: Cannot find coffee level!");
		}
	
		myAnimation = gameObject.GetComponentInChildren<Animation>();
		if (!myAnimation)
		{
			Debug.LogError("CoffeeMaker:: Cannot find animation!");
		}

		ParticleSystem[] emitters = gameObject.GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem emitter in emitters)
		{
			if (emitter.name == "CoffeeMakerLiquid")
			{
				coffeeLiquid = emitter;
			}
			if (emitter.name == "CoffeeMakerSteam")
			{
				coffeeSteam = emitter;
			}
			// Clearing each emitter removes any particles already present, so nothing shows before
			// the first pour.
			emitter.Clear();
		}

		if (!coffeeLiquid || !coffeeSteam)
		{
			Debug.LogError("CoffeeMaker:: Failed to one of the particle emitters!");
		}

		audio.clip = coffeePourSound;
	}

	// Update is called once per frame
	public override void Update () {

		base.Update();

		if (pouringCoffee)
		{
			// start pour
			coffeeTimeLeft -= Time.deltaTime;
			if (coffeeTimeLeft > 0.0f)
			{
				// Moves by a fixed step each frame rather than each second, so the total drop
				// follows the frame count.
				coffeeLevelMesh.transform.position -= coffeePourStep;
				coffeeLiquid.Play();
				if (!coffeeStarted)
				{
					coffeeStarted = true;
					steamShutoffDelayCounter = steamShutoffDelayTime;
				}
				coffeeSteam.Play();
				if (!audio.isPlaying)
				{
					audio.Play();
				}
			}
			else
			{
				interactionString = interactionStringEmpty;
				coffeeLiquid.Stop();
				steamShutoffDelayCounter -= Time.deltaTime;
				if (audio.isPlaying)
				{
					audio.Stop();
				}
			}
		}
		else
		{
			coffeeLiquid.Stop();
			coffeeStarted = false;
			steamShutoffDelayCounter -= Time.deltaTime;
			if (audio.isPlaying)
			{
				audio.Stop();
			}
		}

		if ((steamShutoffDelayCounter < 0.0f) && coffeeSteam.isPlaying)
		{
			coffeeSteam.Stop();
		}
	}

	public override void interact ()
	{
		if (!pouringCoffee)
		{
			myAnimation["PourCoffee"].speed = animationSpeed;
			myAnimation.Play();
			pouringCoffee = true;
		}
		else
		{	
			// Starting from the clip's end with a negative speed plays it back to its start,
			// returning the machine to rest.
			myAnimation["PourCoffee"].time = myAnimation["PourCoffee"].length;
			myAnimation["PourCoffee"].speed = -animationSpeed;
			myAnimation.Play();
			pouringCoffee = false;
		}
	}
}
