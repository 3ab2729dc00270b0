/*
 * Builds each level's objects in code when the engine loads it, and the coin and record prefabs
 * once at registration. Every object passes through Make, which names, tags and places it and adds
 * it to a build list. Finish then walks that list, fills any null public clip, texture, material
 * or font field with a placeholder named after the field, and empties the list, so each build has
 * to end with Finish. NextSlot places interactables on a ring around the origin at eye height, and
 * Player resets its counter, so Player must run before a level's first interactable. TurnTowards
 * gives the yaw that aims the player at a target.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's three levels and its two prefabs, built in code as the engine's scene loading would
/// make them: each object with the tags, children, components, animation clips and public fields
/// that the scripts look up. Interactables stand at eye height around the player's starting spot,
/// each in its own direction, within reach.
/// </summary>
public static class Levels
{
	/// <summary>
	/// Also the camera's height on the player, so every slot sits level with the camera's view.
	/// </summary>
	public const float EyeHeight = 1.6f;
	/// <summary>
	/// Horizontal distance from the origin to each slot.
	/// </summary>
	const float Reach = 1.5f;
	/// <summary>
	/// Yaw between neighbouring slots. The diner uses 57 slots, which reach 342 degrees and so stay
	/// short of wrapping onto slot one.
	/// </summary>
	const float SlotDegrees = 6.0f;
	/// <summary>Far enough from the player that the crosshair's ray never meets what stands there.</summary>
	static readonly Vector3 backRoom = new Vector3(20.0f, 0.0f, 0.0f);
	/// <summary>
	/// Every object made since the last Finish, children and prefab parts included; Finish reads
	/// this list and then clears it.
	/// </summary>
	static readonly List<GameObject> built = new List<GameObject>();
	/// <summary>
	/// Slots handed out since Player last reset it; NextSlot increments it before use.
	/// </summary>
	static int slot;

	/// <summary>
	/// Each prefab is built and finished before it is registered, so its asset fields are filled.
	/// RegisterPrefab then takes its objects out of the engine's list, and Finish has already
	/// cleared them from the build list. Levels are only stored here as build actions; Engine.Load
	/// runs one at the next step after LoadLevel.
	/// </summary>
	public static void Register()
	{
		GameObject coin = Coin();
		GameObject record = Record();
		Finish();
		// These keys are the paths that Resources.Load looks up.
		Engine.RegisterPrefab("Coin", coin);
		Engine.RegisterPrefab("Compound45Record", record);
		Engine.RegisterLevel("mainMenu", MainMenu);
		Engine.RegisterLevel("diner", Diner);
		Engine.RegisterLevel("tutorialLevel", Tutorial);
	}

	/// <summary>
	/// No player is built here, so no slots are used.
	/// </summary>
	static void MainMenu()
	{
		// If an options manager survived an earlier load, this new copy destroys itself in Awake
		// and the stored options stay.
		Make("GameOptionsManager", "GameOptionsManager", Vector3.zero).AddComponent<GameOptionsManagerScript>();
		Make("MainMenu", "Untagged", Vector3.zero).AddComponent<MainMenuScript>();
		Make("MenuRecord", "Untagged", new Vector3(-1.0f, 1.0f, 3.0f)).AddComponent<MenuRecordScript>();
		Finish();
	}

	/// <summary>
	/// The order of the Interactable, Pickup and NextSlot calls decides each item's direction.
	/// Inserting or moving one shifts every later item's turn in the host's listing.
	/// </summary>
	static void Diner()
	{
		Player();
		// The flag chooses whether an ExaminationRotation child is added.
		Pickup<DinerMenuScript>("DinerMenu", false);
		Pickup<EmptyMugScript>("EmptyMug", true);
		Pickup<ShelfMugScript>("ShelfMug", true);
		Pickup<ForkScript>("Fork", true);
		Pickup<KnifeScript>("Knife", true);
		Pickup<SpoonScript>("Spoon", true);
		Pickup<KetchupBottleScript>("KetchupBottle", true);
		Pickup<MatchbookScript>("Matchbook", true);
		Pickup<NapkinHolderScript>("NapkinHolder", true);
		Pickup<NapkinLipstickScript>("NapkinLipstick", false);
		Pickup<RestaurantBillScript>("RestaurantBill", false);
		Pickup<SaltShakerScript>("SaltShaker", true);
		Pickup<PepperShakerScript>("PepperShaker", true);
		Pickup<ShakeGlassEmptyScript>("ShakeGlassEmpty", true);
		Interactable<FullMugScript>("FullMug");
		Interactable<ShakeGlassFullScript>("ShakeGlassFull");
		for (int i = 0; i < 3; i++)
		{
			// Coin builds at the origin, so the coin is moved to the next slot afterwards; its
			// Interactable tag puts it in the listing.
			Coin().transform.position = NextSlot();
		}

		// Clip names must match what each script plays; BarStoolScript, for one, plays
		// "SpinStool", added further down.
		Interactable<LightSwitchScript>("LightSwitch").AddComponent<Animation>().AddClip("ToggleSwitch", 0.5f);
		for (int i = 0; i < 3; i++)
		{
			// Placed in the back room, one unit apart along x.
			GameObject tableLight = Make("DinerTableLight", "DinerTableLight", backRoom + new Vector3(i, 3.0f, 5.0f));
			tableLight.AddComponent<Light>();
			tableLight.AddComponent<DinerLightScript>();
		}
		Interactable<FanSwitchScript>("FanSwitch").AddComponent<Animation>().AddClip("ToggleSwitch", 0.5f);
		for (int i = 0; i < 2; i++)
		{
			Make("CeilingFan", "CeilingFan", backRoom + new Vector3(i * 3.0f, 4.0f, 0.0f)).AddComponent<CeilingFanScript>();
		}
		GameObject openSign = Interactable<OpenSignScript>("OpenSignSwitch");
		openSign.AddComponent<Animation>().AddClip("ToggleSwitch", 0.5f);
		for (int i = 0; i < 2; i++)
		{
			// Two lights, each three units ahead of the switch in its local frame and starting
			// off.
			Child(openSign, "OpenSignLight", "Untagged", new Vector3(0.0f, 0.5f, 3.0f)).AddComponent<Light>().enabled = false;
		}

		GameObject coffeeMaker = Interactable<CoffeeMakerScript>("CoffeeMaker");
		coffeeMaker.AddComponent<Animation>().AddClip("PourCoffee", 1.0f);
		// One unit in front of the coffee maker, so they move with it.
		Child(coffeeMaker, "CoffeeMakerLiquid", "Untagged", new Vector3(0.0f, 0.0f, 1.0f)).AddComponent<ParticleSystem>();
		Child(coffeeMaker, "CoffeeMakerSteam", "Untagged", new Vector3(0.0f, 0.2f, 1.0f)).AddComponent<ParticleSystem>();
		// Only a tag and a position; no components.
		Make("CoffeeMakerCoffeeLevel", "CoffeeMakerCoffeeLevel", backRoom + new Vector3(0.0f, 1.0f, -3.0f));
		Interactable<CoffeeMakerSwitchScript>("CoffeeMakerSwitch").AddComponent<Animation>().AddClip("ToggleSwitch", 0.5f);
		Make("CoffeeMakerLight", "CoffeeMakerLight", backRoom + new Vector3(0.0f, 1.5f, -3.0f)).AddComponent<Light>();

		Interactable<DinerDoorBathroomScript>("DinerDoorBathroom").AddComponent<Animation>().AddClip("OpenDoor", 1.0f);
		Interactable<DinerDoorKitchenScript>("DinerDoorKitchen").AddComponent<Animation>().AddClip("OpenDoor", 1.0f);
		Interactable<DinerDoorMainEntranceScript>("DinerDoorMainEntrance").AddComponent<Animation>().AddClip("OpenDoor", 1.0f);

		GameObject bench = Interactable<DinerBoothBenchScript>("DinerBoothBench");
		GameObject seat = Child(bench, "DinerBoothSeatTransform", "DinerBoothSeatTransform", Vector3.zero);
		// Set after parenting, so these world values replace the zero local offset; the seat faces
		// along +x.
		seat.transform.position = new Vector3(2.0f, 0.0f, -2.0f);
		seat.transform.rotation = Quaternion.Euler(0.0f, 90.0f, 0.0f);

		// The flame is a child, and BirthdayCandleScript finds its Light through
		// GetComponentInChildren.
		Child(Interactable<BirthdayCandleScript>("BirthdayCandle"), "CandleFlame", "Untagged", Vector3.zero).AddComponent<Light>();
		Interactable<BarStoolScript>("BarStool").AddComponent<Animation>().AddClip("SpinStool", 1.0f);
		Interactable<CashRegisterScript>("CashRegister").AddComponent<Animation>().AddClip("OpenDrawer", 1.0f);

		GameObject ashtray = Make("Ashtray", "Untagged", backRoom + new Vector3(0.0f, 1.0f, 2.0f));
		// The ashtray's tilt also turns its children, so the emitter's 0.1 offset is not straight
		// up in world terms.
		ashtray.transform.rotation = Quaternion.Euler(30.0f, 45.0f, 10.0f);
		Child(ashtray, "SmokeEmitter", "Untagged", new Vector3(0.0f, 0.1f, 0.0f)).AddComponent<SmokeEmitterScript>();

		// Jukebox continues the diner's slots and runs before Finish, so its objects get filled
		// too.
		Jukebox();
		Finish();
	}

	static void Jukebox()
	{
		// AddComponent returns the script, and .gameObject leads back so that an AudioSource can
		// be added to the same object.
		Make("Jukebox", "Jukebox", backRoom + new Vector3(0.0f, 1.0f, 8.0f)).AddComponent<JukeboxScript>().gameObject.AddComponent<AudioSource>();
		Interactable<JukeboxCoinSlotScript>("JukeboxCoinSlot");
		Interactable<JukeboxCoinReturnButtonScript>("JukeboxCoinReturnButton").AddComponent<Animation>().AddClip("PushButton", 0.3f);
		// Takes a slot but has no collider and is not tagged Interactable. It still moves every
		// later selector one slot round.
		Make("JukeboxCoinReturnChute", "JukeboxCoinReturnChute", NextSlot());
		Interactable<JukeboxPlugScript>("JukeboxPlug").AddComponent<Animation>().AddClip("ToggleSwitch", 0.5f);
		// One selector per character, 22 in all, named like "JukeboxSelectorA".
		foreach (char selection in "ABCDEFGHIJKL0123456789")
		{
			GameObject button = Interactable<JukeboxSelectorButtonScript>("JukeboxSelector" + selection);
			JukeboxSelectorButtonScript script = button.GetComponent<JukeboxSelectorButtonScript>();
			// Engine.Load wakes a level's scripts only after the whole build returns, so this
			// value is set before the script's Awake runs.
			script.selectionValue = selection.ToString();
			GameObject label = Child(button, "Label", "3DTextLabel", new Vector3(0.0f, 0.03f, 0.0f));
			label.AddComponent<TextMesh>();
			label.AddComponent<Renderer>().material = new Material("SelectorLabel") { color = Color.black };
			// The mesh hangs under the animated ButtonParent, so a press moves it.
			GameObject buttonParent = Child(button, "ButtonParent", "SelectorButtonParent", Vector3.zero);
			buttonParent.AddComponent<Animation>().AddClip("PressButton", 0.2f);
			// Set here, so Finish sees a non-null field and keeps this tinted material.
			script.regularMaterial = new Material("regularMaterial") { color = new Color(0.9f, 0.85f, 0.7f), mainTexture = Placeholder("buttonTexture") };
			// The mesh shares the same Material instance as the script's regularMaterial.
			Child(buttonParent, "ButtonMesh", "SelectorButton", Vector3.zero).AddComponent<Renderer>().material = script.regularMaterial;
			Child(button, "ButtonLight", "Untagged", Vector3.zero).AddComponent<Light>().enabled = false;
		}

		foreach (string sign in new string[] { "JukeboxInsertCoinSign", "JukeboxNoRecordSign" })
		{
			// Both signs share one spot and are named and tagged alike.
			GameObject signObject = Make(sign, sign, backRoom + new Vector3(0.0f, 2.0f, 8.0f));
			signObject.AddComponent<Light>().enabled = false;
			signObject.AddComponent<JukeboxIndicatorLightScript>();
		}
		for (int i = 0; i < 2; i++)
		{
			Make("JukeboxLight", "JukeboxLight", backRoom + new Vector3(i, 1.5f, 8.0f)).AddComponent<Light>();
		}
		Make("JukeboxSideLogoNumbers", "JukeboxSideLogoNumbers", backRoom + new Vector3(0.0f, 1.2f, 8.0f)).AddComponent<Renderer>();

		// Records fan out from the carousel's centre, and the chosen one is turned to the carousel's
		// yaw less 90 degrees, half a unit out: there the record detector stands.
		Vector3 carousel = backRoom + new Vector3(0.0f, 1.0f, 10.0f);
		// Its AudioSource sits on the carousel object itself.
		Make("JukeboxCarousel", "JukeboxCarousel", carousel).AddComponent<JukeboxCarouselScript>().gameObject.AddComponent<AudioSource>();
		// This is the spot the record is turned to. Trigger overlap in SendTriggers is centre
		// distance under the summed radii, so with the record's 0.02 collider the two meet only
		// when their centres are closer than 0.04.
		GameObject detector = Make("RecordDetector", "RecordDetector", carousel + new Vector3(-0.5f, 0.0f, 0.0f));
		detector.AddComponent<RecordDetectorScript>();
		detector.AddComponent<Renderer>();
		Collider detectorCollider = detector.AddComponent<Collider>();
		detectorCollider.radius = 0.02f;
		detectorCollider.isTrigger = true;
		// The arm, the turner and the player target sit half a unit out on the same side as the
		// detector, at their own heights.
		Make("JukeboxRecordArm", "JukeboxRecordArm", carousel + new Vector3(-0.5f, 0.1f, 0.0f));
		Make("JukeboxRecordTurner", "JukeboxRecordTurner", carousel + new Vector3(-0.5f, 0.4f, 0.0f));
		Make("JukeboxRecordPlayerArm", "JukeboxRecordPlayerArm", carousel + new Vector3(-0.3f, 0.4f, 0.0f));
		Make("JukeboxRecordPlayerArmBase", "JukeboxRecordPlayerArmBase", carousel + new Vector3(-0.2f, 0.4f, 0.0f));
		Make("JukeboxSpeaker", "JukeboxSpeaker", carousel + new Vector3(0.0f, -0.5f, 0.0f)).AddComponent<AudioSource>();
		Make("RecordPlayerTarget", "RecordPlayerTarget", carousel + new Vector3(-0.5f, 0.4f, 0.0f));
		// The cake and its door stand a tenth of a unit apart in the back room.
		Make("BirthdayCake", "BirthdayCake", backRoom + new Vector3(2.0f, 0.8f, 6.0f)).AddComponent<BirthdayCakeScript>().gameObject.AddComponent<Animation>().AddClip("MoveCake", 2.0f);
		Make("CakeDoor", "CakeDoor", backRoom + new Vector3(2.0f, 0.7f, 6.0f)).AddComponent<CakeDoorScript>().gameObject.AddComponent<Animation>().AddClip("OpenDoor", 1.0f);
	}

	/// <summary>
	/// Player resets the slot counter, so the switch takes slot one at 6 degrees and the pickup
	/// test takes slot two at 12 degrees.
	/// </summary>
	static void Tutorial()
	{
		Player();
		Interactable<TutorialSwitchScript>("TutorialSwitch").AddComponent<Animation>().AddClip("ToggleSwitch", 0.5f);
		// Placed directly, not by slot, and not tagged Interactable, so it is left out of the
		// listing.
		GameObject door = Make("TutorialDoorExit", "TutorialDoorExit", new Vector3(0.0f, 0.0f, 6.0f));
		door.AddComponent<AudioSource>();
		door.AddComponent<Animation>().AddClip("OpenDoor", 2.0f);
		// A short walk ahead, below the crosshair's ray.
		Collider ender = Make("TutorialEnder", "Untagged", new Vector3(0.0f, 0.0f, 1.5f)).AddComponent<Collider>();
		// With the player's 0.3 collider, this trigger fires once the two centres are under 0.7
		// apart. That is 0.8 units of straight walking from the origin, about 12 frames at full
		// forward axis with 4 units per second and 1/60 s frames.
		ender.radius = 0.4f;
		ender.isTrigger = true;
		ender.gameObject.AddComponent<TutorialEnderScript>();
		Make("TutorialMusic", "Untagged", Vector3.zero).AddComponent<TutorialMusicScript>().gameObject.AddComponent<AudioSource>();
		// The two loudspeakers stand on opposite sides of the player, at 2.5 units high.
		Make("TutorialLoudspeaker", "TutorialLoudspeaker", new Vector3(-4.0f, 2.5f, -1.5f));
		Make("TutorialLoudspeaker", "TutorialLoudspeaker", new Vector3(4.0f, 2.5f, 2.0f));
		Pickup<InteractablePickupTest>("PickupTest", true);

		GameObject highlightTest = Make("HighlightTest", "Untagged", backRoom);
		highlightTest.AddComponent<TestHighlightScript>();
		Child(highlightTest, "HighlightTestPart", "Untagged", Vector3.zero).AddComponent<Renderer>();
		// Two parts, the second one unit above the first, each with its own Renderer.
		Child(highlightTest, "HighlightTestPart", "Untagged", Vector3.up).AddComponent<Renderer>();
		// The samples of how an interactable is written.
		Make("InteractableTemplate", "Untagged", backRoom + Vector3.forward).AddComponent<InteractableTemplate>();
		GameObject noInheritance = Make("InteractableNoInheritance", "Untagged", backRoom + Vector3.right);
		// Its interaction text is set directly on the component.
		noInheritance.AddComponent<InteractableNoInheritance>().interactionString = "No inheritance";
		noInheritance.AddComponent<Renderer>();
		Finish();
	}

	/// <summary>The player rig: look, walk, interaction and reticle, with the camera and what hangs on it.</summary>
	static void Player()
	{
		// Starts this level's ring of slots afresh.
		slot = 0;
		GameObject player = Make("Player", "Player", Vector3.zero);
		player.AddComponent<MouseLookScript>();
		player.AddComponent<CharacterMotorScript>();
		// Size of the window that shows an interaction's text.
		player.AddComponent<PlayerInteractionScript>().interactionWindowSize = new Vector2(400.0f, 100.0f);
		player.AddComponent<ReticuleScript>();
		player.AddComponent<AudioSource>();
		// This radius and the tutorial ender's radius together set the distance at which the
		// ender's trigger fires.
		player.AddComponent<Collider>().radius = 0.3f;
		// Camera is at EyeHeight, matching the slot height.
		GameObject camera = Child(player, "Main Camera", "MainCamera", new Vector3(0.0f, EyeHeight, 0.0f));
		camera.AddComponent<Camera>().fieldOfView = 70.0f;
		Child(camera, "PickupViewingLocation", "PickupViewingLocation", new Vector3(0.0f, 0.0f, 0.5f));
		// Offset right and down from the viewing location, in the camera's frame.
		Child(camera, "PickupWalkingLocation", "PickupWalkingLocation", new Vector3(0.3f, -0.3f, 0.5f));
		Child(camera, "LensTint", "LensTint", new Vector3(0.0f, 0.0f, 0.1f)).AddComponent<Renderer>();
		Child(camera, "LensLight", "LensLight", Vector3.zero).AddComponent<Light>();
	}

	/// <summary>
	/// Used for both the coin prefab and the diner's coins. It is built at the origin and is not
	/// given a slot.
	/// </summary>
	static GameObject Coin()
	{
		GameObject coin = Make("Coin", "Interactable", Vector3.zero);
		coin.AddComponent<CoinScript>();
		coin.AddComponent<Collider>().radius = 0.05f;
		coin.AddComponent<AudioSource>();
		return coin;
	}

	static GameObject Record()
	{
		GameObject root = Make("Compound45Record", "Untagged", Vector3.zero);
		// The record itself sits half a unit out from the root, and its 0.02 collider matches the
		// detector's.
		GameObject record = Child(root, "45Record", "45Record", new Vector3(0.0f, 0.0f, 0.5f));
		record.AddComponent<Collider>().radius = 0.02f;
		Child(record, "45LabelASide", "Untagged", Vector3.zero).AddComponent<Renderer>();
		Child(record, "45LabelBSide", "Untagged", Vector3.zero).AddComponent<Renderer>();
		return root;
	}

	static GameObject Pickup<T>(string name, bool turns) where T : InteractableObjectArchetype
	{
		GameObject pickup = Interactable<T>(name);
		if (turns)
		{
			// Added only for pickups flagged to turn.
			Child(pickup, "ExaminationRotation", "ExaminationRotation", Vector3.zero);
		}
		return pickup;
	}

	/// <summary>An interactable in the next direction around the player, at eye height and within reach.</summary>
	static GameObject Interactable<T>(string name) where T : InteractableObjectArchetype
	{
		GameObject thing = Make(name, "Interactable", NextSlot());
		thing.AddComponent<T>();
		// A solid 0.05 collider, not a trigger.
		thing.AddComponent<Collider>().radius = 0.05f;
		thing.AddComponent<AudioSource>();
		thing.AddComponent<Renderer>();
		return thing;
	}

	static Vector3 NextSlot()
	{
		slot++;
		// Rotates the point (0, EyeHeight, Reach) about the up axis. For slot 1 that is 6 degrees,
		// giving x = 1.5·sin 6° ≈ 0.157, y = 1.6 and z = 1.5·cos 6° ≈ 1.492.
		return Quaternion.Euler(0.0f, slot * SlotDegrees, 0.0f) * new Vector3(0.0f, EyeHeight, Reach);
	}

	static GameObject Make(string name, string tag, Vector3 position)
	{
		GameObject thing = new GameObject(name);
		thing.tag = tag;
		thing.transform.position = position;
		// Each object is recorded for Finish, whatever its parent.
		built.Add(thing);
		return thing;
	}

	static GameObject Child(GameObject parent, string name, string tag, Vector3 localPosition)
	{
		GameObject child = Make(name, tag, Vector3.zero);
		child.transform.parent = parent.transform;
		// Set after parenting, so the offset and the identity rotation are relative to the parent.
		child.transform.localPosition = localPosition;
		child.transform.localRotation = Quaternion.identity;
		return child;
	}

	/// <summary>Fills the sound, texture, material and font fields that the engine's editor would fill with blank placeholders named after the field.</summary>
	static void Finish()
	{
		foreach (GameObject thing in built)
		{
			foreach (Component component in thing.GetComponents<Component>())
			{
				foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				{
					// Fields already given a value, such as a selector's regularMaterial, are
					// kept.
					if (field.GetValue(component) != null)
					{
						continue;
					}
					// Clips and materials match exact types only; textures accept any subtype,
					// which a 64 by 64 placeholder fills. A new clip is one second long.
					if (field.FieldType == typeof(AudioClip))
					{
						field.SetValue(component, new AudioClip(field.Name, 1.0f));
					}
					else if (typeof(Texture).IsAssignableFrom(field.FieldType))
					{
						field.SetValue(component, Placeholder(field.Name));
					}
					else if (field.FieldType == typeof(Material))
					{
						field.SetValue(component, new Material(field.Name));
					}
					else if (field.FieldType == typeof(Font))
					{
						field.SetValue(component, new Font(field.Name));
					}
				}
			}
		}
		// Clears the list so the next build starts empty.
		built.Clear();
	}

	static Texture2D Placeholder(string name)
	{
		Texture2D texture = new Texture2D(64, 64);
		texture.name = name;
		return texture;
	}

	/// <summary>Degrees of yaw that turn the player to face the target, from -180 to 180.</summary>
	public static float TurnTowards(GameObject target)
	{
		// Finds the player by tag; only the x and z difference matter.
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		Vector3 to = target.transform.position - player.transform.position;
		// Atan2(x, z) gives 0 along +z and grows toward +x, the same sense as a Euler y angle, and
		// the player's current yaw is then subtracted. A target at slot one with the player at yaw
		// 0 gives 6.
		float yaw = (float)(Math.Atan2(to.x, to.z) * Mathf.Rad2Deg) - player.transform.eulerAngles.y;
		// C#'s % keeps the sign, so adding 540 makes the value positive before it is wrapped. For
		// example, -350 gives -350 + 540 = 190, and 190 - 180 = 10. The result lies from -180 up
		// to, but not including, 180.
		yaw = ((yaw % 360.0f) + 540.0f) % 360.0f - 180.0f;
		return yaw;
	}
}
