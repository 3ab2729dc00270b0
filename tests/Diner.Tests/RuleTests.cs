/*
 * Tests the jukebox's coin and power rules and the rules for held items, using small jukebox
 * helpers. Paid loads the diner and pays one coin, Pay takes a coin from the room and puts it in
 * the slot, and Until steps frames until a condition holds. Sign, ReturnedCoin and Chute read the
 * lamps, the coin the jukebox gives back and the point where it lands. The tests pay twice, choose
 * empty slots, and cut and restore the power at various moments, checking whether a coin is kept
 * or returned.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The jukebox as a player works it: coins in, choices made, power cut.</summary>
public static class Jukebox
{
	/// <summary>The diner, with a coin taken and paid into the slot.</summary>
	public static void Paid()
	{
		Play.Level("START GAME");
		// Pay aims at an object named "Coin", so it works only while one is left in the room.
		Pay();
	}

	public static void Pay()
	{
		Play.Use("Coin");
		Play.Use("JukeboxCoinSlot");
	}

	public static void Until(Func<bool> done)
	{
		// At most 1000 frames are stepped, and the condition is checked once more afterwards, so a
		// wait that never ends fails the test instead of hanging.
		for (int i = 0; i < 1000 && !done(); i++)
		{
			Engine.Step();
		}
		Assert.True(done());
	}

	public static Light Sign(string tag) { return GameObject.FindGameObjectWithTag(tag).light; }

	/// <summary>
	/// The coin given back is found by this copy name, distinct from the room's "Coin" objects.
	/// </summary>
	public static GameObject ReturnedCoin { get { return GameObject.Find("Coin(Clone)"); } }

	public static Vector3 Chute { get { return GameObject.FindGameObjectWithTag("JukeboxCoinReturnChute").transform.position; } }
}

public class JukeboxRuleTests
{
	[Fact]
	public void WithNoCoinTheSlotTakesNothingAndAChoiceBlinksTheInsertCoinSign()
	{
		Play.Level("START GAME");
		// Without a coin the slot plays nothing. A letter then plays the fail sound and lights the
		// insert-coin sign, which is off again within 31 frames; the letter's own light stays off.
		Assert.Empty(Play.SoundsOf(() => Play.Use("JukeboxCoinSlot")));
		var sounds = Play.SoundsOf(() => Play.Use("JukeboxSelectorA"));
		Assert.Equal(new[] { "buttonFailToPressSound" }, sounds.ToArray());
		Assert.True(Jukebox.Sign("JukeboxInsertCoinSign").enabled);
		Play.Frames(31);
		Assert.False(Jukebox.Sign("JukeboxInsertCoinSign").enabled);
		Assert.False(GameObject.Find("JukeboxSelectorA").GetComponentInChildren<Light>().enabled);
	}

	[Fact]
	public void AnEmptySlotBlinksTheNoRecordSignAndClearsTheChoice()
	{
		Jukebox.Paid();
		Play.Use("JukeboxSelectorB");
		Assert.True(GameObject.Find("JukeboxSelectorB").GetComponentInChildren<Light>().enabled);
		// Choosing B then 0 finds no record: the carousel does not start, the no-record sign
		// lights and the B choice is cleared. The coin is not lost, since choosing A afterwards
		// still starts the carousel.
		var sounds = Play.SoundsOf(() => Play.Use("JukeboxSelector0"));
		Assert.DoesNotContain("carouselStartSound", sounds);
		Assert.True(Jukebox.Sign("JukeboxNoRecordSign").enabled);
		Assert.False(GameObject.Find("JukeboxSelectorB").GetComponentInChildren<Light>().enabled);
		Assert.DoesNotContain("carouselStartSound", Play.SoundsOf(() => Play.Use("JukeboxSelector1")));
		Assert.Contains("carouselStartSound", Play.SoundsOf(() => Play.Use("JukeboxSelectorA")));
	}

	[Fact]
	public void ThePaidCoinComesBackThroughTheChuteAndACoinPaidWhileBusyDropsBack()
	{
		Jukebox.Paid();
		// The return button plays its sound and the coin sound and drops a copy at the chute.
		// Pressing it again returns nothing more, since only one coin was paid.
		Assert.Equal(new[] { "buttonPress", "returnCoinSound" }, Play.SoundsOf(() => Play.Use("JukeboxCoinReturnButton")).ToArray());
		Assert.Equal(Jukebox.Chute, Jukebox.ReturnedCoin.transform.position);
		Assert.Empty(Play.SoundsOf(() => Play.Press(KeyCode.E)).FindAll(s => s == "returnCoinSound"));

		// The copy can be picked up and paid back in. A second coin paid while the slot already
		// holds one makes no insert sound and lands at the chute.
		Play.Use("Coin(Clone)");
		Play.Frames(1);
		Assert.Null(Jukebox.ReturnedCoin);
		Play.Use("JukeboxCoinSlot");
		Assert.Empty(Play.SoundsOf(Jukebox.Pay).FindAll(s => s == "insertCoinSound"));
		Assert.Equal(Jukebox.Chute, Jukebox.ReturnedCoin.transform.position);
	}

	[Fact]
	public void CuttingThePowerMidSongStopsItAndRestoringItPutsTheRecordAway()
	{
		Jukebox.Paid();
		Play.Use("JukeboxSelectorD");
		Play.Use("JukeboxSelector0");
		AudioSource speaker = GameObject.FindGameObjectWithTag("JukeboxSpeaker").audio;
		Jukebox.Until(() => speaker.isPlaying);
		Assert.Equal("Venus", speaker.clip.name);

		// Pulling the plug stops the song, turns every jukebox light off and swaps the side logo
		// to its off material; a choice made then lights no sign.
		Play.Use("JukeboxPlug");
		Assert.False(speaker.isPlaying);
		Assert.All(GameObject.FindGameObjectsWithTag("JukeboxLight"), l => Assert.False(l.light.enabled));
		Assert.Equal("sideLogoNumbersOff", GameObject.FindGameObjectWithTag("JukeboxSideLogoNumbers").renderer.material.name);
		Play.Use("JukeboxSelectorB");
		Assert.False(Jukebox.Sign("JukeboxInsertCoinSign").enabled);

		// Restoring the power lights everything again, and within 60 frames the record is put away
		// with the detector green. The song does not resume and no coin comes back, as the coin
		// paid for the song; a new coin is accepted afterwards.
		Play.Use("JukeboxPlug");
		Assert.All(GameObject.FindGameObjectsWithTag("JukeboxLight"), l => Assert.True(l.light.enabled));
		Assert.Equal("sideLogoNumbersIlluminated", GameObject.FindGameObjectWithTag("JukeboxSideLogoNumbers").renderer.material.name);
		Play.Frames(60);
		Assert.Equal(Color.green, GameObject.FindGameObjectWithTag("RecordDetector").renderer.material.color);
		Assert.Null(Jukebox.ReturnedCoin);
		Assert.False(speaker.isPlaying);
		Jukebox.Pay();
		Assert.Null(Jukebox.ReturnedCoin);
	}

	[Fact]
	public void RestoringThePowerGivesBackACoinPaidBeforeTheCutEvenAfterASecondCutWhilePoweringOn()
	{
		Jukebox.Paid();
		// Cutting the power with a coin paid and nothing chosen, then restoring it, returns the
		// coin within two frames.
		Play.Use("JukeboxPlug");
		var sounds = Play.SoundsOf(() => { Play.Press(KeyCode.E); Play.Frames(2); });
		Assert.Contains("returnCoinSound", sounds);
		Assert.Equal(Jukebox.Chute, Jukebox.ReturnedCoin.transform.position);

		Jukebox.Pay();
		Play.Use("JukeboxPlug");
		// The power is restored, cut again while powering on, then restored once more, and the
		// coin paid before the first cut still comes back.
		Play.Press(KeyCode.E);
		sounds = Play.SoundsOf(() => { Play.Press(KeyCode.E); Play.Press(KeyCode.E); Play.Frames(2); });
		Assert.Contains("returnCoinSound", sounds);
	}

	[Fact]
	public void CuttingThePowerMidTurnSilencesTheCarouselUntilTheTurnResumes()
	{
		Jukebox.Paid();
		Play.Use("JukeboxSelectorD");
		Play.Use("JukeboxSelector0");
		AudioSource carousel = GameObject.FindGameObjectWithTag("JukeboxCarousel").audio;
		// Waiting for the rotation loop puts the cut in the middle of the carousel's turn. The
		// carousel is silent while the power is off, loops again once it is back, and is silent 60
		// frames after its stop sound.
		Jukebox.Until(() => carousel.clip.name == "carouselRotationLoop");
		Play.Use("JukeboxPlug");
		Play.Frames(10);
		Assert.False(carousel.isPlaying);

		Play.Press(KeyCode.E);
		Assert.True(carousel.isPlaying && carousel.loop);
		Jukebox.Until(() => carousel.clip.name == "carouselStopSound");
		Play.Frames(60);
		Assert.False(carousel.isPlaying);
	}

	[Fact]
	public void AnotherColliderBesideTheRecordLeavesItDetectedAndPlayable()
	{
		Jukebox.Paid();
		GameObject detector = GameObject.FindGameObjectWithTag("RecordDetector");
		// A small extra collider is placed at the detector's centre. Two frames later the detector
		// still shows green, and a choice still plays.
		Collider part = new GameObject("RecordArmPart").AddComponent<Collider>();
		part.radius = 0.02f;
		part.transform.position = detector.transform.position;
		Play.Frames(2);
		Assert.Equal(Color.green, detector.renderer.material.color);
		Play.Use("JukeboxSelectorA");
		Play.Use("JukeboxSelector0");
		Jukebox.Until(() => GameObject.FindGameObjectWithTag("JukeboxSpeaker").audio.isPlaying);
	}

	[Fact]
	public void ASelectorButtonHighlightsItsMeshWithItsOwnColourAndLeavesTheLabel()
	{
		Play.Level("START GAME");
		// Aiming at a selector gives the mesh tagged SelectorButton the cubemap while it keeps its
		// own colour and main texture. The 3D label keeps its own black material.
		GameObject button = Play.Aim("JukeboxSelectorA");
		Play.Frames(1);
		Material mesh = GameObject.FindGameObjectWithTag("SelectorButton").renderer.material;
		Material label = GameObject.FindGameObjectWithTag("3DTextLabel").renderer.material;
		Assert.Same(Resources.Load("TestCubemap"), mesh.GetTexture("_Cube"));
		Assert.Equal(new Color(0.9f, 0.85f, 0.7f), mesh.GetColor("_Color"));
		Assert.Equal("buttonTexture", mesh.GetTexture("_MainTex").name);
		Assert.Same(Resources.Load("TestCubemap"), button.renderer.material.GetTexture("_Cube"));
		Assert.Equal(Color.white, button.renderer.material.GetColor("_Color"));
		Assert.Equal("SelectorLabel", label.name);
		Assert.Equal(Color.black, label.color);
	}
}

public class PlayerRuleTests
{
	[Fact]
	public void FixedItemsAreTiltedAndStillAndVerticalOnlyItemsTurnWithMouseY()
	{
		Play.Level("START GAME");
		// The menu is held at 90 degrees to the viewing point (angle plus 180 makes 270), and
		// neither mouse axis turns it.
		GameObject menu = Play.Use("DinerMenu");
		Transform view = GameObject.FindGameObjectWithTag("PickupViewingLocation").transform;
		Assert.Equal(270.0f, Quaternion.Angle(view.rotation, menu.transform.rotation) + 180.0f, 2);
		Quaternion held = menu.transform.rotation;
		Play.Mouse(2, 2);
		Assert.True(held == menu.transform.rotation);
		Play.Press(KeyCode.E);

		// The fork ignores mouse X and turns 16 degrees for two units of mouse Y, with its right
		// axis unchanged, so it turns only about that axis.
		GameObject fork = Play.Use("Fork");
		held = fork.transform.rotation;
		Vector3 right = fork.transform.right;
		Play.Mouse(2, 0);
		Assert.True(held == fork.transform.rotation);
		Play.Mouse(0, 2);
		Assert.Equal(16.0f, Quaternion.Angle(held, fork.transform.rotation), 2);
		Assert.True(right == fork.transform.right);
	}

	[Fact]
	public void ReturningToTheMainMenuKeepsOneOptionsObjectWithTheStoredSensitivity()
	{
		// The slider is set to 7 before the game starts. After pausing and pressing M to return to
		// the menu, exactly one options object exists, and it still holds 7.
		Play.MainMenu();
		Input.Click(970, 550);
		Play.Frames(1);
		Play.Click("START GAME");
		Play.Frames(Play.FadeFrames);
		Play.Press(KeyCode.P);
		Play.Press(KeyCode.M);
		Play.Frames(2);
		Assert.Equal("mainMenu", Application.loadedLevelName);
		Assert.Single(GameObject.FindGameObjectsWithTag("GameOptionsManager"));
		Assert.True(Play.Shows("label: Mouse Sensitivity [7]"));
	}
}
