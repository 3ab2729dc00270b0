/*
 * Runs the jukebox as a state machine driven by player calls and by polling the carousel each
 * frame. insertCoin moves IDLE to WAIT_FOR_SELECTION. The selector buttons then call
 * setAlphaSelection and setNumericSelection, and once both halves are set, selectSong asks the
 * carousel to rotate to that record and moves to FETCHING_SELECTION. Update moves
 * FETCHING_SELECTION to PLAYING when the carousel reports playing, and moves PLAYING back to IDLE
 * once it is idle again. unplug and plugBackIn pass through POWERED_OFF and POWERING_ON, with
 * previousState recording whether a paid-for wait was cut, so the coin can be returned.
 */
using UnityEngine;

public class JukeboxScript : MonoBehaviour 
{
	#region FIELDS
	private enum eJukeboxState 
	{
		IDLE,
		WAIT_FOR_SELECTION,
		FETCHING_SELECTION,
		PUTTING_AWAY_SELECTION,
		PLAYING,
		POWERED_OFF,
		POWERING_ON
	}
	//enum used to set flags at certain increments
	private eJukeboxState currentState;
	//store the states that we can to reference current state...
	private eJukeboxState previousState;

	private GameObject jukeboxCoinReturnChute;
	private GameObject jukeboxInsertCoinSign;
	private GameObject jukeboxNoRecordSign;
	/// <summary>
	/// A value of -1 here and an empty currentAlphaSelection mean that half of the choice has not
	/// been made yet; clearSongSelection restores both.
	/// </summary>
	private int currentNumericSelection = -1;
	private string currentAlphaSelection = string.Empty;
	/// <summary>
	/// These indices are handed to the carousel. clearSongSelection leaves them alone, but both
	/// values must be set again before selectSong runs, so each index is overwritten first.
	/// </summary>
	private int currentAlphaSelectionIndex = -1;
	private int currentNumericSelectionIndex = -1;
	private GameObject[] alphaSelectorButtons;
	private GameObject[] numericSelectorButtons;
	private GameObject[] jukeboxLights;
	private GameObject sideLogoNumbers;
	public Material sideLogoNumbersIlluminated;
	public Material sideLogoNumbersOff;
	private GameObject jukeboxCarousel;
	private GameObject birthdayCake;
	private GameObject cakeDoor;
	//don't allow the cake to appear more than once...
	private bool cakeOnTable;
	/// <summary>
	/// putCakeOnTable fires while PLAYING when the current letter and number equal these two
	/// fields.
	/// </summary>
	private string openCakeAlphaSelection = "A";
	private int openCakeNumericSelection;

	public AudioClip returnCoinSound;
	public AudioClip insertCoinSound;
	#endregion

	#region PARENT_OVERRIDE_FUNCTIONS
	//called 0
	private void Awake () 
	{
		currentState = eJukeboxState.IDLE;
		previousState = eJukeboxState.IDLE;
		jukeboxCoinReturnChute = GameObject.FindGameObjectWithTag("JukeboxCoinReturnChute");
		if(!jukeboxCoinReturnChute)
		{
			Debug.LogError("Jukebox:: Cannot find coin return chute!");
		}
		jukeboxInsertCoinSign = GameObject.FindGameObjectWithTag("JukeboxInsertCoinSign");
		if(!jukeboxInsertCoinSign)
		{
			Debug.LogError("Jukebox:: Cannot find insert coin sign!");
		}
		jukeboxNoRecordSign = GameObject.FindGameObjectWithTag("JukeboxNoRecordSign");
		if(!jukeboxNoRecordSign)
		{
			Debug.LogError("Jukebox:: Cannot find no record sign!");
		}
		birthdayCake = GameObject.FindGameObjectWithTag("BirthdayCake");
		cakeDoor = GameObject.FindGameObjectWithTag("CakeDoor");
		if(!birthdayCake || !cakeDoor)
		{
			Debug.LogError("Jukebox:: Cannot find Birthday Cake or Cake Door!");
		}
		
		jukeboxLights = GameObject.FindGameObjectsWithTag("JukeboxLight");
		
		sideLogoNumbers = GameObject.FindGameObjectWithTag("JukeboxSideLogoNumbers");
		if(!sideLogoNumbers)
		{
			Debug.LogError("Jukebox:: Cannot find side logo numbers!");
		}
	}
	//called after 1
	private void Start () 
	{
		// This runs in Start because the buttons pick their interaction ID in their own Awake, and
		// Unity finishes every Awake before calling any Start. Every Interactable-tagged object
		// needs an InteractableObjectArchetype component here.
		GameObject[] interactables = GameObject.FindGameObjectsWithTag("Interactable");
		alphaSelectorButtons = new GameObject[0];
		numericSelectorButtons = new GameObject[0];
		foreach(GameObject objInScene in interactables)
		{
			if(objInScene.GetComponent<InteractableObjectArchetype>().getInteractionID() == PlayerInteractionScript.eInteractionID.jukeboxAlphaSelector)
			{
				// The array grows one slot per match, so it ends up exactly as long as the number
				// of buttons found.
				System.Array.Resize(ref alphaSelectorButtons, alphaSelectorButtons.Length+1);
				alphaSelectorButtons[alphaSelectorButtons.Length-1] = objInScene;
			}
			else if(objInScene.GetComponent<InteractableObjectArchetype>().getInteractionID() == PlayerInteractionScript.eInteractionID.jukeboxNumericSelector)
			{
				System.Array.Resize(ref numericSelectorButtons, numericSelectorButtons.Length+1);
				numericSelectorButtons[numericSelectorButtons.Length-1] = objInScene;
			}
		}
		
		jukeboxCarousel = GameObject.FindGameObjectWithTag("JukeboxCarousel");
		if(!jukeboxCarousel)
		{
			Debug.LogError("JukeBox:: Cannot find Jukebox Carousel!");
		}
	}
	
	//called every frame
	private void Update () 
	{
		if(currentState == eJukeboxState.FETCHING_SELECTION)
		{
			if(jukeboxCarousel.GetComponent<JukeboxCarouselScript>().isCarouselPlaying())
			{
				currentState = eJukeboxState.PLAYING;
			}
		}
		else if(currentState == eJukeboxState.PUTTING_AWAY_SELECTION)
		{
			if(jukeboxCarousel.GetComponent<JukeboxCarouselScript>().isCarouselIdle())
			{
				currentState = eJukeboxState.IDLE;
			}
		}
		else if(currentState == eJukeboxState.POWERING_ON)
		{
			if(jukeboxCarousel.GetComponent<JukeboxCarouselScript>().isCarouselIdle())
			{
				// After power returns, a coin paid for before the cut is given back, which also
				// sets IDLE. A jukebox cut while fetching or playing just goes idle, because
				// unplug already cleared its selection.
				if(previousState == eJukeboxState.WAIT_FOR_SELECTION)
				{
					returnCoin();
				}
				else
				{
					currentState = eJukeboxState.IDLE;
				}
			}
		}
		// This is a separate if rather than an else-if, so a state set to PLAYING above is handled
		// in the same frame.
		if(currentState == eJukeboxState.PLAYING)
		{
			// The match is checked every frame while playing; the cakeOnTable flag inside
			// putCakeOnTable keeps the cake from being moved twice.
			if(currentAlphaSelection == openCakeAlphaSelection && currentNumericSelection == openCakeNumericSelection)
			{
				putCakeOnTable();
			}
			if(jukeboxCarousel.GetComponent<JukeboxCarouselScript>().isCarouselIdle())
			{
				clearSongSelection();
				currentState = eJukeboxState.IDLE;
			}
		}
	}
    #endregion
    #region CLASS_FUNCTIONS
	public void insertCoin()
	{	
		// Only an idle jukebox takes a coin. In any other state, including powered off, a new Coin
		// is spawned at the return chute, so the coin comes straight back.
		if(currentState == eJukeboxState.IDLE)
		{
			currentState = eJukeboxState.WAIT_FOR_SELECTION;
			jukeboxInsertCoinSign.GetComponent<JukeboxIndicatorLightScript>().stopBlinking();
			//Play Coin Sound
			audio.clip = insertCoinSound;
			audio.Play();
		}
		else
		{
			GameObject coinClone = Instantiate(Resources.Load("Coin")) as GameObject;
			coinClone.transform.position = jukeboxCoinReturnChute.transform.position;
		}
	}
	
	public void returnCoin()
	{
		// The second condition covers the path from Update after power returns, where
		// previousState records that a coin was waiting.
		if(currentState == eJukeboxState.WAIT_FOR_SELECTION || 
			(currentState == eJukeboxState.POWERING_ON && previousState == eJukeboxState.WAIT_FOR_SELECTION))
		{
			currentState = eJukeboxState.IDLE;
			//Play Coin Sound Low
			audio.clip = returnCoinSound;
			audio.Play();
			jukeboxNoRecordSign.GetComponent<JukeboxIndicatorLightScript>().stopBlinking();
			GameObject coinClone = Instantiate(Resources.Load("Coin")) as GameObject;
			coinClone.transform.position = jukeboxCoinReturnChute.transform.position;
		}
	}
	
	//called from alpha and numeric selectors, both with differentID's
	//return True if success, otherwise False for invalid record(blinking red light)
	private bool selectSong(string songLetter, int songNumber)
	{
		// The rotation uses currentAlphaSelectionIndex and currentNumericSelectionIndex, which the
		// calling setter has just updated.
		bool isValid = false;
		if(currentState == eJukeboxState.WAIT_FOR_SELECTION)
		{
			//is there a record there to be played
			if(jukeboxCarousel.GetComponent<JukeboxCarouselScript>().
				rotateToRecordAtIndex(currentAlphaSelectionIndex, currentNumericSelectionIndex))
			{
				currentState = eJukeboxState.FETCHING_SELECTION;
				jukeboxNoRecordSign.GetComponent<JukeboxIndicatorLightScript>().stopBlinking();
				isValid = true;
			}
			else
			{
				//start blinking the invalid record light
				jukeboxNoRecordSign.GetComponent<JukeboxIndicatorLightScript>().startBlinking();
				// A missing record clears both halves, so the player must pick a letter and a
				// number again; the state stays WAIT_FOR_SELECTION and the coin stays in.
				clearSongSelection();
			}
		}
		return isValid;
	}
	
	public void unplug()
	{
		// A cut during POWERING_ON keeps the state from before the first cut, as the carousel does.
		if(currentState != eJukeboxState.POWERING_ON)
		{
			previousState = currentState;
		}
		currentState = eJukeboxState.POWERED_OFF;
		// Selections are dropped on every cut, so a record that was fetching or playing is not
		// resumed.
		clearSongSelection();
		
		jukeboxInsertCoinSign.GetComponent<JukeboxIndicatorLightScript>().stopBlinking();
		jukeboxNoRecordSign.GetComponent<JukeboxIndicatorLightScript>().stopBlinking();
		jukeboxInsertCoinSign.GetComponent<JukeboxIndicatorLightScript>().stopBlinking();
		
		foreach(GameObject light in jukeboxLights)
		{
			light.light.enabled = false;
		}
		sideLogoNumbers.renderer.material = sideLogoNumbersOff;
		
		jukeboxCarousel.GetComponent<JukeboxCarouselScript>().powerOffCarousel();
	}
	
	public void plugBackIn()
	{
		// Nothing happens unless the jukebox is powered off, so a second plug-in during
		// POWERING_ON does not restart the carousel.
		if(currentState == eJukeboxState.POWERED_OFF)
		{
			foreach(GameObject light in jukeboxLights)
			{
				light.light.enabled = true;
			}
			sideLogoNumbers.renderer.material = sideLogoNumbersIlluminated;
			jukeboxCarousel.GetComponent<JukeboxCarouselScript>().powerOnCarousel();
			currentState = eJukeboxState.POWERING_ON;
		}
	}
	
	public bool setAlphaSelection(string newSelection)
	{
		bool valid = false;
		if(currentState == eJukeboxState.WAIT_FOR_SELECTION)
		{
			// The previously chosen letter is popped first; the pressed button's own state is set
			// from the return value afterwards.
			foreach(GameObject btn in alphaSelectorButtons)
			{
				btn.GetComponent<JukeboxSelectorButtonScript>().popButton();
			}
			currentAlphaSelection = newSelection;
			currentAlphaSelectionIndex = getIntValueFromAlpha(newSelection);
			valid = true;
			//if there is a numeric selection each should trigger SelectSong
			if(currentNumericSelection != -1)
			{
				// Example: with 4 already chosen, pressing C sets the index to 2 and asks the
				// carousel for record (2, 4). If no record is there, the whole selection is
				// cleared and false is returned, so the button plays its fail sound.
				if(!selectSong(currentAlphaSelection, currentNumericSelection))
				{
					valid = false;
				}
			}
		}
		else if(currentState != eJukeboxState.POWERED_OFF)
		{
			// Pressing a selector while busy or before paying blinks the insert-coin sign; while
			// powered off it does nothing. False is returned in both cases.
			jukeboxInsertCoinSign.GetComponent<JukeboxIndicatorLightScript>().startBlinking();
		}
		return valid;
	}
	
	public bool setNumericSelection(int newSelection)
	{
		bool valid = false;
		if(currentState == eJukeboxState.WAIT_FOR_SELECTION)
		{
			foreach(GameObject btn in numericSelectorButtons)
			{
				btn.GetComponent<JukeboxSelectorButtonScript>().popButton();
			}
			currentNumericSelection = newSelection;
			// Digits map straight to their index, so 0 through 9 become indices 0 through 9.
			currentNumericSelectionIndex = newSelection;
			valid = true;
			//if there is a numeric selection each should trigger SelectSong
			if(currentAlphaSelection != string.Empty)
			{
				if(!selectSong(currentAlphaSelection, currentNumericSelection))
				{
					valid = false;
				}
			}
		}
		else if(currentState != eJukeboxState.POWERED_OFF)
		{
			jukeboxInsertCoinSign.GetComponent<JukeboxIndicatorLightScript>().startBlinking();
		}
		return valid;
		
	}
		
	//returns the int value of the select made
	private int getIntValueFromAlpha(string value)
	{
		// Letters A to L map to 0 to 11; anything else stays -1.
		int selectIndex = -1;
		switch (value) {
			case "A":
				selectIndex = 0;
				break;
			case "B":
				selectIndex = 1;
				break;
			case "C":
				selectIndex = 2;
				break;
			case "D":
				selectIndex = 3;
				break;
			case "E":
				selectIndex = 4;
				break;
			case "F":
				selectIndex = 5;
				break;
			case "G":
				selectIndex = 6;
				break;
			case "H":
				selectIndex = 7;
				break;
			case "I":
				selectIndex = 8;
				break;
			case "J":
				selectIndex = 9;
				break;
			case "K":
				selectIndex = 10;
				break;
			case "L":
				selectIndex = 11;
				break;
			default:
				break;
		}
		return selectIndex;
	}
	
	public bool isPoweredOff()
	{
		return currentState == eJukeboxState.POWERED_OFF;
	}
	
	private void clearSongSelection()
	{
		foreach(GameObject btn in alphaSelectorButtons)
		{
			// popButton ignores buttons that are not selected, so this loop can run over every
			// button.
			btn.GetComponent<JukeboxSelectorButtonScript>().popButton();
		}
		foreach(GameObject btn in numericSelectorButtons)
		{
			btn.GetComponent<JukeboxSelectorButtonScript>().popButton();
		}
		currentNumericSelection = -1;
		currentAlphaSelection = string.Empty;
	}
	
	private void putCakeOnTable()
	{
		// The flag makes this a one-time action for the life of the object.
		if(!cakeOnTable)
		{
			cakeOnTable = true;
			cakeDoor.GetComponent<CakeDoorScript>().openTheDoor();
			birthdayCake.GetComponent<BirthdayCakeScript>().moveTheCake();
		}
	}
    #endregion
}
