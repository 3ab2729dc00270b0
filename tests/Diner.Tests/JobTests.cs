/*
 * Drives the diner and tutorial levels frame by frame through the Play helpers, then checks what
 * the engine records: GUI.drawn strings such as "label: ..." or "texture: name aAlpha", sounds in
 * Engine.Sounds in the order they start, transforms and component flags. Each test begins with
 * Play.MainMenu or Play.Level, which reset the shared static world, so no state carries from one
 * test to the next. Turns are checked in degrees, as mouse axis units times the stored
 * sensitivity. ClipFamily lets a clip name match whatever number was picked at random at its end.
 */
using UnityEngine;
using Xunit;

/// <summary>One test for each job that the game offers, played from the start's levels.</summary>
public class JobTests
{
	[Fact]
	public void MainMenuStoresTheSliderSensitivityForTheLookAndSpinsTheRecord()
	{
		Play.MainMenu();
		// The record's rotation is read before any frame runs, so one later comparison shows that
		// it spins while the menu is up.
		Quaternion recordTurn = GameObject.Find("MenuRecord").transform.rotation;
		// A click at this screen point lands on the sensitivity slider; afterwards both the drawn
		// label and the stored value read 7.
		Input.Click(970, 550);
		Play.Frames(2);
		Assert.True(Play.Shows("label: Mouse Sensitivity [7]"));
		Assert.Equal(7.0f, GameOptionsManagerScript.instance.getMouseSensitivity(), 3);
		Assert.True(GameObject.Find("MenuRecord").transform.rotation != recordTurn);

		Play.Click("START GAME");
		Assert.Equal("diner", Application.loadedLevelName);
		Play.Frames(Play.FadeFrames);
		// With sensitivity 7, two units of mouse X turn the player 2 × 7 = 14 degrees, so the
		// menu's setting reaches the level's look code. The fade frames must pass first, because
		// look is locked during the fade.
		Play.Mouse(2, 0);
		Assert.Equal(14.0f, Play.Player.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void MainMenuTutorialAndQuitButtons()
	{
		Play.MainMenu();
		Play.Click("TUTORIAL");
		Assert.Equal("tutorialLevel", Application.loadedLevelName);
		// MainMenu resets the world again, so the quit button is tested from a fresh menu.
		Play.MainMenu();
		Play.Click("QUIT TO DESKTOP");
		// Quitting is only recorded as a request on Engine, so the test process keeps running.
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void DinerFadesInWithControlsLockedAndPlaysItsStartSound()
	{
		Play.MainMenu();
		Play.Click("START GAME");
		// The start sound is heard on the click itself, before any fade frame.
		Assert.Contains("dinerLevelStartSound", Engine.Sounds);
		Assert.True(Play.Shows("texture: fadeTexture a1"));
		// During the fade, mouse and walk input are both ignored: the player stays at the origin
		// with a yaw of 0.
		Play.Mouse(2, 0);
		Input.SetAxis("Vertical", 1);
		Play.Frames(1);
		Assert.Equal(Vector3.zero, Play.Player.transform.position);
		Assert.Equal(0.0f, Play.Player.transform.eulerAngles.y, 2);

		Play.Frames(Play.FadeFrames);
		Assert.DoesNotContain(GUI.drawn, item => item.StartsWith("texture: fadeTexture"));
		// After the fade, the default sensitivity gives 2 × 15 = 30 degrees for two units of mouse
		// X.
		Play.Mouse(2, 0);
		Assert.Equal(30.0f, Play.Player.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void LookWalkAndZoom()
	{
		Play.Level("START GAME");
		Transform camera = Camera.main.transform;
		// One unit of X yaws the player 15 degrees, and two units of Y pitch the camera to 330,
		// that is −30 degrees.
		Play.Mouse(1, 2);
		Assert.Equal(15.0f, Play.Player.transform.eulerAngles.y, 2);
		Assert.Equal(330.0f, camera.localEulerAngles.x, 2);
		// Ten more units would add another 150 degrees, but the pitch stops at 295 (−65), so the
		// look is held within a range.
		Play.Mouse(0, 10);
		Assert.Equal(295.0f, camera.localEulerAngles.x, 2);

		Vector3 start = Play.Player.transform.position;
		Input.SetAxis("Vertical", 1);
		Play.Frames(1);
		// One frame of full Vertical input moves the player more than 0.05 along its own forward
		// axis, whatever its yaw.
		Assert.True(Vector3.Dot(Play.Player.transform.position - start, Play.Player.transform.forward) > 0.05f);

		// Holding the right button for 30 frames narrows the field of view below 31 degrees; 30
		// frames without it widen the view back past 69.
		for (int i = 0; i < 30; i++)
		{
			Input.HoldMouseButton(1);
			Play.Frames(1);
		}
		Assert.True(Camera.main.fieldOfView < 31.0f);
		Play.Frames(30);
		Assert.True(Camera.main.fieldOfView > 69.0f);
	}

	[Fact]
	public void AimingShowsTheCaptionHighlightsAndActivatesTheReticle()
	{
		Play.Level("START GAME");
		// The cubemap is loaded before aiming, so it can be compared by reference with the one the
		// highlight assigns.
		Object cube = Resources.Load("TestCubemap");
		GameObject menu = Play.Aim("DinerMenu");
		Play.Frames(1);
		// Aiming alone, without E, draws the pickup caption and the active reticle at alpha 0.7,
		// and puts the cubemap on the menu's material.
		Assert.True(Play.Shows("label: Pickup: A menu"));
		Assert.True(Play.Shows("texture: activeReticleTexture a0.7"));
		Assert.Same(cube, menu.renderer.material.GetTexture("_Cube"));

		// Dividing 3 by the default sensitivity of 15 turns the player exactly 3 degrees, which
		// takes the crosshair off the menu; the caption, reticle and cubemap then all revert.
		Play.Mouse(3.0f / 15.0f, 0);
		Play.Frames(1);
		Assert.DoesNotContain(GUI.drawn, item => item.StartsWith("label: Pickup"));
		Assert.True(Play.Shows("texture: unactiveReticleTexture a0.5"));
		Assert.Null(menu.renderer.material.GetTexture("_Cube"));
	}

	[Fact]
	public void PickingUpBringsTheItemBeforeTheCameraAndPuttingDownRestoresItsPose()
	{
		Play.Level("START GAME");
		GameObject mug = Play.Aim("EmptyMug");
		Vector3 position = mug.transform.position;
		Quaternion rotation = mug.transform.rotation;
		// SoundsOf returns only the clips started during the press, and ClipFamily lets any
		// numbered variant of pickupSound match.
		var sounds = Play.SoundsOf(() => Play.Press(KeyCode.E));
		Assert.Equal(new[] { "pickupSound1" }, sounds.ToArray(), new ClipFamily());
		// While held, the item sits at the PickupViewingLocation at 0.8 scale, and the lens tint
		// and lens light are on.
		Assert.Equal(GameObject.FindGameObjectWithTag("PickupViewingLocation").transform.position, mug.transform.position);
		Assert.Equal(new Vector3(0.8f, 0.8f, 0.8f), mug.transform.localScale);
		Assert.True(Play.Shows("label: Press E to put down"));
		Assert.True(GameObject.FindGameObjectWithTag("LensTint").renderer.enabled);
		Assert.True(GameObject.FindGameObjectWithTag("LensLight").light.enabled);

		float yaw = Play.Player.transform.eulerAngles.y;
		Quaternion held = mug.transform.rotation;
		// While an item is held, mouse X turns the item (16 degrees for two units) instead of the
		// player, whose yaw stays put.
		Play.Mouse(2, 0);
		Assert.Equal(yaw, Play.Player.transform.eulerAngles.y, 3);
		Assert.Equal(16.0f, Quaternion.Angle(held, mug.transform.rotation), 2);

		sounds = Play.SoundsOf(() => Play.Press(KeyCode.E));
		Assert.Equal(new[] { "putDownSound1" }, sounds.ToArray(), new ClipFamily());
		// Putting the item down restores its exact saved position, rotation and unit scale, and
		// turns the lens tint off.
		Assert.Equal(position, mug.transform.position);
		Assert.True(rotation == mug.transform.rotation);
		Assert.Equal(Vector3.one, mug.transform.localScale);
		Assert.False(GameObject.FindGameObjectWithTag("LensTint").renderer.enabled);
		Play.Mouse(2, 0);
		// Look control returns: two units of mouse X again give 30 degrees of yaw.
		Assert.Equal(yaw + 30.0f, Play.Player.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void CoinsAreTakenAndCounted()
	{
		Play.Level("START GAME");
		GameObject coin = Play.Aim("Coin");
		var sounds = Play.SoundsOf(() => Play.Press(KeyCode.E));
		Assert.Equal(new[] { "coinPickupSound1" }, sounds.ToArray(), new ClipFamily());
		Play.Frames(1);
		// The coin taken counts as gone only after a frame has run since the press.
		Assert.True(coin == null);
		Assert.True(Play.Shows("texture: coinGUI a1"));
		// With one coin the icon is drawn but no "1" count label; the count label appears once a
		// second coin is taken.
		Assert.False(Play.Shows("label: 1"));
		Play.Use("Coin");
		Play.Frames(1);
		Assert.True(Play.Shows("label: 2"));
	}

	[Fact]
	public void JukeboxPlaysTheChosenRecordAndBringsOutTheCake()
	{
		// Paid loads the diner and pays one coin into the slot, so choices are accepted.
		Jukebox.Paid();
		GameObject armBase = GameObject.FindGameObjectWithTag("JukeboxRecordPlayerArmBase");
		Quaternion armStart = armBase.transform.rotation;
		Play.Use("JukeboxSelectorA");
		// Choosing A then 0 selects a record: the carousel starts, the button sounds and the
		// carousel stops, and the speaker's clip is set before the song begins.
		var sounds = Play.SoundsOf(() => Play.Use("JukeboxSelector0"));
		Assert.Equal(new[] { "carouselStartSound", "buttonPressSound", "carouselStopSound" }, sounds.ToArray());
		Assert.Equal("SinceIDontHaveYou", GameObject.FindGameObjectWithTag("JukeboxSpeaker").audio.clip.name);

		// Until steps frames until the speaker plays; the first sound started on the way is the
		// vinyl start, and the detector is red while the record is out.
		sounds = Play.SoundsOf(() => Jukebox.Until(() => GameObject.FindGameObjectWithTag("JukeboxSpeaker").audio.isPlaying));
		Assert.Equal("vinylStart", sounds[0]);
		Assert.Equal(Color.red, GameObject.FindGameObjectWithTag("RecordDetector").renderer.material.color);
		// Thirty frames into the song, the arm has turned and the cake door and cake animations
		// are running.
		Play.Frames(30);
		Assert.True(Quaternion.Angle(armStart, armBase.transform.rotation) > 0.5f);
		Assert.True(GameObject.FindGameObjectWithTag("CakeDoor").animation.IsPlaying("OpenDoor"));
		Assert.True(GameObject.FindGameObjectWithTag("BirthdayCake").animation.IsPlaying("MoveCake"));

		// After 120 more frames the song has ended: vinyl stop is heard, the arm is back at its
		// start pose, the detector is green and the A light is off.
		sounds = Play.SoundsOf(() => Play.Frames(120));
		Assert.Contains("vinylStop", sounds);
		Assert.True(armStart == armBase.transform.rotation);
		Assert.Equal(Color.green, GameObject.FindGameObjectWithTag("RecordDetector").renderer.material.color);
		Assert.False(GameObject.Find("JukeboxSelectorA").GetComponentInChildren<Light>().enabled);
		Assert.Empty(Play.Errors);
		// Paying again after the song is accepted with the insert sound, so the first coin was
		// spent and the slot is free.
		Assert.Contains("insertCoinSound", Play.SoundsOf(Jukebox.Pay));
	}

	[Fact]
	public void LightSwitchTurnsTheTableLightsOffAndOn()
	{
		Play.Level("START GAME");
		GameObject[] lights = GameObject.FindGameObjectsWithTag("DinerTableLight");
		// Use aims and then presses E, so the lights go off at once; the caption shows within 10
		// frames, and a second E, still aimed at the switch, turns them back on.
		Play.Use("LightSwitch");
		Assert.All(lights, l => Assert.False(l.light.enabled));
		Play.Frames(10);
		Assert.True(Play.Shows("label: It's for the diner lights"));
		Play.Press(KeyCode.E);
		Assert.All(lights, l => Assert.True(l.light.enabled));
	}

	[Fact]
	public void FanSwitchStopsAndRestartsTheFans()
	{
		Play.Level("START GAME");
		Transform fan = GameObject.FindGameObjectWithTag("CeilingFan").transform;
		GameObject fanSwitch = Play.Use("FanSwitch");
		Assert.True(fanSwitch.animation.IsPlaying("ToggleSwitch"));
		// The rotation is read right after the switch, and 5 more frames leave it unchanged, so
		// the fans stop at once.
		Quaternion stopped = fan.rotation;
		Play.Frames(5);
		Assert.True(stopped == fan.rotation);
		Play.Press(KeyCode.E);
		Assert.True(fanSwitch.animation.IsPlaying("ToggleSwitch"));
		Play.Frames(1);
		// One frame after the second press, the fan has turned more than 5 degrees.
		Assert.True(Quaternion.Angle(stopped, fan.rotation) > 5.0f);
	}

	[Fact]
	public void OpenSignLightsUpAndBuzzes()
	{
		Play.Level("START GAME");
		GameObject sign = Play.Use("OpenSignSwitch");
		Assert.True(sign.animation.IsPlaying("ToggleSwitch"));
		Assert.All(sign.GetComponentsInChildren<Light>(), l => Assert.True(l.enabled));
		// Over 70 frames, the only sound started is the buzz, on the sign's own looping source; 70
		// frames after switching off, that source is silent.
		var sounds = Play.SoundsOf(() => Play.Frames(70));
		Assert.Equal(new[] { "signBuzzLoop" }, sounds.ToArray());
		Assert.True(sign.audio.loop);
		Assert.True(Play.Shows("label: It's the switch for the open sign."));
		Play.Press(KeyCode.E);
		Assert.True(sign.animation.IsPlaying("ToggleSwitch"));
		Assert.All(sign.GetComponentsInChildren<Light>(), l => Assert.False(l.enabled));
		Play.Frames(70);
		Assert.False(sign.audio.isPlaying);
	}

	[Fact]
	public void CoffeeMakerPoursUntilEmptyAndItsSwitchTogglesTheLight()
	{
		Play.Level("START GAME");
		Transform level = GameObject.FindGameObjectWithTag("CoffeeMakerCoffeeLevel").transform;
		Vector3 full = level.position;
		GameObject maker = Play.Use("CoffeeMaker");
		// One frame after use, the coffee level has dropped, and the pour clip, the liquid and the
		// steam are all playing.
		Play.Frames(1);
		Assert.True(level.position.y < full.y);
		ParticleSystem liquid = GameObject.Find("CoffeeMakerLiquid").GetComponent<ParticleSystem>();
		ParticleSystem steam = GameObject.Find("CoffeeMakerSteam").GetComponent<ParticleSystem>();
		Assert.True(liquid.isPlaying && steam.isPlaying && maker.audio.isPlaying);
		Assert.Equal("coffeePourSound", maker.audio.clip.name);

		// By 80 frames the pot is empty and the liquid stops; the steam is still playing after 230
		// more frames and has stopped within 15 after that.
		Play.Frames(80);
		Assert.True(Play.Shows("label: There's no coffee left."));
		Assert.False(liquid.isPlaying);
		Play.Frames(230);
		Assert.True(steam.isPlaying);
		Play.Frames(15);
		Assert.False(steam.isPlaying);
		Play.Press(KeyCode.E);
		// Pressing E afterwards runs the pour animation backwards, as its speed is negative.
		Assert.True(maker.animation["PourCoffee"].speed < 0);

		GameObject makerLight = GameObject.FindGameObjectWithTag("CoffeeMakerLight");
		// The switch turns the maker's light off with a single sound, and E again turns it back
		// on.
		var sounds = Play.SoundsOf(() => Play.Use("CoffeeMakerSwitch"));
		Assert.False(makerLight.light.enabled);
		Assert.Equal(new[] { "coffeeMakerSwitchSound" }, sounds.ToArray());
		Play.Press(KeyCode.E);
		Assert.True(makerLight.light.enabled);
	}

	[Fact]
	public void DoorsRattleOpenAndCloseThenChangeTheirCaptions()
	{
		Play.Level("START GAME");
		// The bathroom door only plays its locked sound, and its caption shows within 30 frames.
		var sounds = Play.SoundsOf(() => Play.Use("DinerDoorBathroom"));
		Assert.Equal(new[] { "lockedDoorSound" }, sounds.ToArray());
		Play.Frames(30);
		Assert.True(Play.Shows("label: It's locked."));

		// The kitchen door opens, changes its caption within 110 frames, and closes with its own
		// sound on a second E.
		GameObject kitchen = Play.Use("DinerDoorKitchen");
		Assert.True(kitchen.animation.IsPlaying("OpenDoor"));
		Play.Frames(110);
		Assert.True(Play.Shows("label: The kitchen door. It's blocked by something."));
		sounds = Play.SoundsOf(() => Play.Press(KeyCode.E));
		Assert.Equal(new[] { "kitchenDoorClose" }, sounds.ToArray());

		// The main entrance opens, offers to leave the diner within 210 frames, and closes on a
		// second E.
		sounds = Play.SoundsOf(() => Play.Use("DinerDoorMainEntrance"));
		Assert.Equal(new[] { "doorOpenSound" }, sounds.ToArray());
		Play.Frames(210);
		Assert.True(Play.Shows("label: Leave the diner?"));
		sounds = Play.SoundsOf(() => Play.Press(KeyCode.E));
		Assert.Equal(new[] { "doorCloseSound" }, sounds.ToArray());
	}

	[Fact]
	public void BoothSeatsThePlayerWithLimitedPanAndXStandsThemUp()
	{
		Play.Level("START GAME");
		Vector3 before = Play.Player.transform.position;
		Play.Use("DinerBoothBench");
		// After 200 frames the player sits at the seat's x and z but keeps its own height.
		Play.Frames(200);
		Transform seat = GameObject.FindGameObjectWithTag("DinerBoothSeatTransform").transform;
		Assert.Equal(new Vector3(seat.position.x, before.y, seat.position.z), Play.Player.transform.position);
		Assert.True(Play.Shows("label: Press X to stand up"));
		float seated = Play.Player.transform.eulerAngles.y;
		// Ten turns of 30 degrees would come to 300, yet the yaw stops 90 degrees from the seated
		// heading; a turn back and two more turns end at the same limit.
		for (int i = 0; i < 10; i++)
		{
			Play.Mouse(2, 0);
		}
		Assert.Equal(seated + 90.0f, Play.Player.transform.eulerAngles.y, 2);
		Play.Mouse(-2, 0);
		Play.Mouse(2, 0);
		Play.Mouse(2, 0);
		Assert.Equal(seated + 90.0f, Play.Player.transform.eulerAngles.y, 2);

		// X and 200 frames put the player back at its exact earlier position, remove the prompt,
		// and make walking work again.
		Play.Press(KeyCode.X);
		Play.Frames(200);
		Assert.Equal(before, Play.Player.transform.position);
		Assert.False(Play.Shows("label: Press X to stand up"));
		Play.Mouse(6, 0);
		Input.SetAxis("Vertical", 1);
		Play.Frames(1);
		Assert.NotEqual(before, Play.Player.transform.position);
	}

	[Fact]
	public void StaticPropsShowCaptionsAndReactToUse()
	{
		Play.Level("START GAME");
		// The full mug and the shake glass have captions, but E plays nothing for them. The
		// candle, stool and register each play one sound and change a light or start an animation,
		// and no error is logged.
		Play.Aim("FullMug");
		Assert.True(Play.Shows("label: A coffee mug. It's full of coffee."));
		Assert.Empty(Play.SoundsOf(() => Play.Press(KeyCode.E)));
		Play.Aim("ShakeGlassFull");
		Assert.True(Play.Shows("label: A shake glass. It looks sticky."));
		Assert.Empty(Play.SoundsOf(() => Play.Press(KeyCode.E)));

		Assert.Equal(new[] { "blowOutSound" }, Play.SoundsOf(() => Play.Use("BirthdayCandle")).ToArray());
		Assert.False(GameObject.Find("CandleFlame").light.enabled);
		Assert.Equal(new[] { "spinSound" }, Play.SoundsOf(() => Play.Use("BarStool")).ToArray());
		Assert.True(GameObject.Find("BarStool").animation.IsPlaying("SpinStool"));
		Assert.Equal(new[] { "ringSound" }, Play.SoundsOf(() => Play.Use("CashRegister")).ToArray());
		Assert.True(GameObject.Find("CashRegister").animation.IsPlaying("OpenDrawer"));
		Assert.Empty(Play.Errors);
	}

	[Fact]
	public void PauseStopsTimeAndQuitsOrReturnsToTheMenu()
	{
		Play.Level("START GAME");
		// P pauses the game: deltaTime is 0, the logo shows and mouse look is ignored. Escape
		// brings back the engine's frame time and the look control.
		Play.Press(KeyCode.P);
		Assert.Equal(0.0f, Time.deltaTime);
		Assert.True(Play.Shows("texture: pauseLogo a1"));
		Play.Mouse(2, 0);
		Assert.Equal(0.0f, Play.Player.transform.eulerAngles.y, 2);
		Play.Press(KeyCode.Escape);
		Assert.Equal(Engine.FrameTime, Time.deltaTime);
		Play.Mouse(2, 0);
		Assert.Equal(30.0f, Play.Player.transform.eulerAngles.y, 2);

		Play.Press(KeyCode.P);
		// Q in the pause menu requests a quit. M loads the main menu after a frame and leaves time
		// running again, so the pause does not carry over to the menu.
		Play.Press(KeyCode.Q);
		Assert.True(Engine.QuitRequested);
		Play.Level("START GAME");
		Play.Press(KeyCode.P);
		Play.Press(KeyCode.M);
		Play.Frames(1);
		Assert.Equal("mainMenu", Application.loadedLevelName);
		Assert.Equal(Engine.FrameTime, Time.deltaTime);
	}

	[Fact]
	public void TutorialSwitchOpensTheDoorOnceAndTheEnderFadesToTheMenu()
	{
		Play.Level("TUTORIAL");
		GameObject door = GameObject.FindGameObjectWithTag("TutorialDoorExit");
		// The switch sound comes before the door sound, and a second E plays nothing, so the
		// switch works only once.
		var sounds = Play.SoundsOf(() => Play.Use("TutorialSwitch"));
		Assert.Equal(new[] { "switchSound", "doorSound" }, sounds.ToArray());
		Assert.True(door.animation.IsPlaying("OpenDoor"));
		Assert.Empty(Play.SoundsOf(() => Play.Press(KeyCode.E)));

		Transform music = GameObject.Find("TutorialMusic").transform;
		Assert.Equal(new Vector3(-4.0f, 2.5f, -1.5f), music.position);
		// Twenty frames of walking bring the player to the level's end while the music object
		// moves between two fixed points. The level stays loaded until the fade frames pass, and
		// then the main menu loads.
		for (int i = 0; i < 20; i++)
		{
			Input.SetAxis("Vertical", 1);
			Play.Frames(1);
		}
		Assert.Equal(new Vector3(4.0f, 2.5f, 2.0f), music.position);
		Assert.Equal("tutorialLevel", Application.loadedLevelName);
		Play.Frames(Play.FadeFrames);
		Assert.Equal("mainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void SmokeEmitterPointsUpWhateverItsParentsTurn()
	{
		Play.Level("START GAME");
		Transform smoke = GameObject.Find("SmokeEmitter").transform;
		Assert.Equal(Vector3.up, smoke.forward);
		// After the parent is turned on all three axes and a frame runs, the emitter's forward
		// points straight up again.
		smoke.parent.Rotate(40, 70, 20);
		Play.Frames(1);
		Assert.Equal(Vector3.up, smoke.forward);
	}

	[Fact]
	public void SampleScriptsHighlightAndLog()
	{
		Play.Level("TUTORIAL");
		Assert.Contains("log: Child template Start call.", Debug.messages);
		Renderer[] parts = GameObject.Find("HighlightTest").GetComponentsInChildren<Renderer>();
		// The first renderer's material is kept so the test can show that H swaps every part to
		// Specular and that, a frame later, the same material object is back.
		Material own = parts[0].material;
		Play.Press(KeyCode.H);
		Assert.All(parts, p => Assert.Equal("Specular", p.material.shader.name));
		Play.Frames(1);
		Assert.Same(own, parts[0].material);

		InteractableNoInheritance sample = GameObject.Find("InteractableNoInheritance").GetComponent<InteractableNoInheritance>();
		// highlightObject tints the colour to (1, 1, 0.8) for one frame, and the colour is white
		// again on the next; interact logs from the child class.
		sample.highlightObject();
		Play.Frames(1);
		Assert.Equal(new Color(1.0f, 1.0f, 0.8f, 1.0f), sample.renderer.material.color);
		Play.Frames(1);
		Assert.Equal(Color.white, sample.renderer.material.color);
		sample.interact();
		Assert.Contains("log: Look at me, I am a child object and am interacting.", Debug.messages);
	}
}

/// <summary>Clips that differ only in the number picked at random, such as pickupSound1 and pickupSound2.</summary>
public class ClipFamily : System.Collections.Generic.IEqualityComparer<string>
{
	/// <summary>
	/// Trailing 1s, 2s and 3s are trimmed from both names, so "pickupSound1" equals "pickupSound3".
	/// </summary>
	public bool Equals(string a, string b) { return a.TrimEnd('1', '2', '3') == b.TrimEnd('1', '2', '3'); }
	/// <summary>
	/// The hash trims the names the same way, so names that compare equal also hash alike, as an
	/// equality comparer requires.
	/// </summary>
	public int GetHashCode(string s) { return s.TrimEnd('1', '2', '3').GetHashCode(); }
}
