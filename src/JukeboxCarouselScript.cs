/*
 * Runs a jukebox record carousel as a state machine that advances one step per frame. Start builds
 * up to 60 two-sided records from song and label resources and fans them around the carousel.
 * rotateToRecordAtIndex picks a slot and starts a turn, and Update then moves through rotating,
 * lifting the record, spinning up, playing, spinning down and lowering it back. Steps are counted
 * in frames, not seconds, so motion speed follows the frame rate. powerOffCarousel freezes the
 * machine and saves the interrupted state, and powerOnCarousel later winds that state down to
 * idle.
 */
using UnityEngine;

public class JukeboxCarouselScript : MonoBehaviour {

	/// <summary>
	/// States advanced by Update; POWERED_OFF has no branch there, so nothing moves until
	/// powerOnCarousel switches to POWERING_ON.
	/// </summary>
	private enum eCarouselState 
	{
		ROTATING_CAROUSEL,
		MOVING_RECORD_UP,
		MOVING_RECORD_DOWN,
		SPIN_UP,
		SPIN_DOWN,
		PLAYING_RECORD,
		IDLE,
		POWERED_OFF,
		POWERING_ON

	};

	private eCarouselState currentState;
	/// <summary>
	/// State interrupted by the last powerOffCarousel, which POWERING_ON uses to choose how to wind
	/// down; it never holds POWERED_OFF or POWERING_ON, and it starts as IDLE.
	/// </summary>
	private eCarouselState previousState;

	/// <summary>
	/// Number of record slots; each slot holds two songs, so the song-indexed arrays are twice this
	/// length.
	/// </summary>
	private int 				recordCount				= 60;
	private float 				anglePerRecord;
	/// <summary>
	/// Degrees about Y per frame while the carousel turns; at 6 degrees per record, one slot takes
	/// 12 frames.
	/// </summary>
	private float 				angleStep 				= -0.5f;
	private int 				targetRecordIndex;
	private int 				currentRecordIndex;
	/// <summary>
	/// Set in Awake to 720, the frames for a full 360-degree turn: |(int)(6 / -0.5) * 60|.
	/// </summary>
	private int 				maxSteps  				= -1;
	/// <summary>
	/// Signed frames left to turn: positive applies rotationPerStep, negative applies its inverse,
	/// and zero means the carousel has arrived.
	/// </summary>
	private int 				stepsToTarget;

	private Quaternion 			rotationPerStep;
	private GameObject 			currentRecord;
	private Quaternion 			moveRecordRotationPerStep;
	/// <summary>
	/// Per-frame tilt of the record's parent about X while lifting; over the 38 frames of
	/// recordMovementStepCount this totals about 39.5 degrees, while the record rises about 0.209
	/// units.
	/// </summary>
	private float 				recordMoveAngleStep 	= 1.04f;
	/// <summary>
	/// Counts down from 38 to 0 while lifting and up from -38 to 0 while lowering, so the sign
	/// shows which way the motion runs.
	/// </summary>
	private int 				recordMoveStepsLeft;
	private int 				recordMovementStepCount = 38;
	private float 				recordPositionStepSize  = 0.0055f;
	private Vector3 			recordPositionPerStep;
	private Vector3 			recordTurnerPositionPerStep;
	/// <summary>
	/// Local X shift of the turner per lift frame, -0.038 over a full lift.
	/// </summary>
	private float 				recordTurnerPositionStepSize  = -0.001f;
	private Quaternion 			recordPlayerArmRotationPerStep;

	/// <summary>
	/// Degrees about Z that the player arm turns per lift frame, about -6.2 over a full lift.
	/// </summary>
	private float 				recordPlayerArmRotationStepSize = -0.163f;
	private Quaternion 			recordPlayerArmBaseRotationPerStep;
	private Quaternion 			recordPlayerArmBaseStartRotation;
	private Quaternion 			recordPlayerArmBaseMaxRotation;
	/// <summary>
	/// Per-frame arm base rotation while lowering; it stays identity until SPIN_DOWN first computes
	/// it.
	/// </summary>
	private Quaternion 			recordPlayerArmBaseRotationPerStepMovingDown = Quaternion.identity;
	/// <summary>
	/// World position of the record before lifting; it is restored exactly when lowering ends, so
	/// per-frame drift cannot build up.
	/// </summary>
	private Vector3 			recordStartPosition;
	private int 				recordRotationSpinUpStepCount;

	public  AudioClip 			carouselRotationLoop;
	public  AudioClip 			carouselStartSound;
	public  AudioClip 			carouselStopSound;

	public  AudioClip 			vinylStart;
	public  AudioClip 			vinylStop;

	/// <summary>
	/// Degrees about X that the record and turner turn per frame at full speed.
	/// </summary>
	private float 				recordRotationSpeed 				= 4.8f;
	/// <summary>
	/// Spin-up multiplies speed by 0.01 times the frame count, so full speed is reached after about
	/// 100 frames.
	/// </summary>
	private float 				recordRotationSpinUpRate  			= 0.01f;
	private float 				recordRotationSpinDownRateDefault 	= 1.0f;
	private float 				recordRotationSpinDownRate 			= 1.0f;
	/// <summary>
	/// Subtracted from the spin-down rate each frame; starting at 1.0, the rate falls below 0.1
	/// after about 18 to 19 frames.
	/// </summary>
	private float 				recordRotationSpinDownStep 			= 0.05f;

	private GameObject 			recordDetector;
	private GameObject 			recordArm;
	private Vector3 			recordArmStartPosition;
	private GameObject 			recordTurner;
	private GameObject 			recordPlayerArm;
	private GameObject 			recordPlayerArmBase;
	private GameObject 			jukeboxSpeaker;

	/// <summary>
	/// One flag per record slot, true when either side has a song filename; rotateToRecordAtIndex
	/// refuses slots left false.
	/// </summary>
	private bool[] 				recordBank;
	private GameObject[] 		recordObjects;
	/// <summary>
	/// Indexed by song index, like songFilenames and songClips: song i sits on record i / 2, on the
	/// A side when i is even and the B side when odd.
	/// </summary>
	private string[] 			recordLabelMaterialNames;
	private Material[] 			recordLabelMaterials;

	private string[] 			songFilenames;
	private AudioClip[] 		songClips;

	/// <summary>
	/// A song index is letter * 10 + number, so each letter covers five records.
	/// </summary>
	private int 				songsPerLetter 				= 10;

	/// <summary>
	/// Each pair of song indices shares one record; 78 and 79, for example, both land on record 39.
	/// </summary>
	private int SONG_INDEX_BOBBY_DARIN_MACK_THE_KNIFE					= 78;
	private int SONG_INDEX_BOBBY_DARIN_WAS_THERE_A_CALL_FOR_ME			= 79;

	private int SONG_INDEX_THE_SKYLINERS_ONE_NIGHT_ONE_NIGHT			= 1;
	private int SONG_INDEX_THE_SKYLINERS_SINCE_I_DONT_HAVE_YOU			= 0;

	private int SONG_INDEX_FRANKIE_AVALON_VENUS							= 30;
	private int SONG_INDEX_FRANKIE_AVALON_IM_BROKE						= 31;

	private int SONG_INDEX_THE_MCGUIRE_SISTERS_SUGARTIME				= 32;
	private int SONG_INDEX_THE_MCGUIRE_SISTERS_BANANA_SPLIT				= 33;

	private int SONG_INDEX_RITCHIE_VALENS_DONNA							= 114;
	private int SONG_INDEX_RITCHIE_VALENS_LA_BAMBA						= 115;

	private int SONG_INDEX_SCREAMIN_JAY_HAWKINS_I_PUT_A_SPELL_ON_YOU	= 38;
	private int SONG_INDEX_SCREAMIN_JAY_HAWKINS_LITTLE_DEMON			= 39;

	private int SONG_INDEX_LINK_WRAY_RUMBLE								= 88;
	private int SONG_INDEX_LINK_WRAY_THE_SWAG							= 89;

	private int SONG_INDEX_THE_CHAMPS_TRAIN_TO_NOWHERE					= 64;
	private int SONG_INDEX_THE_CHAMPS_TEQUILA							= 65;

	private int SONG_INDEX_THE_EVERLY_BROTHERS_ALL_I_HAVE_TO_DO_IS_DREAM	= 46;
	private int SONG_INDEX_THE_EVERLY_BROTHERS_CLAUDETTE					= 47;

	private int SONG_INDEX_JIMMY_DORSEY_SO_RARE							= 24;
	private int SONG_INDEX_JIMMY_DORSEY_SOPHISTICATED_SWING				= 25;


	// Use this for initialization
	void Awake () 
	{
		// The per-step rotations and offsets are built once here, and Update multiplies them into
		// transforms each frame.
		rotationPerStep 		= Quaternion.Euler(new Vector3(0, angleStep, 0));
		moveRecordRotationPerStep = Quaternion.Euler(new Vector3(recordMoveAngleStep, 0, 0));
		recordPositionPerStep 	= new Vector3(0, recordPositionStepSize, 0);
		recordTurnerPositionPerStep = new Vector3(recordTurnerPositionStepSize, 0, 0);

		// 60 records give 6 degrees per slot.
		anglePerRecord 			= 360.0f/recordCount;
		maxSteps 				= Mathf.Abs((int)(anglePerRecord/angleStep)* recordCount);
	}
	
	// Use this for initialization
	void Start () 
	{
		recordBank 				= new bool[recordCount];
		recordObjects 			= new GameObject[recordCount];
		recordLabelMaterialNames = new string[recordCount*2];
		recordLabelMaterials 	= new Material[recordCount*2];

		songFilenames 			= new string[recordCount *2];
		songClips  				= new AudioClip[recordCount *2];
		
		for(int i = 0; i < songFilenames.Length; i++)
		{
			recordBank[i/2] 				= false;
			recordLabelMaterialNames[i/2]   = null;
			recordLabelMaterials[i/2] 		= null;
			songFilenames[i] 				= null;
			songClips[i] 					= null;
		}

		// Only these 20 song indices get files; every other index stays null, which leaves its
		// record slot empty.
		songFilenames[SONG_INDEX_BOBBY_DARIN_MACK_THE_KNIFE] 				= "MackTheKnife";	
		songFilenames[SONG_INDEX_BOBBY_DARIN_WAS_THERE_A_CALL_FOR_ME] 		= "WasThereACallForMe";

		songFilenames[SONG_INDEX_THE_SKYLINERS_SINCE_I_DONT_HAVE_YOU] 		= "SinceIDontHaveYou";	
		songFilenames[SONG_INDEX_THE_SKYLINERS_ONE_NIGHT_ONE_NIGHT] 		= "OneNightOneNight";

		songFilenames[SONG_INDEX_FRANKIE_AVALON_VENUS] 						= "Venus";	
		songFilenames[SONG_INDEX_FRANKIE_AVALON_IM_BROKE] 					= "ImBroke";

		songFilenames[SONG_INDEX_THE_MCGUIRE_SISTERS_SUGARTIME] 			= "SugarTime";	
		songFilenames[SONG_INDEX_THE_MCGUIRE_SISTERS_BANANA_SPLIT] 			= "BananaSplit";

		songFilenames[SONG_INDEX_RITCHIE_VALENS_DONNA] 						= "Donna";	
		songFilenames[SONG_INDEX_RITCHIE_VALENS_LA_BAMBA] 					= "LaBamba";

		songFilenames[SONG_INDEX_SCREAMIN_JAY_HAWKINS_I_PUT_A_SPELL_ON_YOU] = "IPutASpellOnYou";	
		songFilenames[SONG_INDEX_SCREAMIN_JAY_HAWKINS_LITTLE_DEMON] 		= "LittleDemon";

		songFilenames[SONG_INDEX_LINK_WRAY_RUMBLE] 							= "Rumble";	
		songFilenames[SONG_INDEX_LINK_WRAY_THE_SWAG] 						= "TheSwag";

		songFilenames[SONG_INDEX_THE_CHAMPS_TRAIN_TO_NOWHERE] 				= "TrainToNowhere";	
		songFilenames[SONG_INDEX_THE_CHAMPS_TEQUILA] 						= "Tequila";

		songFilenames[SONG_INDEX_THE_EVERLY_BROTHERS_ALL_I_HAVE_TO_DO_IS_DREAM] 	= "AllIHaveToDoIsDream";	
		songFilenames[SONG_INDEX_THE_EVERLY_BROTHERS_CLAUDETTE] 			= "Claudette";

		songFilenames[SONG_INDEX_JIMMY_DORSEY_SO_RARE] 						= "SoRare";	
		songFilenames[SONG_INDEX_JIMMY_DORSEY_SOPHISTICATED_SWING] 		= "SophisticatedSwing";



		// Label material names use the same song indices, so a song and the label for its side
		// share an index.
		recordLabelMaterialNames[SONG_INDEX_BOBBY_DARIN_MACK_THE_KNIFE] 				= "45RecordLabelMackTheKnife";	
		recordLabelMaterialNames[SONG_INDEX_BOBBY_DARIN_WAS_THERE_A_CALL_FOR_ME] 		= "45RecordLabelWasThereACallForMe";

		recordLabelMaterialNames[SONG_INDEX_THE_SKYLINERS_SINCE_I_DONT_HAVE_YOU] 		= "45RecordLabelSinceIDontHaveYou";	
		recordLabelMaterialNames[SONG_INDEX_THE_SKYLINERS_ONE_NIGHT_ONE_NIGHT] 		= "45RecordLabelOneNightOneNight";

		recordLabelMaterialNames[SONG_INDEX_FRANKIE_AVALON_VENUS] 						= "45RecordLabelVenus";	
		recordLabelMaterialNames[SONG_INDEX_FRANKIE_AVALON_IM_BROKE] 					= "45RecordLabelImBroke";

		recordLabelMaterialNames[SONG_INDEX_THE_MCGUIRE_SISTERS_SUGARTIME] 			= "45RecordLabelSugarTime";	
		recordLabelMaterialNames[SONG_INDEX_THE_MCGUIRE_SISTERS_BANANA_SPLIT] 			= "45RecordLabelBananaSplit";

		recordLabelMaterialNames[SONG_INDEX_RITCHIE_VALENS_DONNA] 						= "45RecordLabelDonna";	
		recordLabelMaterialNames[SONG_INDEX_RITCHIE_VALENS_LA_BAMBA] 					= "45RecordLabelLaBamba";

		recordLabelMaterialNames[SONG_INDEX_SCREAMIN_JAY_HAWKINS_I_PUT_A_SPELL_ON_YOU] = "45RecordLabelIPutASpellOnYou";	
		recordLabelMaterialNames[SONG_INDEX_SCREAMIN_JAY_HAWKINS_LITTLE_DEMON] 		= "45RecordLabelLittleDemon";

		recordLabelMaterialNames[SONG_INDEX_LINK_WRAY_RUMBLE] 							= "45RecordLabelRumble";	
		recordLabelMaterialNames[SONG_INDEX_LINK_WRAY_THE_SWAG] 						= "45RecordLabelTheSwag";

		recordLabelMaterialNames[SONG_INDEX_THE_CHAMPS_TRAIN_TO_NOWHERE] 				= "45RecordLabelTrainToNowhere";	
		recordLabelMaterialNames[SONG_INDEX_THE_CHAMPS_TEQUILA] 						= "45RecordLabelTequila";

		recordLabelMaterialNames[SONG_INDEX_THE_EVERLY_BROTHERS_ALL_I_HAVE_TO_DO_IS_DREAM] 	= "45RecordLabelAllIHaveToDoIsDream";	
		recordLabelMaterialNames[SONG_INDEX_THE_EVERLY_BROTHERS_CLAUDETTE] 			= "45RecordLabelClaudette";

		recordLabelMaterialNames[SONG_INDEX_JIMMY_DORSEY_SO_RARE] 						= "45RecordLabelSoRare";	
		recordLabelMaterialNames[SONG_INDEX_JIMMY_DORSEY_SOPHISTICATED_SWING] 		= "45RecordLabelSophisticatedSwing";



		// A filename marks its record slot as filled and loads the clip and the label material
		// from Resources; a failed load is only logged and leaves null in that array entry.
		for(int i = 0; i < songFilenames.Length; i++)
		{
			if(songFilenames[i] != null)
			{
				recordBank[i/2] = true;

				songClips[i] = Resources.Load("Songs/" + songFilenames[i]) as AudioClip;
				if(!songClips[i])
				{
					Debug.LogError("Failed to load song '" + songFilenames[i] + "'");
				}

				recordLabelMaterials[i] = Resources.Load("recordLabels/" + recordLabelMaterialNames[i]) as Material;	
				if(!recordLabelMaterials[i])
				{
					Debug.LogError("Failed to load record label called " + recordLabelMaterialNames[i] + " at index " + i );				
				}
			}
		}

		// Each filled slot gets its own Compound45Record instance, parented at the carousel's
		// pivot and fanned out by 6 degrees per index from the carousel's current yaw minus 90;
		// record 39, for example, sits 234 degrees past that base.
		for(int i = 0; i < recordCount ; i++)
		{
			if(recordBank[i])
			{
				recordObjects[i] = Instantiate(Resources.Load("Compound45Record")) as GameObject;
				recordObjects[i].transform.parent = gameObject.transform;
				recordObjects[i].transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
				recordObjects[i].transform.Rotate(new Vector3(0.0f, (transform.rotation.eulerAngles.y - 90.0f) + (i*anglePerRecord), 0.0f));
			}
			else
			{
				recordObjects[i] = null;
			}
		}
		
		// Applies labels: an even song index goes on the child renderer named 45LabelASide and an
		// odd one on 45LabelBSide of record i / 2.
		for(int i = 0; i < songFilenames.Length; i++)
		{
			if(recordObjects[i/2])
			{
				Renderer[] theRenderers = recordObjects[i/2].GetComponentsInChildren<Renderer>();
				foreach (Renderer theRenderer in theRenderers) 
				{
					if(i%2==0)
					{
						if(theRenderer.name == "45LabelASide")
						{
							theRenderer.material = recordLabelMaterials[i];
						}
					}
					else
					{
						if(theRenderer.name == "45LabelBSide")
						{
							theRenderer.material = recordLabelMaterials[i];
						}
					}
				}
			}
		}

		// Scene parts are found by tag, and a missing one is logged.
		recordDetector = GameObject.FindGameObjectWithTag("RecordDetector");
		if(!recordDetector)
		{
			Debug.LogError("JukeboxCarousel:: Cannot find Record Detector!");
		}

		recordArm = GameObject.FindGameObjectWithTag("JukeboxRecordArm");
		if(!recordArm)
		{
			Debug.LogError("JukeboxCarousel:: Cannot find Record Arm!");
		}
		// The start positions and rotations captured here are what MOVING_RECORD_DOWN snaps back
		// to at the end of each play.
		recordArmStartPosition = recordArm.transform.position;

		recordTurner = GameObject.FindGameObjectWithTag("JukeboxRecordTurner");
		if(!recordTurner)
		{
			Debug.LogError("JukeboxCarousel:: Cannot find Record Turner!");
		}

		recordPlayerArm = GameObject.FindGameObjectWithTag("JukeboxRecordPlayerArm");
		if(!recordPlayerArm)
		{
			Debug.LogError("JukeboxCarousel:: Cannot find Record Player Arm!");
		}
		recordPlayerArmRotationPerStep = Quaternion.Euler(0, 0, recordPlayerArmRotationStepSize);
		
		recordPlayerArmBase = GameObject.FindGameObjectWithTag("JukeboxRecordPlayerArmBase");
		if(!recordPlayerArmBase)
		{
			Debug.LogError("JukeboxCarousel:: Cannot find Record Player Arm Base!");
		}
		recordPlayerArmBaseStartRotation = recordPlayerArmBase.transform.rotation;
		// Fully advanced arm base pose: X is set to 4.8 degrees while Y and Z are kept from the
		// start, and the angle between the two poses is the total sweep during play.
		recordPlayerArmBaseMaxRotation = Quaternion.Euler(4.8f, recordPlayerArmBaseStartRotation.eulerAngles.y, recordPlayerArmBaseStartRotation.eulerAngles.z);

		jukeboxSpeaker = GameObject.FindGameObjectWithTag("JukeboxSpeaker");
		if(!jukeboxSpeaker)
		{
			Debug.LogError("JukeboxCarousel:: Cannot find Jukebox Speaker!");
		}

		GameObject jukeboxRecordPlayerTarget = GameObject.FindGameObjectWithTag("RecordPlayerTarget");
		if(!jukeboxRecordPlayerTarget)
		{
			Debug.LogError("JukeboxCarousel:: Cannot find Record Player Target!");
		}

		currentState = eCarouselState.IDLE;
		previousState = eCarouselState.IDLE;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Turns one 0.5-degree step per frame toward the target, and starts the loop sound once
		// the start sound played by rotateToRecordAtIndex has finished.
		if(currentState == eCarouselState.ROTATING_CAROUSEL)
		{
			if(stepsToTarget > 0)
			{
				transform.rotation = transform.rotation * rotationPerStep;		
				stepsToTarget--;

				if(audio.isPlaying == false)
				{
					audio.clip = carouselRotationLoop;
					audio.loop = true;
					audio.Play ();
				}
			}
			else if(stepsToTarget < 0)
			{
				transform.rotation = transform.rotation * Quaternion.Inverse(rotationPerStep);
				stepsToTarget++;

				if(audio.isPlaying == false)
				{
					audio.clip = carouselRotationLoop;
					audio.loop = true;
					audio.Play ();
				}
			}
			else
			{
				// On arrival, plays the stop sound and asks the record detector which record sits
				// at the pickup spot; if there is none, the carousel just goes idle.
				audio.clip = carouselStopSound;
				audio.loop = false;
				audio.Play ();

				currentRecordIndex = targetRecordIndex;
			
				currentRecord = recordDetector.GetComponent<RecordDetectorScript>().getCurrentRecord();
				if(currentRecord)
				{
					currentState = eCarouselState.MOVING_RECORD_UP;
					recordMoveStepsLeft = recordMovementStepCount;
					recordStartPosition = currentRecord.transform.position;
					// The record arm is parented to the record so it rides along during the lift,
					// and it is detached when lifting ends.
					recordArm.transform.parent = currentRecord.transform;
				}
				else
				{
					currentState = eCarouselState.IDLE;
				}
			}
		}
		else if(currentState == eCarouselState.MOVING_RECORD_UP)
		{
			// Each lift frame tilts the record's parent, raises the record, slides the turner and
			// swings the player arm; MOVING_RECORD_DOWN applies the exact inverses over the same
			// 38 frames.
			if(recordMoveStepsLeft > 0)
			{
				currentRecord.transform.parent.rotation = currentRecord.transform.parent.rotation * moveRecordRotationPerStep;
				recordMoveStepsLeft--;
				currentRecord.transform.position = currentRecord.transform.position + recordPositionPerStep;
				recordTurner.transform.localPosition = recordTurner.transform.localPosition + recordTurnerPositionPerStep;
				recordPlayerArm.transform.rotation = recordPlayerArm.transform.rotation * recordPlayerArmRotationPerStep;
			}
			else
			{
				recordArm.transform.parent = null;

				currentState = eCarouselState.SPIN_UP; 
				recordRotationSpinUpStepCount = 0;
			}
		}
		else if(currentState == eCarouselState.MOVING_RECORD_DOWN)
		{
			if(recordMoveStepsLeft < 0)
			{
				currentRecord.transform.parent.rotation = currentRecord.transform.parent.rotation * Quaternion.Inverse(moveRecordRotationPerStep);
				recordMoveStepsLeft++;
				currentRecord.transform.position = currentRecord.transform.position - recordPositionPerStep;
				recordTurner.transform.localPosition = recordTurner.transform.localPosition - recordTurnerPositionPerStep;
				recordPlayerArm.transform.rotation = recordPlayerArm.transform.rotation * Quaternion.Inverse(recordPlayerArmRotationPerStep);
				recordPlayerArmBase.transform.rotation = recordPlayerArmBase.transform.rotation * recordPlayerArmBaseRotationPerStepMovingDown;
			}
			else
			{
				recordArm.transform.parent = null;
				currentState = eCarouselState.IDLE;
				currentRecord.transform.position = recordStartPosition;

				recordArm.transform.position = recordArmStartPosition;

				recordPlayerArmBase.transform.rotation = recordPlayerArmBaseStartRotation;
			}
		}
		else if(currentState == eCarouselState.SPIN_UP)
		{
			// vinylStart plays only when nothing else is playing on this source, so it can wait
			// for the carousel stop sound to end.
			if(audio.isPlaying == false)
			{
				audio.clip = vinylStart;
				audio.loop = false;
				audio.Play();
			}

			// Speed ramps linearly: frame n turns 4.8 * 0.01 * n degrees, for example 2.4 degrees
			// at n = 50.
			currentRecord.transform.Rotate(new Vector3(recordRotationSpeed * (recordRotationSpinUpRate*recordRotationSpinUpStepCount), 0.0f, 0.0f));
			recordTurner.transform.Rotate(new Vector3(recordRotationSpeed * (recordRotationSpinUpRate*recordRotationSpinUpStepCount), 0.0f, 0.0f));
			recordRotationSpinUpStepCount++;  

			if((recordRotationSpinUpRate*recordRotationSpinUpStepCount) >= 1.0f)
			{
				currentState = eCarouselState.PLAYING_RECORD;

				// The arm base must sweep its whole angle over the song, so this rate is in
				// degrees per second; a 4.8-degree sweep over a 160-second song gives 0.03 degrees
				// per second. It becomes a fixed per-frame step using this frame's deltaTime, so
				// the sweep matches the song length only at a steady frame rate.
				float songLength = jukeboxSpeaker.audio.clip.length;
				float rotationLength = Quaternion.Angle(recordPlayerArmBaseStartRotation, recordPlayerArmBaseMaxRotation);
				float toPlay = rotationLength / songLength;

				recordPlayerArmBaseRotationPerStep = Quaternion.Euler(toPlay * Time.deltaTime, 0.0f, 0.0f);
				jukeboxSpeaker.audio.Play();
			}

		}
		else if(currentState == eCarouselState.SPIN_DOWN)
		{
			// vinylStop is started only when the source is silent.
			if(audio.isPlaying == false)
			{
				audio.clip = vinylStop;
				audio.loop = false;
				audio.Play();
			}

			// Speed decays linearly from 4.8 degrees per frame, dropping by 0.24 each frame.
			currentRecord.transform.Rotate(new Vector3(recordRotationSpeed * recordRotationSpinDownRate, 0.0f, 0.0f));
			recordTurner.transform.Rotate(new Vector3(recordRotationSpeed * recordRotationSpinDownRate, 0.0f, 0.0f));

			recordRotationSpinDownRate -= recordRotationSpinDownStep;

			if(recordRotationSpinDownRate < 0.1f)
			{
				currentState = eCarouselState.MOVING_RECORD_DOWN;
				// Lowering counts up from -38, and the arm base's per-frame return is the total
				// sweep divided by -38, so 38 frames rotate back by the full start-to-max angle;
				// the final snap to the start rotation covers any difference.
				recordMoveStepsLeft = -recordMovementStepCount;
				recordArm.transform.parent = currentRecord.transform;

				float rotationLength = Quaternion.Angle(recordPlayerArmBaseStartRotation, recordPlayerArmBaseMaxRotation);
				recordPlayerArmBaseRotationPerStepMovingDown = Quaternion.Euler(rotationLength / -recordMovementStepCount, 0.0f, 0.0f);
			}
		}
		else if(currentState == eCarouselState.PLAYING_RECORD)
		{
			// Plays at full speed until the speaker's clip ends, then starts the spin-down.
			currentRecord.transform.Rotate(new Vector3(recordRotationSpeed, 0.0f, 0.0f));
			recordTurner.transform.Rotate(new Vector3(recordRotationSpeed, 0.0f, 0.0f));
			recordPlayerArmBase.transform.rotation = recordPlayerArmBase.transform.rotation * recordPlayerArmBaseRotationPerStep;

			if(jukeboxSpeaker.audio.isPlaying == false)
			{
				stopPlayingRecord();
			}
		}
		else if(currentState == eCarouselState.POWERING_ON)
		{
			// Power-on resumes carousel rotation with its loop sound, but it never lifts a record
			// and ends idle.
			if(previousState == eCarouselState.ROTATING_CAROUSEL)
			{
				// Carries on with the stepsToTarget left at power-off and records the arrival
				// index, the same way ROTATING_CAROUSEL does.
				if(stepsToTarget != 0 && audio.isPlaying == false)
				{
					audio.clip = carouselRotationLoop;
					audio.loop = true;
					audio.Play ();
				}
				if(stepsToTarget > 0)
				{
					transform.rotation = transform.rotation * rotationPerStep;		
					stepsToTarget--;
				}
				else if(stepsToTarget < 0)
				{
					transform.rotation = transform.rotation * Quaternion.Inverse(rotationPerStep);
					stepsToTarget++;
				}
				else
				{
					audio.clip = carouselStopSound;
					audio.loop = false;
					audio.Play ();

					currentRecordIndex = targetRecordIndex;
			
					currentState = eCarouselState.IDLE;

					currentRecord = recordDetector.GetComponent<RecordDetectorScript>().getCurrentRecord();
		
					currentState = eCarouselState.IDLE;
				}
			}
			else if(previousState == eCarouselState.MOVING_RECORD_UP)
			{
				// An interrupted lift completes its remaining frames and then reverses straight
				// into MOVING_RECORD_DOWN instead of spinning up. The arm base step for lowering
				// is not recomputed on this path, so the descent uses the last value set in
				// SPIN_DOWN, or identity before any.
				if(recordMoveStepsLeft > 0)
				{
					currentRecord.transform.parent.rotation = currentRecord.transform.parent.rotation * moveRecordRotationPerStep;
					recordMoveStepsLeft--;
					currentRecord.transform.position = currentRecord.transform.position + recordPositionPerStep;
					recordTurner.transform.localPosition = recordTurner.transform.localPosition + recordTurnerPositionPerStep;
					recordPlayerArm.transform.rotation = recordPlayerArm.transform.rotation * recordPlayerArmRotationPerStep;
				}
				else
				{
					recordArm.transform.parent = currentRecord.transform;
					recordMoveStepsLeft = -recordMovementStepCount;
					currentState = eCarouselState.MOVING_RECORD_DOWN;
				}
			}
			else if(previousState == eCarouselState.MOVING_RECORD_DOWN)
			{
				// An interrupted lowering simply finishes, with the same end snaps as
				// MOVING_RECORD_DOWN.
				if(recordMoveStepsLeft < 0)
				{
					currentRecord.transform.parent.rotation = currentRecord.transform.parent.rotation * Quaternion.Inverse(moveRecordRotationPerStep);
					recordMoveStepsLeft++;
					currentRecord.transform.position = currentRecord.transform.position - recordPositionPerStep;
					recordTurner.transform.localPosition = recordTurner.transform.localPosition - recordTurnerPositionPerStep;
					recordPlayerArm.transform.rotation = recordPlayerArm.transform.rotation * Quaternion.Inverse(recordPlayerArmRotationPerStep);
					recordPlayerArmBase.transform.rotation = recordPlayerArmBase.transform.rotation * recordPlayerArmBaseRotationPerStepMovingDown;
				}
				else
				{
					recordArm.transform.parent = null;
					currentState = eCarouselState.IDLE;
					currentRecord.transform.position = recordStartPosition;
					recordArm.transform.position = recordArmStartPosition;
					recordPlayerArmBase.transform.rotation = recordPlayerArmBaseStartRotation;
				}
			}
			else if(previousState == eCarouselState.SPIN_UP)
			{
				// Records that were spinning or playing skip the spin-down and are lowered at
				// once, with the arm reattached to ride down.
				currentState = eCarouselState.MOVING_RECORD_DOWN;
				recordMoveStepsLeft = -recordMovementStepCount;
				recordArm.transform.parent = currentRecord.transform;
			}
			else if(previousState == eCarouselState.SPIN_DOWN)
			{
				currentState = eCarouselState.MOVING_RECORD_DOWN;
				recordMoveStepsLeft = -recordMovementStepCount;
				recordArm.transform.parent = currentRecord.transform;
			}
			else if(previousState == eCarouselState.PLAYING_RECORD)
			{
				currentState = eCarouselState.MOVING_RECORD_DOWN;
				recordMoveStepsLeft = -recordMovementStepCount;
				recordArm.transform.parent = currentRecord.transform;
			}
			else if(previousState == eCarouselState.IDLE)
			{
				currentState = eCarouselState.IDLE;
			}
		}
		else if(currentState == eCarouselState.IDLE)
		{
			//do nothing
		}

	}

	/// <summary>
	/// Accepts a selection only while idle, and returns true when a turn has started.
	/// </summary>
	public bool rotateToRecordAtIndex(int alphaIndex, int numericIndex)
	{
		bool rotationOccurred = false;

		if(currentState == eCarouselState.IDLE)
		{
			// Letter 7, number 8 gives song 78 on record 39; an index beyond the slot count is
			// logged and refused.
			int recordIndex = ((alphaIndex * songsPerLetter) + numericIndex)/2;
			int songIndex = (alphaIndex * songsPerLetter) + numericIndex;

			if(recordIndex >= recordCount)
			{
				Debug.LogError("JukeboxCarousel:: Carousel asked to rotate to "+ recordIndex + ", beyond total recordCount!");
			}
			else if(recordBank[recordIndex]) //check in case of missing records
			{
				rotationOccurred = true;

				targetRecordIndex = recordIndex;
				// Gives 12 steps per slot of index difference with no wrap-around: record 0 to 39
				// is 468 steps, and 39 back to 0 is -468. Selecting the current record gives 0, so
				// the next frame goes straight to the lift.
				stepsToTarget = (int) ((currentRecordIndex - targetRecordIndex) * anglePerRecord / angleStep);

				currentState = eCarouselState.ROTATING_CAROUSEL;

				audio.clip = carouselStartSound;
				audio.Play ();

				// A missing clip for the chosen side is logged, but the turn still goes ahead and
				// the speaker keeps its previous clip.
				if(songClips[songIndex])
				{
					jukeboxSpeaker.audio.clip = songClips[songIndex];
				} 
				else
				{			
					Debug.LogError("Played record " + recordIndex + ", but one side is missing, at songIndex " + songIndex + ", filename '" + songFilenames[songIndex] +"'" );
				}
			}
		}
		return rotationOccurred;
	}

	/// <summary>
	/// Acts only while playing and restarts the decay from rate 1.0; Update also calls this when
	/// the song ends.
	/// </summary>
	public void stopPlayingRecord()
	{
		if(currentState == eCarouselState.PLAYING_RECORD)
		{
			currentState = eCarouselState.SPIN_DOWN;
			recordRotationSpinDownRate = recordRotationSpinDownRateDefault;
		}
	}

	/// <summary>
	/// Saves the interrupted state unless a resume is already under way, so powering off during
	/// POWERING_ON keeps the state that is being resumed; both audio sources stop, and Update then
	/// does nothing.
	/// </summary>
	public void powerOffCarousel()
	{
		if(currentState != eCarouselState.POWERED_OFF)
		{
			if(currentState != eCarouselState.POWERING_ON)
			{
				previousState = currentState;
			}

			jukeboxSpeaker.audio.Stop();
			audio.Stop();
			currentState = eCarouselState.POWERED_OFF;
		}
	}

	/// <summary>
	/// Switches unconditionally; the following frames resume from previousState, which only
	/// powerOffCarousel refreshes.
	/// </summary>
	public void powerOnCarousel()
	{
		currentState = eCarouselState.POWERING_ON;
	}

	/// <summary>
	/// True only in PLAYING_RECORD, not while spinning up or down.
	/// </summary>
	public bool isCarouselPlaying()
	{
		return currentState == eCarouselState.PLAYING_RECORD;
	}

	public bool isCarouselIdle()
	{
		return currentState == eCarouselState.IDLE;
	}
}
