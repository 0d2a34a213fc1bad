/*
 * Each test plays one job of the game end to end through the Driver helpers: it wipes or seeds the
 * save in PlayerPrefs, loads Main, presses buttons by calling the InterfaceManager methods, taps
 * chips and runs frames, then checks panels, counters and saved keys. The order of calls matters:
 * values written straight to PlayerPrefs only reach the game after a Restart, and timed effects
 * only show after enough Engine.Run time. Console output is captured to check sounds and ad
 * requests. Engine.Errors is checked after every test, so a script that throws fails the test even
 * when its asserts pass.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job of DESIGN.md, in its order.</summary>
public class JobTests : Driver
{
	[Fact]
	public void SplashLoadsMainAfterTwoSecondsAndTheMusicSurvives ()
	{
		PlayerPrefs.DeleteAll ();
		Engine.Load ("splash");
		GameObject music = Engine.Objects.Last (o => o.name == "music");
		// Running 1.9 s and then 0.2 s more puts the load of Main between those two points, so a
		// load slightly before or after the 2 s mark fails one of the asserts.
		Engine.Run (1.9f);
		Assert.Null (Engine.Find<AllScripts> ());
		Engine.Run (0.2f);
		Assert.NotNull (Engine.Find<AllScripts> ());
		// The music object found in the splash scene must still be in the engine after Main has
		// loaded.
		Assert.Contains (music, Engine.Objects);
	}

	[Fact]
	public void AFirstStartSavesANewPlayerAndTheNextLoadsIt ()
	{
		// The first start must request the ad banner and write the default player, theme 1 and an
		// ad counter of 5.
		Assert.Contains ("ad banner requested", Output (Start));
		Assert.Equal ("TESTPLAYER", PlayerPrefs.GetString ("PD.playerName"));
		Assert.Equal (1, PlayerPrefs.GetInt ("theme"));
		Assert.Equal (5, PlayerPrefs.GetInt ("internalTurn"));
		ui.Theme2 ();
		ui.ToggleSound ();
		// Theme and sound are changed through the buttons, so the Restart checks that both were
		// saved and are read back, with the sound-off icon showing.
		Restart ();
		Assert.Equal (2, game.PD.theme);
		Assert.Equal (1, game.PD.sound);
		Assert.True (ui.soundOff.activeSelf);
		Assert.True (game.appReady);

		// resetAll is set before the first frame, so the reset runs during startup: the warning
		// shows, theme and sound go back to 1 and 0, and the app does not report itself ready.
		Restart (g => g.resetAll = true);
		Assert.True (game.resetWarn.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("theme"));
		Assert.Equal (0, PlayerPrefs.GetInt ("sound"));
		Assert.False (game.appReady);
	}

	[Fact]
	public void TheBoardFillGivesEachMaterialOfTheThemeToFunKeyChips ()
	{
		Start ();
		// Each face must appear exactly funKey times, every face must come from bMats, and there
		// must be 10 different faces.
		Assert.All (game.CM.chips.GroupBy (Face), g => Assert.Equal (game.CM.funKey, g.Count ()));
		Assert.All (game.CM.chips, c => Assert.Contains (Face (c), game.CM.bMats));
		Assert.Equal (10, game.CM.chips.Select (Face).Distinct ().Count ());

		// ChipManagerAlt is given the same chips, materials, count and scripts as the live
		// manager, so its PreSetUp must meet the same rule of funKey chips per face.
		ChipManagerAlt alt = game.core.AddComponent<ChipManagerAlt> ();
		alt.chips = game.CM.chips;
		alt.bMats = game.CM.bMats;
		alt.funKey = game.CM.funKey;
		alt.AS = game;
		alt.PreSetUp ();
		Assert.All (alt.chips.GroupBy (Face), g => Assert.Equal (alt.funKey, g.Count ()));
	}

	[Fact]
	public void AThemeButtonRefillsTheBoardSavesTheThemeAndTheLocksFollowTheUnlocks ()
	{
		Start ();
		Assert.True (ui.t2Lock.activeSelf && ui.t3Lock.activeSelf && ui.c2Req.activeSelf && ui.c3Req.activeSelf);
		ui.Theme2 ();
		Assert.All (game.CM.chips, c => Assert.Contains (Face (c), game.CM.fMats));
		Assert.All (game.CM.chips.GroupBy (Face), g => Assert.Equal (2, g.Count ()));
		Assert.Equal (2, PlayerPrefs.GetInt ("theme"));
		Assert.True (ui.Theme2On.activeSelf && ui.Theme1Off.activeSelf && !ui.Theme2Off.activeSelf);
		// thUnlocked is written to the save directly, and the Restart is what makes the locks and
		// requirement labels follow it.
		PlayerPrefs.SetInt ("thUnlocked", 2);
		Restart ();
		Assert.False (ui.t2Lock.activeSelf || ui.c2Req.activeSelf);
		Assert.True (ui.t3Lock.activeSelf && ui.c3Req.activeSelf);
		PlayerPrefs.SetInt ("thUnlocked", 3);
		Restart ();
		Assert.False (ui.t3Lock.activeSelf || ui.c3Req.activeSelf);
	}

	[Fact]
	public void Mode0ClearingInTimeCountsTheBandAndTheBestTimeAndAMissTurnsBack ()
	{
		Start ();
		ui.PlayMode0 ();
		Engine.Run (1);
		GameObject[][] pairs = Pairs ();
		Program.Tap (pairs[0][0]);
		// Tapping the same chip a second time must not count, so have stays at 1.
		Program.Tap (pairs[0][0]);
		Assert.Equal (1, sim.have);
		string sounds = Output (() => {
			Program.Tap (pairs[1][0]);
			Engine.Run (0.5f);
		});
		// The mismatched tap plays only one tap sound and then the fail sound, the first chip
		// turns back with goback, and no chips are removed.
		Assert.Equal ("sound: tap\nsound: fail\n", sounds);
		Assert.Equal ("goback", Piece (pairs[0][0]).GetComponent<Animation> ().lastPlayed);
		Assert.Equal (20, sim.chipCount);

		ClearBoard (0.3f);
		Assert.True (sim.cleared);
		// The test expects cleared to be true while the last pair is still on the board after the
		// 0.3 s wait.
		Assert.Equal (2, game.CM.chips.Count (c => Piece (c).activeSelf));
		Engine.Run (1.5f);
		Assert.True (ui.mode0ClearPanel.activeSelf && ui.mode0fin1.activeSelf && ui.mode0NewBestT.activeSelf);
		// This clear lands in band 1, so m0p1 is counted and the run becomes the first best time.
		Assert.Equal (1, PlayerPrefs.GetInt ("m0p1"));
		Assert.Equal (sim.runtime, PlayerPrefs.GetFloat ("m0bestTime"));
		// Ten more seconds without time-fail show that the clock stopped when the board was
		// cleared.
		Engine.Run (10);
		Assert.False (ui.timeFail.activeSelf);

		ui.RestartMode0 ();
		Engine.Run (1);
		Assert.True (sim.boardReady && !sim.cleared && sim.chipCount == 20);
		Assert.All (game.CM.chips, c => Assert.True (Piece (c).activeSelf));
	}

	[Fact]
	public void Mode0TimeUpShowsTimeFailAndCountsALoss ()
	{
		Start ();
		ui.PlayMode0 ();
		Engine.Run (1);
		GameObject[][] pairs = Pairs ();
		Program.Tap (pairs[0][0]);
		Program.Tap (pairs[1][0]);
		// The clock runs from the first tap: no fail after 9 s, a fail by 10.2 s, and the loss is
		// counted in m0p0.
		Engine.Run (9);
		Assert.False (ui.timeFail.activeSelf);
		Engine.Run (1.2f);
		Assert.True (ui.timeFail.activeSelf && ui.mode0HardReset.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("m0p0"));

		ui.HardRestartMode0 ();
		// Three seconds are run after the hard restart, and the board must then be ready with
		// every chip back.
		Engine.Run (3);
		Assert.True (sim.boardReady && !sim.cleared && !ui.timeFail.activeSelf);
		Assert.All (game.CM.chips, c => Assert.True (Piece (c).activeSelf));
	}

	[Fact]
	public void Mode1ClearingWithCreditsLeftWinsThePrize ()
	{
		Start ();
		ui.PlayMode1 ();
		Engine.Run (1);
		// With nothing won yet, theme 1 shows prize c1p1 from the column 1 atlas.
		Assert.Equal ("c1p1", ui.pSprite.spriteName);
		Assert.Same (game.COLM.C1Atlas, ui.pSprite.atlas);
		GameObject[][] pairs = Pairs ();
		// One miss is made on purpose before the clear, and the test then expects 10 turns and a
		// prizeCount of 14, against 24 on a fresh board.
		Program.Tap (pairs[0][0]);
		Program.Tap (pairs[1][0]);
		Engine.Run (1);
		ClearBoard (1);
		Engine.Run (2);
		Assert.Equal (10, game.PD.currentTurns);
		Assert.Equal (14, sim.prizeCount);
		Assert.Equal (1, game.COLM.Column1Prize1Won);
		// The win is stored in three places: the column flag, the c1p1 key and the c1prizeNumb
		// counter, and the prize object in column 1 is shown.
		Assert.Equal (1, PlayerPrefs.GetInt ("c1p1"));
		Assert.Equal (1, PlayerPrefs.GetInt ("c1prizeNumb"));
		Assert.True (game.COLM.Column1Objects[1].activeSelf && ui.mode1ClearPanel.activeSelf);
		Assert.Equal (10, PlayerPrefs.GetInt ("bestTurns"));
		Assert.Equal (1, PlayerPrefs.GetInt ("totalWon"));

		ui.RestartMode1 ();
		Engine.Run (1);
		Assert.True (sim.boardReady && sim.chipCount == 20 && sim.prizeCount == 24 && game.PD.currentTurns == 0);
		// After one win the next prize shown is c1p2.
		Assert.Equal ("c1p2", ui.pSprite.spriteName);
	}

	[Fact]
	public void TheFourthPrizeOfATheme1UnlocksTheme2 ()
	{
		Start ();
		// Seeding c1prizeNumb at 3 and restarting makes this clear win the fourth prize, which
		// must unlock theme 2 and show the new-collection popup.
		PlayerPrefs.SetInt ("c1prizeNumb", 3);
		Restart ();
		ui.PlayMode1 ();
		Engine.Run (1);
		ClearBoard (1);
		Engine.Run (2);
		Assert.Equal (2, PlayerPrefs.GetInt ("thUnlocked"));
		Assert.True (game.COLM.t2Unlocked && ui.newColPop.activeSelf && !ui.c2Req.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("c1p4"));
	}

	[Fact]
	public void LeavingAGameBringsBackTheTitleWithANewBoardAndQuitReloadsMain ()
	{
		Start ();
		ui.PlayMode0 ();
		Engine.Run (1);
		ClearBoard (0.3f);
		Engine.Run (2);
		ui.StartExitGame ();
		// One frame between the two exit calls lets the first step take effect before the second.
		Engine.Frame ();
		ui.BeginExitToFront ();
		Engine.Run (1);
		Assert.True (ui.title.activeSelf && !ui.mode0ClearPanel.activeSelf && !sim.boardReady);
		// Going back to the title must deal a fresh, full board of 20 chips, still in pairs.
		Assert.Equal (20, sim.chipCount);
		Assert.All (game.CM.chips, c => Assert.True (Piece (c).activeSelf));
		Assert.All (game.CM.chips.GroupBy (Face), g => Assert.Equal (2, g.Count ()));

		AllScripts before = game;
		ui.Quit ();
		// Quit takes one frame to reload Main: a new AllScripts is found and the old one's object
		// is gone.
		Engine.Frame ();
		Assert.NotSame (before, Engine.Find<AllScripts> ());
		Assert.DoesNotContain (before.gameObject, Engine.Objects);
	}

	/// <summary>
	/// Each Show call must open its panel and hide what it covers, and the Hide calls in reverse
	/// order must bring back the menu button and the grids.
	/// </summary>
	[Fact]
	public void MenusAndPanelsShowAndHide ()
	{
		Start ();
		ui.ShowMenu ();
		Assert.True (ui.menuPanel.activeSelf && !ui.menuButton.activeSelf && !ui.menuQuit.activeSelf);
		ui.ShowSettingsPanel ();
		ui.ShowResetConfirm ();
		Assert.True (ui.resetConfirmPanel.activeSelf && !ui.settingsPanel.activeSelf && !ui.menuPanel.activeSelf);
		ui.HideResetConfirm ();
		ui.HideSettingsPanel ();
		ui.ShowHow ();
		Assert.True (ui.howPanel.activeSelf && !ui.menuPanel.activeSelf);
		ui.HideHow ();
		ui.HideMenu ();
		Assert.True (!ui.menuPanel.activeSelf && ui.menuButton.activeSelf && ui.grids.activeSelf);
		ui.ShowIAP ();
		Assert.True (ui.IAPPanel.activeSelf && !ui.menuButton.activeSelf);
		ui.HideIAP ();
		ui.ShowThanks ();
		ui.HideThanks ();
		ui.ShowCollection ();
		Assert.True (ui.col1Panel.activeSelf);
		ui.HideCollection ();
		Assert.True (!ui.IAPPanel.activeSelf && !ui.thanksPanel.activeSelf && !ui.col1Panel.activeSelf && ui.menuButton.activeSelf);
	}

	[Fact]
	public void ToggleSoundMutesAndUnmutesAndIsSaved ()
	{
		Start ();
		ui.ToggleSound ();
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal (1, PlayerPrefs.GetInt ("sound"));
		Assert.True (ui.soundOff.activeSelf && ui.MsoundOff.activeSelf && !ui.soundOn.activeSelf);
		// While muted, MatchSound must print nothing; after unmuting it prints its sound line.
		Assert.Equal ("", Output (game.LS.MatchSound));
		ui.ToggleSound ();
		Assert.Equal (0, PlayerPrefs.GetInt ("sound"));
		Assert.Equal ("sound: match\n", Output (game.LS.MatchSound));
	}

	[Fact]
	public void WonPrizesAreShownAgainAfterARestart ()
	{
		Start ();
		game.COLM.Column3Prize7Won = 1;
		// SaveColData is needed before the Restart, or the won flag would not be saved; afterwards
		// only slot 7 of column 3 is shown, not its neighbour 6.
		game.COLM.SaveColData ();
		Restart ();
		Assert.True (game.COLM.Column3Objects[7].activeSelf);
		Assert.False (game.COLM.Column3Objects[6].activeSelf);
	}

	[Fact]
	public void ResetGameDataWipesTheSaveAndANewPlayerStartsInTheReloadedMain ()
	{
		Start ();
		ui.Theme3 ();
		PlayerPrefs.SetInt ("c1p1", 1);
		AllScripts before = game;
		game.ResetGameData ();
		Engine.Run (1);
		// ResetGameData reloads Main, so the game field still points at the old scripts and is
		// fetched again.
		game = Engine.Find<AllScripts> ();
		Assert.NotSame (before, game);
		Assert.DoesNotContain (before.gameObject, Engine.Objects);
		Assert.Equal (0, PlayerPrefs.GetInt ("c1p1"));
		Assert.Equal (1, PlayerPrefs.GetInt ("theme"));
		Assert.True (game.PD.playerName == "TESTPLAYER" && game.PD.theme == 1 && game.appReady);
	}

	[Fact]
	public void EveryGameCountsTheAdTurnDownUnlessAdsWereRemoved ()
	{
		Start ();
		// This loop counter named game hides the field only inside the for; ui still reads the
		// field. Five games count internalTurn down from 5 to 0, and the sixth sets it back to 5
		// and saves it.
		for (int game = 0; game < 5; game++)
			ui.PlayMode0 ();
		Assert.Equal (0, sim.internalTurn);
		ui.PlayMode1 ();
		Assert.Equal (5, sim.internalTurn);
		Assert.Equal (5, PlayerPrefs.GetInt ("internalTurn"));

		// With IAPremoveAds saved, a restart requests no banner, and a game leaves the counter
		// alone and hides the ad counter and buy button.
		PlayerPrefs.SetInt ("IAPremoveAds", 1);
		Assert.DoesNotContain ("banner", Output (() => Restart ()));
		ui.PlayMode0 ();
		Assert.Equal (5, sim.internalTurn);
		Assert.False (ui.adCounter.activeSelf || game.IAP.buyBut.activeSelf);
	}

	[Fact]
	public void AGoodPurchaseRemovesTheAdsAndIsSaved ()
	{
		Start ();
		game.IAP.StartListenForPurchase ();
		Engine.Run (0.5f);
		Assert.Equal (0, PlayerPrefs.GetInt ("IAPremoveAds"));
		Assert.True (game.IAP.buyBut.activeSelf && ui.adCounter.activeSelf);
		// Only after GoodPurchase is set and one frame runs is the purchase saved, the ad controls
		// hidden and listening stopped.
		game.IAP.PurchaseHandler.GoodPurchase = true;
		Engine.Frame ();
		Assert.Equal (1, PlayerPrefs.GetInt ("IAPremoveAds"));
		Assert.False (game.IAP.buyBut.activeSelf || ui.adCounter.activeSelf || game.IAP.listenForPurchase);
	}

	[Fact]
	public void SwipesTiltAndAPinchZoomsTheRigWithinItsLimits ()
	{
		Start ();
		// A drag upward from y 20 to 400 tilts the pivot: partway after 0.2 s, and settled at 10
		// degrees a second later.
		Program.Click (320, 20, 320, 400);
		Engine.Run (0.2f);
		Assert.InRange (ui.pivot.localEulerAngles.x, 10.5f, 29);
		Engine.Run (1);
		Assert.Equal (10, ui.pivot.localEulerAngles.x, 3);

		// The first pinch moves the fingers apart (deltas of -100 and +100 a frame) and the zoom
		// must stop at its limit of -5; the second pinch, with the sign flipped, must stop it at
		// -20.
		Pinch (300, 340, 200, 440, 100);
		Assert.Equal (-5, ui.camZoom.localPosition.z);
		Pinch (300, 340, 250, 350, -90);
		Assert.Equal (-20, ui.camZoom.localPosition.z);
		// CamInfo copies the current zoom and tilt into the game's fields.
		game.CamInfo ();
		Assert.Equal (-20, game.camZoom);
		Assert.Equal (10, game.camPivot, 3);
	}

	/// <summary>Two fingers touch at x0 and x1, move to x2 and x3 (each frame by step) for 2 s, and lift.</summary>
	static void Pinch (float x0, float x1, float x2, float x3, float step)
	{
		// Fingers start with zero delta, then report their step each frame while Moved, and end
		// still, so only the Moved frames carry movement.
		Input.touches = new[] { Finger (TouchPhase.Began, x0, 0), Finger (TouchPhase.Began, x1, 0) };
		Engine.Frame ();
		Input.touches = new[] { Finger (TouchPhase.Moved, x2, -step), Finger (TouchPhase.Moved, x3, step) };
		Engine.Run (2);
		Input.touches = new[] { Finger (TouchPhase.Ended, x2, 0), Finger (TouchPhase.Ended, x3, 0) };
		Engine.Frame ();
		Input.touches = new Touch[0];
	}

	static Touch Finger (TouchPhase phase, float x, float dx)
	{
		// Both fingers stay at y 480 and move only along x.
		return new Touch { phase = phase, position = new Vector2 (x, 480), deltaPosition = new Vector2 (dx, 0) };
	}

	[Fact]
	public void EachDeviceOrientationSetsOrientAndModeAndFaceUpKeepsThem ()
	{
		Start ();
		// The order matters: FaceUp comes last and must keep the values of LandscapeLeft before
		// it.
		foreach ((DeviceOrientation turn, int orient, int mode) in new[] { (DeviceOrientation.Portrait, 1, 1), (DeviceOrientation.LandscapeRight, 2, 0), (DeviceOrientation.PortraitUpsideDown, 3, 1), (DeviceOrientation.LandscapeLeft, 4, 0), (DeviceOrientation.FaceUp, 4, 0) }) {
			Input.deviceOrientation = turn;
			Engine.Frame ();
			Assert.Equal ((orient, mode), (game.orient, game.oMode));
		}
	}

	[Fact]
	public void KeyOWritesAScreenshotForTheListedHeights ()
	{
		Start ();
		// Old shots are deleted first so the file checks test only this run.
		foreach (string shot in new[] { "Screen_X1.png", "GameScreen_X1.png", "Screen_X2.png" })
			File.Delete (shot);
		Engine.Key (KeyCode.O);
		Engine.Frame ();
		byte[] png = File.ReadAllBytes ("Screen_X1.png");
		Assert.Equal (new byte[] { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 2, 128, 0, 0, 3, 192, 8, 2 }, png.Take (26));
		MemoryStream pixels = new MemoryStream ();
		// Inflates the zlib data between the fixed offsets so the pixel rows can be counted.
		new ZLibStream (new MemoryStream (png, 41, png.Length - 41 - 16), CompressionMode.Decompress).CopyTo (pixels);
		// 960 rows of one filter byte plus three bytes per pixel for 640 pixels: 1921 × 960 =
		// 1,844,160 bytes.
		Assert.Equal ((640 * 3 + 1) * 960, pixels.Length);

		ui.PlayMode0 ();
		Engine.Run (1);
		Engine.Key (KeyCode.O);
		Engine.Frame ();
		Assert.True (File.Exists ("GameScreen_X1.png"));
		Screen.height = 1000;
		Engine.Key (KeyCode.O);
		Engine.Frame ();
		// At a height of 1000, pressing O writes no new screenshot, so only the two earlier files
		// remain.
		Assert.Empty (Directory.GetFiles (".", "*Screen_X*").Except (new[] { "./Screen_X1.png", "./GameScreen_X1.png" }));
	}

	[Fact]
	public void TheBackgroundMovesTowardTheTilt ()
	{
		Start ();
		Transform background = Engine.Find ("background").transform;
		Input.acceleration = new Vector3 (0.5f, -0.25f);
		Engine.Run (0.3f);
		Assert.InRange (background.position.x, 0.2f, 0.9f);
		Engine.Run (3);
		// With an acceleration of (0.5, -0.25), the background settles at twice each value, (1,
		// -0.5), and is still partway there after 0.3 s.
		Assert.Equal (1, background.position.x, 2);
		Assert.Equal (-0.5, background.position.y, 2);
	}

	[Fact]
	public void EachMatchEffectIsGoneAfterKillTime ()
	{
		Start ();
		ui.PlayMode0 ();
		Engine.Run (1);
		GameObject[] pair = Pairs ()[0];
		Program.Tap (pair[0]);
		Program.Tap (pair[1]);
		Engine.Run (0.5f);
		// One match makes two effect clones, both are gone a second later, and the template held
		// by sim is kept.
		Assert.Equal (2, Engine.Objects.Count (o => o.name == "matchFX(Clone)"));
		Engine.Run (1);
		Assert.Equal (0, Engine.Objects.Count (o => o.name == "matchFX(Clone)"));
		Assert.Contains (sim.matchFX, Engine.Objects);
	}
}
