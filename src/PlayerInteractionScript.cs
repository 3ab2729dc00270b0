/*
 * Drives the first-person player's interaction with the scene each frame. A ray from the screen
 * centre finds objects tagged "Interactable", shows their prompt and lights the reticle. Pressing
 * E either calls a static object's own interact() by its ID, or lifts a pickup item into a viewing
 * spot for mouse-driven examination. Update reads input and sets shared state (current target,
 * held item, pause flag, fade direction), while OnGUI draws from that state and advances the
 * screen fade. A finished fade either loads a stored level or hands look and walk control back.
 * Start has to run first, since it finds the tagged helpers and begins the opening fade-in.
 */
using UnityEngine;

public class PlayerInteractionScript : MonoBehaviour {
	
	/// <summary>
	/// Identifies each interactable kind. The archetype component on an object reports one of
	/// these, and Update switches on it to pick which script's interact() to call.
	/// </summary>
	public enum eInteractionID
	{
		undefined=0,
		coin,
		jukeboxCoinSlot,
		jukeboxCoinReturnButton,
		jukeboxAlphaSelector,
		jukeboxNumericSelector,
		jukeboxPlug,
		birthdayCandle,
		barStool,
		pickupTest,
		matchbook,
		ketchupBottle,
		restaurantBill,
		cigaretteLipstick,
		mug,
		napkinHolder,
		lightSwitch,
		fanSwitch,
		cashRegister,
		tutorialSwitch,
		dinerDoorBathroom,
		dinerDoorMainEntrance,
		dinerDoorKitchen,
		openSign,
		coffeeMaker,
		coffeeMakerSwitch,
		dinerBoothBench,
		saltShaker,
		shakeGlassFull,
		shakeGlassEmpty,
		dinerMenu
	}

	/// <summary>
	/// Maximum ray length, in world units, for detecting an interactable at the screen centre.
	/// </summary>
	private float interactionRange = 2.0f;
	/// <summary>
	/// Prompt for the object under the crosshair. It is cleared at the start of each Update, so an
	/// empty string means nothing is targeted this frame.
	/// </summary>
	private string currentInteractionString;
	private string putDownObjectString = "Press E to put down";
	/// <summary>
	/// Target kept between frames for the E key. It is set to null only when the ray hits nothing
	/// or hits a collider without the Interactable tag.
	/// </summary>
	private GameObject currentInteractionObject;
	private string currentInteractionTag;
	public Font myGUIFont;
	private GUIStyle myGUIStyle;
	private int fontSizeGUI = 24;
	/// <summary>
	/// Inspector-set size of the prompt box. Start centres it horizontally and places it just below
	/// the screen centre.
	/// </summary>
	public Vector2 interactionWindowSize;
	private Vector2 interactionWindowLocation = Vector2.zero;
	private Vector2 interactionTextOffset = Vector2.zero;
	public Texture coinGUI;
	/// <summary>
	/// Font size used only while drawing the coin count, then set back to fontSizeGUI.
	/// </summary>
	private int fontSizeCoinCount = 36;
	private int coinCount;

	private GameObject thePlayer;
	private GameObject pickupViewingLocation;
	private GameObject pickupWalkingLocation;

	/// <summary>
	/// The item being examined. It is non-null exactly while holdingObject is true.
	/// </summary>
	private GameObject tempPickupObject;

	/// <summary>
	/// Field-of-view targets in degrees. Update eases toward 30 while the right mouse button is
	/// down and toward 70 otherwise.
	/// </summary>
	private float cameraFOVZoomedOut = 70.0f;
	private float cameraFOVZoomedIn = 30.0f;
	public float cameraZoomSmoothing = 0.2f;

	private bool holdingObject = false;
	/// <summary>
	/// World position, rotation and local scale the held item had before pickup, written back when
	/// it is put down.
	/// </summary>
	private Vector3 tempItemPosition = Vector3.zero;
	private Quaternion tempItemRotation = Quaternion.identity;
	private Vector3 tempItemScale = Vector3.zero;
	/// <summary>
	/// Degrees of rotation per unit of mouse-axis input while examining a held item.
	/// </summary>
	private float objectExaminationMouseSensitivity = 8.0f;

	/// <summary>
	/// Overlay and light that are switched on only while an item is held.
	/// </summary>
	private GameObject lensTint;
	private Light lensLight;

	/// <summary>
	/// Changed through startSitting and stopSitting. It hides the bench prompt while seated and
	/// keeps walking locked when the game is unpaused.
	/// </summary>
	private bool isSittingDown;

	private AudioClip[] coinPickupSounds;
	public AudioClip coinPickupSound1;
	public AudioClip coinPickupSound2;

	public Texture fadeTexture;
	/// <summary>
	/// Opacity of the full-screen fade texture: 1 is fully covered and 0 is fully clear. It starts
	/// at 1 so the scene opens black for the first fade-in.
	/// </summary>
	private float alpha = 1.0f;
	/// <summary>
	/// -1 fades toward clear and +1 toward black. OnGUI multiplies it by fadeRate and the frame
	/// time.
	/// </summary>
	private int fadeDirection = -1;
	/// <summary>
	/// Alpha change per second, so a full fade between 1 and 0 takes 1 / 0.2 = 5 seconds of scaled
	/// time.
	/// </summary>
	private float fadeRate = 0.2f;
	private bool currentlyFading = false;
	private bool finishedPreviousFade = false;
	/// <summary>
	/// GUI.depth used for the fade. Lower depths draw on top, so the fade covers other scripts'
	/// GUI, such as the reticle.
	/// </summary>
	private int drawDepth = -1000;
	private Color tempColor = Color.white;
	public AudioClip dinerLevelStartSound;

	/// <summary>
	/// Level loaded once a fadeOut reaches full black.
	/// </summary>
	private string postFadeOutLevelName;

	private bool showInGameMenu = false;
	public Texture pauseLogo;
	
	// Use this for initialization
	private void Start () 
	{
		currentInteractionString = string.Empty;
	
		// Example: on a 1920x1080 screen with a 400x100 box, x = 960 - 200 = 760 and y = 540 + 50
		// = 590. The box is therefore centred and sits just below the crosshair.
		interactionWindowLocation.x = (Screen.width / 2) - (interactionWindowSize.x / 2.0f);
		interactionWindowLocation.y = (Screen.height / 2) + (interactionWindowSize.y / 2.0f);

		interactionTextOffset.x = 8.0f;
		interactionTextOffset.y = 8.0f;

		// One style is shared by every label in OnGUI, which temporarily changes its colour, size
		// and alignment and then sets them back.
		myGUIStyle = new GUIStyle();
		myGUIStyle.normal.textColor = Color.white;
		myGUIStyle.fontSize = fontSizeGUI;
		myGUIStyle.wordWrap = true;
		myGUIStyle.alignment = TextAnchor.UpperCenter;

		if(myGUIFont == null)
		{
			Debug.LogWarning("PlayerInteraction:: Warning, MyGUIFont not assigned. Will revert to default font.");
		}

		thePlayer = GameObject.FindGameObjectWithTag("Player");
		if(thePlayer == null)
		{
			Debug.LogError("InteractionScript:: Cannot find Player!");
		}

		// The viewing location is where a picked-up item is parented during examination. Both
		// locations are looked up by tag once, here.
		pickupViewingLocation = GameObject.FindGameObjectWithTag("PickupViewingLocation");
		pickupWalkingLocation = GameObject.FindGameObjectWithTag("PickupWalkingLocation");
		if(pickupViewingLocation == null || pickupWalkingLocation == null)
		{
			Debug.LogError("PlayerInteraction:: Cannot find Pickup Viewing and/or Walking Locations!");
		}

		lensTint = GameObject.FindGameObjectWithTag("LensTint");
		if(lensTint == null)
		{
			Debug.LogError("PlayerInteraction:: Cannot find lens tint!");
		}
		lensTint.renderer.enabled = false;

		// The lens light is searched for among this object's children and must carry the LensLight
		// tag.
		lensLight = gameObject.GetComponentInChildren<Light>();
		if(lensLight == null || !lensLight.CompareTag("LensLight"))
		{
			Debug.LogError("PlayerInteraction:: Cannot find lens light!");
		}
		lensLight.enabled = false;

		// Built from the two inspector clips; each coin pickup plays one of them at random.
		coinPickupSounds = new AudioClip[2];
		coinPickupSounds[0] = coinPickupSound1;
		coinPickupSounds[1] = coinPickupSound2;


		//Do starting fade-in.
		fadeIn();
	}
	
	// Update is called once per frame
	private void Update () 
	{
		// The prompt is rebuilt every frame, so it disappears as soon as the ray leaves an
		// interactable.
		currentInteractionString = string.Empty;
		// Viewport point (0.5, 0.5) is the screen centre, so the ray follows the crosshair.
		Ray interactionRay = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0.0f));
		RaycastHit hitInfo;
		if(Physics.Raycast(interactionRay, out hitInfo, interactionRange))
		{
			// While an item is held, hits on interactables change nothing, so no new prompt or
			// highlight appears.
			if(hitInfo.transform.CompareTag("Interactable"))
			{
				if(!holdingObject)
				{
					//Ignore interaction if player is sitting down and trying to interact with the seat
					if(!isSittingDown || (isSittingDown && hitInfo.transform.gameObject.GetComponent<InteractableObjectArchetype>().getInteractionID() != eInteractionID.dinerBoothBench))
					{
						// Pickup objects get a "Pickup: " prefix on their prompt; other types show
						// their string unchanged.
						if(hitInfo.transform.GetComponent<InteractableObjectArchetype>().getInteractionType() == InteractableObjectArchetype.eInteractionType.PICKUP)
						{
							currentInteractionString = "Pickup: " + hitInfo.transform.GetComponent<InteractableObjectArchetype>().interactionString;
						}
						else
						{
							currentInteractionString = hitInfo.transform.GetComponent<InteractableObjectArchetype>().interactionString;
						}
						// Highlighting, storing the target and activating the reticle all repeat
						// on every frame the object stays under the crosshair.
						hitInfo.transform.GetComponent<InteractableObjectArchetype>().highlightObject();
						currentInteractionObject = hitInfo.transform.gameObject;
						gameObject.GetComponent<ReticuleScript>().activateReticle();
					}
				}
			}
			else
			{
				// Raycast returns only the first hit, so a collider without the tag also blocks
				// any interactable behind it.
				currentInteractionObject = null;
				gameObject.GetComponent<ReticuleScript>().deactivateReticle();
			}
		}
		else
		{
			currentInteractionObject = null;
			gameObject.GetComponent<ReticuleScript>().deactivateReticle();
		}

		//Interaction detection.
		if(Input.GetKeyUp(KeyCode.E))
		{
			// While an item is held, E always means put down, whatever the ray hits.
			if(holdingObject)
			{
				// Unparenting first stops the item following the viewing location before its saved
				// transform values are written back.
				tempPickupObject.transform.parent = null;
				tempPickupObject.transform.position = tempItemPosition;
				tempPickupObject.transform.rotation = tempItemRotation;
				tempPickupObject.transform.localScale = tempItemScale;
				tempPickupObject.GetComponent<InteractableObjectArchetype>().setDownItem();
				tempPickupObject = null;
				holdingObject = false;
				// Look and walk are handed back here, undoing what pickup disabled.
				gameObject.GetComponent<MouseLookScript>().enableLook();
				gameObject.GetComponent<CharacterMotorScript>().enableControl();
				lensTint.renderer.enabled = false;
				lensLight.enabled = false;
			}
			else if(currentInteractionObject != null)
			{
				//Call appropriate interaction function.
				//Don't use string comparison because it has poor performance and creates GC garbage
				if(currentInteractionObject.GetComponent<InteractableObjectArchetype>().getInteractionType() == InteractableObjectArchetype.eInteractionType.STATIC)
				{
					// Each case calls the interact() of the script matching the ID. An ID with no
					// case here, such as matchbook or ketchupBottle, reaches default and logs an
					// error.
					switch(currentInteractionObject.GetComponent<InteractableObjectArchetype>().getInteractionID())
					{
						case eInteractionID.coin:
							// Random.Range with integer arguments excludes the upper bound, so
							// this picks index 0 or 1.
							audio.clip = coinPickupSounds[Random.Range(0, coinPickupSounds.Length)];
							audio.Play();
							coinCount++;
							// The coin is destroyed after being counted, so it cannot be collected
							// twice.
							DestroyObject(currentInteractionObject);
							break;
						case eInteractionID.jukeboxCoinSlot:
							// The slot takes a coin only while the count is positive; with zero
							// coins, E on the slot does nothing.
							if(coinCount > 0)
							{
								coinCount--;
								currentInteractionObject.GetComponent<JukeboxCoinSlotScript>().interact();
							}
							break;
						case eInteractionID.jukeboxCoinReturnButton:
							currentInteractionObject.GetComponent<JukeboxCoinReturnButtonScript>().interact();
							break;
						case eInteractionID.jukeboxAlphaSelector:
							currentInteractionObject.GetComponent<JukeboxSelectorButtonScript>().interact();
							break;
						case eInteractionID.jukeboxNumericSelector:
							currentInteractionObject.GetComponent<JukeboxSelectorButtonScript>().interact();
							break;
						case eInteractionID.jukeboxPlug:
							currentInteractionObject.GetComponent<JukeboxPlugScript>().interact();
							break;
						case eInteractionID.birthdayCandle:
							currentInteractionObject.GetComponent<BirthdayCandleScript>().interact();
							break;
						case eInteractionID.barStool:
							currentInteractionObject.GetComponent<BarStoolScript>().interact();
							break;
						case eInteractionID.pickupTest:
							currentInteractionObject.GetComponent<InteractablePickupTest>().interact();
							break;
						case eInteractionID.lightSwitch:
							currentInteractionObject.GetComponent<LightSwitchScript>().interact();
							break;
						case eInteractionID.fanSwitch:
							currentInteractionObject.GetComponent<FanSwitchScript>().interact();
							break;
						case eInteractionID.cashRegister:
							currentInteractionObject.GetComponent<CashRegisterScript>().interact();
							break;
						case eInteractionID.tutorialSwitch:
							currentInteractionObject.GetComponent<TutorialSwitchScript>().interact();
							break;
						case eInteractionID.dinerDoorBathroom:
							currentInteractionObject.GetComponent<DinerDoorBathroomScript>().interact();
							break;
						case eInteractionID.dinerDoorKitchen:
							currentInteractionObject.GetComponent<DinerDoorKitchenScript>().interact();
							break;
						case eInteractionID.dinerDoorMainEntrance:
							currentInteractionObject.GetComponent<DinerDoorMainEntranceScript>().interact();
							break;
						case eInteractionID.openSign:
							currentInteractionObject.GetComponent<OpenSignScript>().interact();
							break;
						case eInteractionID.coffeeMaker:
							currentInteractionObject.GetComponent<CoffeeMakerScript>().interact();
							break;
						case eInteractionID.coffeeMakerSwitch:
							currentInteractionObject.GetComponent<CoffeeMakerSwitchScript>().interact();
							break;
						case eInteractionID.dinerBoothBench:
							currentInteractionObject.GetComponent<DinerBoothBenchScript>().interact();
							break;
						// Mug and full shake glass accept E with no effect, which keeps them out
						// of the error log.
						case eInteractionID.mug:
							break;
						case eInteractionID.shakeGlassFull:
							break;
						default:
							Debug.LogError("PlayerInteraction:: Interacting with undefined thing with interactionID " + currentInteractionObject.GetComponent<InteractableObjectArchetype>().getInteractionID());
							break;
					}
				}
				else if(currentInteractionObject.GetComponent<InteractableObjectArchetype>().getInteractionType() == InteractableObjectArchetype.eInteractionType.PICKUP)
				{
					// The item's transform is saved before it is moved, so put-down can restore
					// it.
					tempPickupObject = currentInteractionObject;
					tempPickupObject.GetComponent<InteractableObjectArchetype>().pickupItem();
					tempItemPosition = tempPickupObject.transform.position;
					tempItemRotation = tempPickupObject.transform.rotation;
					tempItemScale = tempPickupObject.transform.localScale;
					//Put it in viewing location and do necessary transformations
					tempPickupObject.transform.position = pickupViewingLocation.transform.position;
					tempPickupObject.transform.rotation = pickupViewingLocation.transform.rotation;
					// Parenting to the viewing location makes the item move with that location.
					tempPickupObject.transform.parent = pickupViewingLocation.transform;
					// FIXED items are turned 270 degrees about X once, here, and get no mouse
					// rotation afterwards.
					if(tempPickupObject.GetComponent<InteractableObjectArchetype>().getExaminationType() == InteractableObjectArchetype.eExaminationType.FIXED)
					{
						tempPickupObject.transform.Rotate(new Vector3(270.0f, 0.0f, 0.0f));
					}
					// Examination scale is applied uniformly on all three axes; for example, 0.5
					// halves the item along each axis.
					tempPickupObject.transform.localScale = new Vector3(tempPickupObject.GetComponent<InteractableObjectArchetype>().getExaminationScale(), tempPickupObject.GetComponent<InteractableObjectArchetype>().getExaminationScale(), tempPickupObject.GetComponent<InteractableObjectArchetype>().getExaminationScale());
					holdingObject = true;
					// Look and walk are locked so mouse movement turns the item rather than the
					// camera.
					gameObject.GetComponent<MouseLookScript>().disableLook();
					gameObject.GetComponent<CharacterMotorScript>().disableControl();
					lensTint.renderer.enabled = true;
					lensLight.enabled = true;
				}
				else
				{
					// Reached for any interaction type other than STATIC or PICKUP.
					Debug.LogError("PlayerInteractionScript:: Encountered undefined interactionType!");
				}
			}
		}

		//Camera zooming detection
		if(Input.GetMouseButton(1) && !holdingObject)
		{
			// Each frame Lerp covers 20 percent of the remaining gap. From 70 toward 30, the first
			// frame gives 70 + (30 - 70) * 0.2 = 62, then 55.6, and so on. The step is per frame,
			// not per second.
			Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, cameraFOVZoomedIn, cameraZoomSmoothing);
		}
		else
		{
			Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, cameraFOVZoomedOut, cameraZoomSmoothing);
		}

		//Object manipulation detection when holding
		if(holdingObject)
		{
			// The pivot transform is read only by the LATERAL_ONLY and VERTICAL_ONLY cases.
			Transform theExaminationRotation = tempPickupObject.GetComponent<InteractableObjectArchetype>().getExaminationRotation();
			switch(tempPickupObject.GetComponent<InteractableObjectArchetype>().getExaminationType())
			{
				case InteractableObjectArchetype.eExaminationType.REGULAR:
					// REGULAR applies Mouse Y as pitch and Mouse X as yaw around the item's own
					// axes.
					tempPickupObject.transform.Rotate(Input.GetAxis("Mouse Y") * objectExaminationMouseSensitivity, Input.GetAxis("Mouse X") * objectExaminationMouseSensitivity, 0.0f);
					break;
				case InteractableObjectArchetype.eExaminationType.LATERAL_ONLY:
					// LATERAL_ONLY swings the item around the pivot's up axis using Mouse X.
					tempPickupObject.transform.RotateAround(theExaminationRotation.transform.position, theExaminationRotation.transform.up, Input.GetAxis("Mouse X") * objectExaminationMouseSensitivity);
					break;
				case InteractableObjectArchetype.eExaminationType.VERTICAL_ONLY:
					// VERTICAL_ONLY turns Mouse Y around the pivot's right axis, tilting the item up
					// and down.
					tempPickupObject.transform.RotateAround(theExaminationRotation.transform.position, theExaminationRotation.transform.right, Input.GetAxis("Mouse Y") * objectExaminationMouseSensitivity);
					break;
				case InteractableObjectArchetype.eExaminationType.FIXED:
					break;
				default:
					break;
			}
		}
	
		//Pause Menu detection
		if(Input.GetKeyUp(KeyCode.Escape) || Input.GetKeyUp(KeyCode.P))
		{
			// The same keys toggle the pause both on and off.
			if(showInGameMenu)
			{
				showInGameMenu = false;
				// Look and walk stay locked while an item is held or a fade runs, and walk while
				// seated, as they were before the pause.
				if(!holdingObject && !currentlyFading)
				{
					gameObject.GetComponent<MouseLookScript>().enableLook();
					if(!isSittingDown)
					{
						gameObject.GetComponent<CharacterMotorScript>().enableControl();
					}
				}
				Time.timeScale = 1.0f;
			}
			else
			{
				showInGameMenu = true;
				gameObject.GetComponent<MouseLookScript>().disableLook();
				gameObject.GetComponent<CharacterMotorScript>().disableControl();
				// A time scale of 0 stops time-scaled motion. It also freezes a running fade,
				// since OnGUI steps alpha by Time.deltaTime.
				Time.timeScale = 0.0f;
			}
		}
		//Pause menu - quit application click
		if(Input.GetKeyUp(KeyCode.Q) && showInGameMenu)
		{
			showInGameMenu = false;
			gameObject.GetComponent<MouseLookScript>().enableLook();
			gameObject.GetComponent<CharacterMotorScript>().enableControl();
			// Time scale is reset before leaving the game.
			Time.timeScale = 1.0f;
			Application.Quit();
		}

		//Pause menu - go to main menu click
		if(Input.GetKeyUp(KeyCode.M) && showInGameMenu)
		{
			showInGameMenu = false;
			gameObject.GetComponent<MouseLookScript>().enableLook();
			gameObject.GetComponent<CharacterMotorScript>().enableControl();
			// Time scale is reset before loading because it is global and persists across level
			// loads; otherwise the new level would start frozen.
			Time.timeScale = 1.0f;
			Application.LoadLevel("mainMenu");
		}
	}
	
	/// <summary>
	/// Draws, in order, the prompt or the put-down hint, the coin counter, the fade overlay and the
	/// pause overlay. Later draws in this method appear over earlier ones.
	/// </summary>
	private void OnGUI()
	{
		//Interaction
		Rect mainWindowPosition = new Rect(interactionWindowLocation.x, interactionWindowLocation.y, interactionWindowSize.x, interactionWindowSize.y);
		Rect textPosition = mainWindowPosition;

		// The font is set on the shared skin on every call, since OnGUI may run several times a
		// frame.
		GUI.skin.font = myGUIFont;
		
		if(!holdingObject)
		{
			//Display interaction strings - Outline
			myGUIStyle.normal.textColor = Color.black;
			// The outline is six black copies offset one pixel, to the left and toward the four
			// diagonals. The white text is then drawn on top of them.
			textPosition.x = mainWindowPosition.x - 1.0f;
			GUI.Label(textPosition, currentInteractionString, myGUIStyle);
			textPosition.y = mainWindowPosition.y - 1.0f;
			GUI.Label(textPosition, currentInteractionString, myGUIStyle);
			textPosition.y = mainWindowPosition.y + 1.0f;
			GUI.Label(textPosition, currentInteractionString, myGUIStyle);
			textPosition.x = mainWindowPosition.x + 1.0f;
			GUI.Label(textPosition, currentInteractionString, myGUIStyle);
			textPosition.y = mainWindowPosition.y - 1.0f;
			GUI.Label(textPosition, currentInteractionString, myGUIStyle);
			textPosition.y = mainWindowPosition.y + 1.0f;
			GUI.Label(textPosition, currentInteractionString, myGUIStyle);
			//Display interaction strings - Color
			myGUIStyle.normal.textColor = Color.white;
			GUI.Label(mainWindowPosition, currentInteractionString, myGUIStyle);
		}
		else
		{
			// Alignment switches to upper-left for the hint and is set back to upper-centre at the
			// end of this branch, because the prompt relies on it.
			myGUIStyle.alignment = TextAnchor.UpperLeft;
			// Anchored 64 pixels from the left and 64 pixels above the bottom edge; the
			// full-screen width and height only give the text room.
			Rect mainWindowPositionNew = new Rect(64, Screen.height - 64, Screen.width, Screen.height);
			Rect textPositionNew = mainWindowPositionNew;
			
			//Display interaction strings - Outline
			myGUIStyle.normal.textColor = Color.black;
			textPositionNew.x = mainWindowPositionNew.x - 1.0f;
			GUI.Label(textPositionNew, putDownObjectString, myGUIStyle);
			textPositionNew.y = mainWindowPositionNew.y - 1.0f;
			GUI.Label(textPositionNew, putDownObjectString, myGUIStyle);
			textPositionNew.y = mainWindowPositionNew.y + 1.0f;
			GUI.Label(textPositionNew, putDownObjectString, myGUIStyle);
			textPositionNew.x = mainWindowPositionNew.x + 1.0f;
			GUI.Label(textPositionNew, putDownObjectString, myGUIStyle);
			textPositionNew.y = mainWindowPositionNew.y - 1.0f;
			GUI.Label(textPositionNew, putDownObjectString, myGUIStyle);
			textPositionNew.y = mainWindowPositionNew.y + 1.0f;
			GUI.Label(textPositionNew, putDownObjectString, myGUIStyle);
			//Display interaction strings - Color
			myGUIStyle.normal.textColor = Color.white;
			GUI.Label(mainWindowPositionNew, putDownObjectString, myGUIStyle);
			myGUIStyle.alignment = TextAnchor.UpperCenter;
		}


		//Coin GUI
		if(coinCount > 0)
		{
			GUI.color = Color.white;
			GUI.DrawTextureWithTexCoords(new Rect(2.0f, 2.0f, 64.0f, 64.0f), coinGUI, new Rect(0.0f, 0.0f, 1.0f, 1.0f));
			if(coinCount > 1)
			{
				//Draw text with outline around it
				myGUIStyle.normal.textColor = Color.black;
				myGUIStyle.fontSize = fontSizeCoinCount;
				// The count sits at (42, 28), over the lower right of the 64x64 icon drawn at (2,
				// 2).
				Rect coinTextPosition = new Rect(42.0f, 28.0f, 32.0f, 32.0f);
				Rect coinTextOutlinePosition = coinTextPosition;
				coinTextOutlinePosition.x = coinTextPosition.x - 1.0f;
				GUI.Label(coinTextOutlinePosition, coinCount.ToString(), myGUIStyle);
				coinTextOutlinePosition.y = coinTextPosition.y - 1.0f;
				GUI.Label(coinTextOutlinePosition, coinCount.ToString(), myGUIStyle);
				coinTextOutlinePosition.y = coinTextPosition.y + 1.0f;
				GUI.Label(coinTextOutlinePosition, coinCount.ToString(), myGUIStyle);
				coinTextOutlinePosition.x = coinTextPosition.x + 1.0f;
				GUI.Label(coinTextOutlinePosition, coinCount.ToString(), myGUIStyle);
				coinTextOutlinePosition.y = coinTextPosition.y - 1.0f;
				GUI.Label(coinTextOutlinePosition, coinCount.ToString(), myGUIStyle);
				coinTextOutlinePosition.y = coinTextPosition.y + 1.0f;
				GUI.Label(coinTextOutlinePosition, coinCount.ToString(), myGUIStyle);

				myGUIStyle.normal.textColor = Color.white;
				GUI.Label(coinTextPosition, coinCount.ToString(), myGUIStyle);
				// Font size is restored so the next prompt draws at 24.
				myGUIStyle.fontSize = fontSizeGUI;
			}
		}
		
		//Fade-in/out stuff
		if(currentlyFading)
		{
			// OnGUI runs for several events a frame, so the fade steps on the Repaint event alone.
			if(!finishedPreviousFade && Event.current.type == EventType.Repaint)
			{
				// Example: during a fade-in at 60 frames per second, each repaint removes 0.2 / 60
				// ≈ 0.0033 from alpha, reaching 0 after about 300 frames, or 5 seconds.
				alpha += (fadeDirection * fadeRate * Time.deltaTime);
				// Clamping keeps alpha at exactly 0 or 1 at the ends, which the equality checks
				// below depend on.
				alpha = Mathf.Clamp01(alpha);
			
				if(alpha == 0.0f || alpha == 1.0f)
				{
					// finishedPreviousFade stops further steps until fadeIn or fadeOut resets it.
					finishedPreviousFade = true;
					currentlyFading = false;
					if(alpha == 1.0f)
					{
						// Only a fade-out ends at 1, so reaching full black loads the level stored
						// by fadeOut.
						Application.LoadLevel(postFadeOutLevelName);
					}
					else
					{
						//Enable controls after finish fade-in
						gameObject.GetComponent<MouseLookScript>().enableLook();
						gameObject.GetComponent<CharacterMotorScript>().enableControl();
					}
				}
			}

			// The overlay is drawn with the current alpha, including on the frame the fade
			// finishes. After that, currentlyFading is false and nothing is drawn.
			tempColor.a = alpha;
			GUI.color = tempColor;
			GUI.depth = drawDepth;
			GUI.DrawTextureWithTexCoords(new Rect(0.0f, 0.0f, Screen.width, Screen.height), fadeTexture, new Rect(0.0f, 0.0f, 1.0f, 1.0f));
		}

		//Pause Menu
		if(showInGameMenu)
		{
			// The pause view darkens the screen with the fade texture tinted half-transparent
			// black, then centres the pause logo over it.
			Color darkenColor = Color.black;
			darkenColor.a = 0.5f;
			GUI.color = darkenColor;
			GUI.DrawTextureWithTexCoords(new Rect(0.0f, 0.0f, Screen.width, Screen.height), fadeTexture, new Rect(0.0f, 0.0f, 1.0f, 1.0f));

			GUI.color = Color.white;
			GUI.DrawTextureWithTexCoords(new Rect((Screen.width/2) - (pauseLogo.width/2), (Screen.height/2) - (pauseLogo.height/2), pauseLogo.width, pauseLogo.height), pauseLogo, new Rect(0.0f, 0.0f, 1.0f, 1.0f));
		}
	}

	/// <summary>
	/// Lets other scripts check whether an item is being examined.
	/// </summary>
	public bool isHoldingObject() {return holdingObject;}

	/// <summary>
	/// Only sets the flag; look and walk control are not touched here.
	/// </summary>
	public void startSitting()
	{
		if(!isSittingDown)
		{
			isSittingDown = true;
		}
	}

	public void stopSitting()
	{
		if(isSittingDown)
		{
			isSittingDown = false;
		}
	}

	/// <summary>
	/// Starts fading toward clear from the current alpha, which at scene start is 1. Look and walk
	/// stay locked until OnGUI reaches 0 and unlocks them.
	/// </summary>
	public void fadeIn()
	{
		gameObject.GetComponent<MouseLookScript>().disableLook();
		gameObject.GetComponent<CharacterMotorScript>().disableControl();
		// The start sound plays only when the loaded level is named "diner".
		if(Application.loadedLevelName == "diner") //Starting level
		{
			audio.clip = dinerLevelStartSound;
			audio.Play();
		}
		currentlyFading = true;
		finishedPreviousFade = false;
		fadeDirection = -1;
	}

	/// <summary>
	/// Fades toward black and records the level to load when alpha reaches 1. Look and walk stay
	/// locked for the rest of the fade.
	/// </summary>
	public void fadeOut(string levelDestination)
	{
		currentlyFading = true;
		finishedPreviousFade = false;
		fadeDirection = 1;
		postFadeOutLevelName = levelDestination;

		gameObject.GetComponent<MouseLookScript>().disableLook();
		gameObject.GetComponent<CharacterMotorScript>().disableControl();
	}
}
