/*
 * A one-shot switch. The first interact plays the switch animation and sound, then starts the
 * sound and opening animation on the object tagged TutorialDoorExit. Start looks up that door and
 * the child Animation.
 */
using UnityEngine;

public class TutorialSwitchScript : InteractableObjectArchetype 
{
	public float animationSpeed = 5;
	public AudioClip switchSound;
	public AudioClip doorSound;
	Animation myAnimation;
	GameObject tutorialDoorExit;
	bool toggled;
	
	// Use this for initialization
	public override void Awake() {
		myInteractionID = PlayerInteractionScript.eInteractionID.tutorialSwitch;
		interactionString = "Press the switch to open the door.";
	}

	public override void Start() 
	{
		base.Start();
		
		// Get animation ref
		myAnimation = GetComponentInChildren<Animation>();
		if(!myAnimation){Debug.LogError("FanSwitchScript:: Cannot find animation!");}
		
		tutorialDoorExit = GameObject.FindGameObjectWithTag("TutorialDoorExit");
		if(!tutorialDoorExit){Debug.LogError("Error:: CAnnot find tutorial door exit!");}		
	}

	public override void Update() 
	{
		base.Update();
	
	}

	public override void interact()
	{
		// Once toggled is set, later calls do nothing, so the door opens only once.
		if(!toggled)
		{
			toggled = true;
			
			// Switch Animation
			myAnimation["ToggleSwitch"].speed = animationSpeed;
			// The clip is rewound so the toggle plays from its first frame at animationSpeed.
			myAnimation["ToggleSwitch"].time = 0.0f;
			myAnimation.Play();
			
			// Switch SoundFX
			this.audio.clip = switchSound;
			this.audio.Play();

			// Door SoundFX
			tutorialDoorExit.audio.clip = doorSound;
			tutorialDoorExit.audio.Play();
			
			// Door Animation
			tutorialDoorExit.animation["OpenDoor"].speed = 0.5f;
			tutorialDoorExit.animation.Play();
		}
	}
}
