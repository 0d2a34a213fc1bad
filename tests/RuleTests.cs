/*
 * Drives single rules straight through public fields and methods, setting runtime, turns, prize
 * counters or swipe input and then reading the formatted strings, bands, badges and saved keys.
 * Most tests need no full game and write the inputs directly, but a few play a board to check what
 * happens when credits or time run out and what leaving a game does.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests : Driver
{
	[Fact]
	public void TimesFormatAsWrappedSecondsTenthsAndHundredths ()
	{
		Start ();
		// 65.437 s formats as "05.43": the whole minute is dropped from the seconds, and the
		// hundredths are cut off, not rounded.
		ui.floatToFormat = 65.437f;
		ui.FormatTimeToString ();
		Assert.Equal ("05.43", ui.formattedTimeString);
		ui.floatToFormatB = 9.5f;
		ui.FormatTimeToStringB ();
		Assert.Equal ("09.50", ui.formattedTimeStringB);
	}

	/// <summary>
	/// Runtimes of 6, 6.5 and 7 give bands 1, 2 and 3, and 8 gives band 0; only the badge for the
	/// band is shown, and band 0 adds to none of m0p1 to m0p3.
	/// </summary>
	[Theory]
	[InlineData (6f, 1)]
	[InlineData (6.5f, 2)]
	[InlineData (7f, 3)]
	[InlineData (8f, 0)]
	public void TheFinishBandFollowsTheRuntime (float runtime, int band)
	{
		Start ();
		sim.runtime = runtime;
		ui.ParseMode0FinType ();
		Assert.Equal (band, ui.finType);
		GameObject[] badges = { ui.mode0fin0, ui.mode0fin1, ui.mode0fin2, ui.mode0fin3 };
		for (int b = 0; b < 4; b++)
			Assert.Equal (b == band, badges[b].activeSelf);
		Assert.Equal (new[] { band == 1 ? 1 : 0, band == 2 ? 1 : 0, band == 3 ? 1 : 0 }, new[] { game.PD.m0p1, game.PD.m0p2, game.PD.m0p3 });
	}

	[Fact]
	public void TheBestTimeOnlyImproves ()
	{
		// A slower time of 5.5 must not replace 5 or show the new-best badge, but 4 does both.
		Start ();
		sim.runtime = 5;
		ui.Mode0Checks ();
		sim.runtime = 5.5f;
		ui.Mode0Checks ();
		Assert.Equal (5, PlayerPrefs.GetFloat ("m0bestTime"));
		Assert.False (ui.mode0NewBestT.activeSelf);
		sim.runtime = 4;
		ui.Mode0Checks ();
		Assert.Equal (4, game.PD.m0bestTime);
		Assert.True (ui.mode0NewBestT.activeSelf);
	}

	/// <summary>
	/// 9 marks that no swipe was seen: a 20-by-20 drag is too short and leaves it, the 70-by-70
	/// diagonal sets 0, and the mostly vertical 30-by-95 drag still counts as up (1).
	/// </summary>
	[Theory]
	[InlineData (0, 100, 1)]
	[InlineData (100, 0, 2)]
	[InlineData (0, -100, 3)]
	[InlineData (-100, 0, 4)]
	[InlineData (30, 95, 1)]
	[InlineData (70, 70, 0)]
	[InlineData (20, 20, 9)]
	public void ADragSetsTheSwipeDirectionPastMinSwipeLengthWithinTheThreshold (float dx, float dy, int direction)
	{
		Start ();
		ui.swipeDir = 9;
		Program.Click (320, 480, 320 + dx, 480 + dy);
		Assert.Equal (direction, ui.swipeDir);
	}

	[Fact]
	public void ThePrizeShownIsTheNextSlotAndStaysAtTheLastOnceAllAreWon ()
	{
		Start ();
		// At c2prizeNumb 20 the shown prize stays at c2p20, and at 0 it is c2p1 from the column 2
		// atlas.
		game.PD.theme = 2;
		game.PD.c2prizeNumb = 20;
		game.COLM.SetUpPrize ();
		Assert.Equal ("c2p20", ui.pSprite.spriteName);
		game.PD.c2prizeNumb = 0;
		game.COLM.SetUpPrize ();
		Assert.Equal ("c2p1", ui.pSprite.spriteName);
		Assert.Same (game.COLM.C2Atlas, ui.pSprite.atlas);
	}

	[Fact]
	public void TheFirstBestTurnsIsKeptAndOnlyFewerTurnsReplaceIt ()
	{
		// The first result of 12 turns always counts as a best; 15 does not replace it, 10 does,
		// and each of the three checks adds to totalWon.
		Start ();
		game.PD.currentTurns = 12;
		ui.Mode1Checks ();
		Assert.True (ui.mode1NewBestT.activeSelf);
		game.PD.currentTurns = 15;
		ui.Mode1Checks ();
		Assert.Equal (12, game.PD.bestTurns);
		Assert.False (ui.mode1NewBestT.activeSelf);
		game.PD.currentTurns = 10;
		ui.Mode1Checks ();
		Assert.Equal (10, PlayerPrefs.GetInt ("bestTurns"));
		Assert.Equal (3, PlayerPrefs.GetInt ("totalWon"));
	}

	[Fact]
	public void ClearingMode1WithNoCreditsLeftWinsNoPrize ()
	{
		Start ();
		ui.PlayMode1 ();
		Engine.Run (1);
		// Two credits left is too few for a prize: the clear plays timeUp, no collect sound, no
		// prize panel and no win saved.
		sim.prizeCount = 2;
		string sounds = Output (() => ClearBoard (1));
		Assert.Contains ("sound: timeUp", sounds);
		Assert.DoesNotContain ("sound: collect", sounds);
		Assert.False (ui.mode1PrizePanel.activeSelf);
		Assert.Equal (0, game.PD.c1prizeNumb);
		Assert.Equal (0, game.COLM.Column1Prize1Won);
	}

	[Fact]
	public void AHardRestartAfterTimeRunsOutOnASingleTapDealsANewBoard ()
	{
		Start ();
		ui.PlayMode0 ();
		Engine.Run (1);
		Program.Tap (game.CM.chips[0]);
		// A single tap starts the clock, so 11 s runs out the time; the hard restart must then
		// deal 20 faced chips in pairs without any script error.
		Engine.Run (11);
		Assert.True (ui.timeFail.activeSelf);
		ui.HardRestartMode0 ();
		Engine.Run (1);
		Assert.Empty (Engine.Errors);
		Engine.Run (2);
		Assert.Equal (20, game.CM.chips.Count (c => Piece (c).activeSelf && Face (c) != null));
		Assert.All (Pairs (), pair => Assert.Equal (2, pair.Length));
	}

	[Fact]
	public void LeavingAMode0GameStopsItsClock ()
	{
		Start ();
		ui.PlayMode0 ();
		Engine.Run (1);
		Program.Tap (game.CM.chips[0]);
		ui.StartExitGame ();
		Engine.Run (1);
		ui.BeginExitToFront ();
		Engine.Run (1);
		ui.PlayMode0 ();
		// After leaving, a new game must not fail or count a loss on its own, since its clock is
		// at 0 until the first tap starts it.
		Engine.Run (11);
		Assert.False (ui.timeFail.activeSelf);
		Assert.Equal (0, game.PD.m0p0);
		Assert.Equal (0, sim.runtime);
		Program.Tap (game.CM.chips[0]);
		Assert.True (sim.runTimer);
	}
}
