/*
 * Lets the player sit in a diner booth and stand up again. interact caches the player's pose,
 * removes look and movement control, and sets a target pose at the seat. Update then eases the
 * player toward the target each frame. Once the target is reached, Update hands back control, with
 * the view limited while seated or fully restored after standing. Releasing X while seated and
 * settled, with nothing held, sends the player back to the cached pose. OnGUI shows an outlined
 * hint while the player is seated.
 */
using UnityEngine;

public class DinerBoothBenchScript : InteractableObjectArchetype {

	GameObject thePlayer;
	
	Vector3 preSitPosition;
	Quaternion preSitRotation;
	/// <summary>
	/// playerSitting is the state the move is heading toward, and playerNeedsToMove stays true
	/// while the player is still being eased there; together they gate standing up and the
	/// on-screen hint.
	/// </summary>
	bool playerSitting = false;
	bool playerNeedsToMove = false;
	
	Vector3 targetPosition;
	Quaternion targetRotation;
	
	Transform myDinerBoothSeatTransform;
	
	public Font myGUIFont;
	private GUIStyle myGUIStyle;
	private int fontSizeGUI = 24;
	private string standUpString = "Press X to stand up";

	public AudioClip pickupSound1;
	public AudioClip pickupSound2;
	public AudioClip putDownSound1;
	public AudioClip putDownSound2;

	// Use this for initialization
	public override void Awake () {
		myInteractionID = PlayerInteractionScript.eInteractionID.dinerBoothBench;
		interactionString = "Sit down";
		interactionType = eInteractionType.STATIC; // object is stationar, like a coutner or diner table
		examinationScale = 1.0f;
		examinationType = eExaminationType.REGULAR;
	}
	
	public override void Start () {
		base.Start();
		
		thePlayer = GameObject.FindGameObjectWithTag("Player");
		if (!thePlayer)
		{
			Debug.LogError("DinerBoothSeat:: Cannot find player!");
		}
		
		Transform[] children = gameObject.GetComponentsInChildren<Transform>();
		// If several transforms carry the tag, the last one found is used.
		foreach (Transform child in children)
		{
			if (child.CompareTag("DinerBoothSeatTransform"))
			{
				myDinerBoothSeatTransform = child;
			}
		}
		
		if (!myDinerBoothSeatTransform)
		{
			Debug.LogError("DinerBoothBench:: Cannot find Diner Booth Seat Transform!");
		}
		
		myGUIStyle = new GUIStyle();
		myGUIStyle.normal.textColor = Color.white;
		myGUIStyle.fontSize = fontSizeGUI;
		myGUIStyle.wordWrap = true;
		myGUIStyle.alignment = TextAnchor.UpperCenter;

		// The four inspector clips fill two-entry arrays that supply the sit and stand sounds
		// below. Random.Range with integer bounds excludes the upper bound, so the index picked is
		// 0 or 1.
		pickupSounds = new AudioClip[2];
		putDownSounds = new AudioClip[2];
		pickupSounds[0] = pickupSound1;
		pickupSounds[1] = pickupSound2;
		putDownSounds[0] = putDownSound1;
		putDownSounds[1] = putDownSound2;
	}
	
	// Update is called once per frame
	public override void Update () {

		base.Update();
		
		// handle standing up
		if (Input.GetKeyUp(KeyCode.X) && playerSitting && !playerNeedsToMove
		    && !thePlayer.GetComponent<PlayerInteractionScript>().isHoldingObject())
		{
			playerSitting = false;
			playerNeedsToMove = true;

			audio.clip = putDownSounds[Random.Range(0,putDownSounds.Length)];
			audio.Play();
			
			targetPosition = preSitPosition;
			targetRotation = preSitRotation;
			
			// Look is switched off during the move back, and movement control is restored only
			// once the player arrives.
			thePlayer.GetComponent<MouseLookScript>().disableLook();
			thePlayer.GetComponent<PlayerInteractionScript>().stopSitting();
		}

		// Handle player orientation and position while sitting
		if (playerNeedsToMove)
		{
			
			// check distance for orientation
			float distance = Vector3.Distance(thePlayer.transform.position,targetPosition);
			// Position lerps 30% of the way each frame and snaps once it is under 0.1 units away,
			// because lerping alone would not land exactly on the target the alignment check
			// needs. From 1.0 units away the distance goes 0.7, 0.49, 0.343, 0.240, 0.168, 0.118,
			// 0.082, then it snaps on the eighth frame.
			if ((distance != 0.0f) && (distance < 0.1f))
			{
				thePlayer.transform.position = targetPosition;
			}
			else
			{
				thePlayer.transform.position = Vector3.Lerp(thePlayer.transform.position,
				                                            targetPosition, 0.3f);
			}
			
			// check rotation for orientation
			float rotation = Quaternion.Angle(thePlayer.transform.rotation,targetRotation);
			// Rotation eases 10% toward the target each frame and snaps once it is within 0.1
			// degrees, for the same reason as the position.
			if ((rotation != 0.0f) && (rotation < 0.1f))
			{
				thePlayer.transform.rotation = targetRotation;
			}
			else
			{
				thePlayer.transform.rotation = Quaternion.Lerp(thePlayer.transform.rotation,
				                                               targetRotation, 0.1f);
			}
			
			// check whether player is aligned
			if ((thePlayer.transform.position == targetPosition) &&
			    (thePlayer.transform.rotation == targetRotation))
			{
				// Where the player arrives decides which controls come back. Seated keeps movement
				// off and restricts panning with the value 80, while standing restores movement
				// and lifts the restriction.
				playerNeedsToMove = false;
				if (playerSitting)
				{
					thePlayer.GetComponent<MouseLookScript>().enableLook();
					thePlayer.GetComponent<MouseLookScript>().enablePanRestriction(80.0f);
				}
				else
				{
					thePlayer.GetComponent<MouseLookScript>().enableLook();
					thePlayer.GetComponent<CharacterMotorScript>().enableControl();
					thePlayer.GetComponent<MouseLookScript>().disablePanRestriction();
				}
			}
		}
	}
	
	public override void interact()
	{
		// Interacting while already seated does nothing; standing up happens only through the X
		// key in Update.
		if (!playerSitting)
		{
			audio.clip = pickupSounds[Random.Range(0,pickupSounds.Length)];
			audio.Play();
			
			playerSitting = true;
			playerNeedsToMove = true;

			// cache player orientation out of diner booth
			preSitPosition = thePlayer.transform.position;
			preSitRotation = thePlayer.transform.rotation;
			
			thePlayer.GetComponent<MouseLookScript>().disableLook();
			thePlayer.GetComponent<CharacterMotorScript>().disableControl();
			
			// target orientation inside diner booth
			Vector3 inBoothPosition = thePlayer.transform.position;
			// The player's current height is kept, so only the horizontal position moves onto the
			// seat.
			inBoothPosition.x = myDinerBoothSeatTransform.position.x;
			inBoothPosition.z = myDinerBoothSeatTransform.position.z;
			targetPosition = inBoothPosition;
			targetRotation = myDinerBoothSeatTransform.rotation;
			
			thePlayer.GetComponent<PlayerInteractionScript>().startSitting();
		}
	}

	void OnGUI()
	{
	
		if (playerSitting && !playerNeedsToMove
		    && !thePlayer.GetComponent<PlayerInteractionScript>().isHoldingObject())
		{
			myGUIStyle.alignment = TextAnchor.UpperLeft;
			// Anchored 64 pixels in from the left and 64 pixels up from the bottom of the screen.
			Rect flavorTextRect = new Rect(64.0f, Screen.height - 64, Screen.width, Screen.height);
			Rect tempRect = flavorTextRect;
		
			// Black copies drawn one pixel off in several directions, then the white label drawn
			// on top, give the text a dark outline.
			myGUIStyle.normal.textColor = Color.black;

			tempRect.x = flavorTextRect.x - 1;
			GUI.Label (tempRect, standUpString, myGUIStyle);
			tempRect.y = flavorTextRect.y - 1;
			GUI.Label(tempRect, standUpString, myGUIStyle);
			tempRect.y = flavorTextRect.y + 1;
			GUI.Label(tempRect, standUpString, myGUIStyle);
			tempRect.x = flavorTextRect.x + 1;
			GUI.Label(tempRect, standUpString, myGUIStyle);
			tempRect.y = flavorTextRect.y - 1;
			GUI.Label(tempRect, standUpString, myGUIStyle);
			tempRect.y = flavorTextRect.y + 1;
			GUI.Label(tempRect, standUpString, myGUIStyle);

			myGUIStyle.normal.textColor = Color.white;
			GUI.Label (flavorTextRect, standUpString, myGUIStyle);

			// The alignment is restored because the same style carries the UpperCenter setting
			// from Start.
			myGUIStyle.alignment = TextAnchor.UpperCenter;
		}
	}
}
