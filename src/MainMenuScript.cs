/*
 * Draws the main menu with immediate-mode GUI: buttons load the diner or tutorial scene or quit,
 * and a slider edits the mouse sensitivity stored on the tagged GameOptionsManager. Start reads
 * the saved sensitivity and audio mode from that manager into local fields.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {

	public Texture gameLogo;
	
	private float mouseSensitivitySliderValue;
	private GameObject theGameOptionsManager;
	#region AUDIO_STUFF
	private bool audioModeStereo = false;
	private bool audioModeSurround = true;
	#endregion

	// Use this for initialization
	void Start () 
	{
		Screen.showCursor = true;
		theGameOptionsManager = GameObject.FindGameObjectWithTag("GameOptionsManager");
		if(!theGameOptionsManager)
		{
			Debug.LogError("MainMenu:: Cannot find the Game Options Manager!");
		}
		
		mouseSensitivitySliderValue = theGameOptionsManager.GetComponent<GameOptionsManagerScript>().getMouseSensitivity();
		#region AUDIO_STUFF
		if(theGameOptionsManager.GetComponent<GameOptionsManagerScript>().getAudioMode() == GameOptionsManagerScript.eAudioModes.STEREO)
		{
			audioModeStereo = true;
			audioModeSurround = false;
		}
		else
		{
			audioModeStereo = false;
			audioModeSurround = true;
		}
		// Whichever mode was read, the manager is then set to surround.
		theGameOptionsManager.GetComponent<GameOptionsManagerScript>().setAudioMode(GameOptionsManagerScript.eAudioModes.SURROUND);
		#endregion
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnGUI() {
		// The menu is anchored 400 pixels from the right edge.
		float menuLeft = Screen.width - 400;
		float menuTop = 256;
		
		float buttonWidth = 180;
		// The buttons sit 64 pixels apart in one column. OnGUI can run several times a frame, so
		// each call redraws them and checks for a click.
		if (GUI.Button(new Rect(menuLeft, menuTop, buttonWidth, 32), "START GAME")) 
		{
			Application.LoadLevel("diner");
		}
		if (GUI.Button(new Rect(menuLeft, menuTop + 64, buttonWidth, 32), "TUTORIAL")) 
		{
			Application.LoadLevel("tutorialLevel");
		}
		if (GUI.Button(new Rect(menuLeft, menuTop + 128, buttonWidth, 32), "QUIT TO DESKTOP")) 
		{
			Application.Quit();
		}
		GUI.Label(new Rect(menuLeft, menuTop + 256, buttonWidth, 32), ("Mouse Sensitivity [" + mouseSensitivitySliderValue + "]"));
		// The slider is twice the button width (360 pixels) and limited to 1 to 25. Its value is
		// written to the manager on every OnGUI call, not only when it changes.
		mouseSensitivitySliderValue = GUI.HorizontalSlider(new Rect(menuLeft, menuTop+256+32, buttonWidth*2, 32), mouseSensitivitySliderValue, 1.0f, 25.0f);
		theGameOptionsManager.GetComponent<GameOptionsManagerScript>().setMouseSensitivity(mouseSensitivitySliderValue);
		
		#region AUDIO_STUFF
		GUI.Label(new Rect(menuLeft, menuTop + 320, (buttonWidth*2), 32), "Experienced Best with 5.1 Surround Sound Audio");
		#endregion
	}
}
