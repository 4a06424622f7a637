/*
 * Drives the startup scene through the Play harness, usually with a Server, by clicking screen
 * points and then checking three things: the statics of StartupF, RunV and SoundF, the saved
 * PlayerPrefs, and the text lines of Player.LastFrame. Most tests start the game, close the
 * how-to-play overlay and then click through a page. Persistence tests call lPlay.Restart, load
 * "StartUp" and step one frame, so the startup code reads the saved prefs back into the statics
 * before the asserts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The startup page's settings, how to play, the two modes and quit, clicked as a player does.</summary>
public class StartupTests
{
	/// <summary>Runs from the logo, paced while the race card downloads (unless asked not to), until the page has stayed idle for two seconds; later frames run unpaced.</summary>
	static void StartGame(Play lPlay, bool lPaced = true)
	{
		lPlay.StartGame(lPaced, 60);
		Player.Paced = false;
	}

	/// <summary>
	/// Each click waits 1.2 seconds by default so the page can settle; callers pass a shorter wait
	/// to catch a passing state, such as the loading screen before RaceCard loads.
	/// </summary>
	static void Click(float x, float y, float lWait = 1.2f) { Play.Click(x, y, lWait); }

	/// <summary>
	/// The overlay shows on a first start, as the how-to-play test checks, so tests close it before
	/// they click the page beneath.
	/// </summary>
	static void CloseHowToPlay() { Click(1240, 30); }

	/// <summary>
	/// The trailing space stops a name matching a longer one, so Drawn("loading") does not match a
	/// line such as "texture loading_bar ...".
	/// </summary>
	static bool Drawn(string lName) { return Player.LastFrame.Any(l => l.StartsWith("texture " + lName + " ")); }

	[Fact]
	public void SettingsConfirmAppliesAndSavesThemAndTheNextStartReadsThemBack()
	{
		using (Play lPlay = new Play())
		using (new Server()) {
			StartGame(lPlay);
			CloseHowToPlay();
			Click(1190, 680);
			Assert.Equal(2, StartupF.gStartupScreen);
			Click(290, 360);	// sound off
			Click(520, 400);	// Chinese
			Click(750, 400);	// SD
			Click(990, 360);	// jockey AI
			Click(1050, 500);	// Confirm
			Assert.Equal(1, StartupF.gStartupScreen);
			Assert.True(Drawn("select_mode_CHI"));
			Assert.Equal("ChiSkin", PubF.MainSkin[RunV.gLang].name);
			Assert.Contains("label 賽事：15/3/2026, 星期日, 沙田 (草地及全天候跑道)", Player.LastFrame);
			// A default of -1 separates a missing key from a saved 0, so each value must really
			// have been written.
			Assert.Equal(new[] { 2, 1, 1, 1 }, new[] { "Lang", "StopSound", "HDSD", "RandomJockey" }.Select(k => PlayerPrefs.GetInt(k, -1)));
			// Restart, loading StartUp and one Step read the prefs back, and all four statics come
			// back as the values confirmed above.
			lPlay.Restart();
			Player.LoadScene("StartUp");
			Player.Step();
			Assert.Equal(new[] { 2, 1, 1, 1 }, new[] { RunV.gLang, SoundF.gStopSound, StartupF.gHDSD, StartupF.gRandomJockey });
		}
	}

	[Fact]
	public void SettingsBackDiscardsAndTheNextStartResetsValuesOutOfRange()
	{
		using (Play lPlay = new Play())
		using (new Server()) {
			StartGame(lPlay);
			CloseHowToPlay();
			Click(1190, 680);
			Click(290, 360);
			Click(520, 400);
			Click(930, 500);	// Back
			Assert.Equal(1, StartupF.gStartupScreen);
			// Back left sound on and the language at 1, and it saved nothing, as the StopSound
			// pref still being 0 shows.
			Assert.Equal(0, SoundF.gStopSound);
			Assert.Equal(1, RunV.gLang);
			Assert.Equal(0, PlayerPrefs.GetInt("StopSound", -1));
			Click(1190, 680);
			// Reopening settings starts the pending sound value from the current 0, not from the
			// choice that was discarded.
			Assert.Equal(0, GameObject.Find("Main").GetComponent<StartupF>().lNewStopSound);
			// These write out-of-range values, Lang 3, InputHints 2 and RandomJockey -1, which the
			// next start resets to 1, 0 and 0 both in the statics and in the prefs.
			PlayerPrefs.SetInt("Lang", 3);
			PlayerPrefs.SetInt("InputHints", 2);
			PlayerPrefs.SetInt("RandomJockey", -1);
			lPlay.Restart();
			Player.LoadScene("StartUp");
			Player.Step();
			Assert.Equal(new[] { 1, 0, 0 }, new[] { RunV.gLang, StartupF.gInputHints, StartupF.gRandomJockey });
			Assert.Equal(new[] { 1, 0, 0 }, new[] { "Lang", "InputHints", "RandomJockey" }.Select(k => PlayerPrefs.GetInt(k, -1)));
		}
	}

	[Fact]
	public void InfoPageShowsTheVersionAndTurnsTheLicencePagesWithinTheirBounds()
	{
		using (Play lPlay = new Play())
		using (new Server()) {
			StartGame(lPlay);
			CloseHowToPlay();
			Click(1190, 680);
			Click(230, 500);
			Assert.True(Drawn("info_credit_ENG"));
			Assert.Contains("label 3.00", Player.LastFrame);
			StartupF lStartup = GameObject.Find("Main").GetComponent<StartupF>();
			// Opens the licence pages at page 1, where Previous does nothing.
			Click(290, 280);
			Click(100, 650);	// previous on page 1 stays
			Assert.Equal(1, lStartup.lShowLicencePage);
			// Nine Next clicks from page 1 would reach page 10, but the count stops at 9.
			for (int i = 0; i < 9; i++) Click(1220, 650, 0.7f);
			Assert.Equal(9, lStartup.lShowLicencePage);
			Assert.True(Drawn("lic_LA_ENG9"));
			Click(100, 650);
			Assert.True(Drawn("lic_LA_ENG8"));
			// The first close leaves the licence pages and sets the page to 0 while the info page
			// stays open; the second close shuts the info page and returns to settings, screen 2.
			Click(1230, 70);
			Assert.Equal(0, lStartup.lShowLicencePage);
			Assert.True(lStartup.lShowInfo);
			Click(1230, 70);
			Assert.False(lStartup.lShowInfo);
			Assert.False(Drawn("info_credit_ENG"));
			Assert.Equal(2, StartupF.gStartupScreen);
		}
	}

	[Fact]
	public void HowToPlayShowsOnAFirstStartAndItsButtonStartsItAgain()
	{
		using (Play lPlay = new Play())
		using (new Server()) {
			StartGame(lPlay);
			Assert.True(Drawn("tutorial_part1_ENG"));
			Click(895, 230);	// don't show again
			Assert.Equal(0, PlayerPrefs.GetInt("ShowHowToPlay", -1));
			Assert.True(Drawn("dont_show_click"));
			CloseHowToPlay();
			Assert.Equal(0, StartupF.gShowHowToPlay);
			Assert.False(Drawn("tutorial_part1_ENG"));
			// Setting step 7 lets the assert below show that the button resets the tutorial to
			// step 1.
			StartupF.gHowToPlayStep = 7;
			Click(60, 680);
			Assert.Equal(1, StartupF.gShowHowToPlay);
			Assert.Equal(1, StartupF.gHowToPlayStep);
			Assert.True(Drawn("tutorial_part1_ENG"));
			// Because "don't show again" saved 0, the overlay stays off after a restart.
			lPlay.Restart();
			Player.LoadScene("StartUp");
			Player.Step();
			Assert.Equal(0, StartupF.gShowHowToPlay);
		}
	}

	[Fact]
	public void HowToPlayStepsCarryOnThroughTheRaceCardAndTheRace()
	{
		using (Play lPlay = new Play())
		using (new Server()) {
			StartGame(lPlay);
			// Tutorial mode is chosen with the overlay still open, so the how-to-play steps carry
			// on into the race card.
			Click(600, 450);
			Assert.True(lPlay.RunUntilScene("RaceCard", 3));
			Player.RunFor(1.5f);
			// The steps run 2 on the card, 4 in the race, 6 back on the card, 11 in the second
			// race and 12 after its result.
			Assert.Equal(2, StartupF.gHowToPlayStep);
			Click(1200, 690);	// Next
			Click(1140, 37);	// Run
			Assert.True(lPlay.RunUntilScene("PlayGround_HK_SaiTin", 5));
			Player.Step();
			Assert.Equal(4, StartupF.gHowToPlayStep);
			Assert.True(lPlay.RunUntil(() => GameObject.Find("Main").GetComponent<MainF>().lResultScreen, 200));
			Player.RunFor(1.5f);
			Assert.True(Drawn("tutorial_part3a_ENG"));
			Click(1200, 690);
			Click(1230, 37);	// close the result
			Assert.True(lPlay.RunUntilScene("RaceCard", 5));
			Player.RunFor(1.5f);
			Assert.Equal(6, StartupF.gHowToPlayStep);
			for (int i = 0; i < 4; i++) Click(1200, 690);
			Click(1140, 37);
			Assert.True(lPlay.RunUntilScene("PlayGround_HK_SaiTin", 5));
			Player.Step();
			Assert.Equal(11, StartupF.gHowToPlayStep);
			Assert.True(lPlay.RunUntil(() => GameObject.Find("Main").GetComponent<MainF>().lResultScreen, 200));
			Player.RunFor(1.5f);
			Click(1230, 37);
			Assert.True(lPlay.RunUntilScene("RaceCard", 5));
			Player.RunFor(1.5f);
			Assert.Equal(12, StartupF.gHowToPlayStep);
			Click(1230, 37);	// Back ends the tutorial
			Assert.True(lPlay.RunUntilScene("StartUp", 5));
			Assert.Equal(0, StartupF.gShowHowToPlay);
			// The whole walk through both races must log no exceptions.
			Assert.Empty(Player.Exceptions);
		}
	}

	[Fact]
	public void RacingModeShowsTheLoadingBarThenRace1OfTheRaceCard()
	{
		using (Play lPlay = new Play())
		using (new Server()) {
			StartGame(lPlay);
			CloseHowToPlay();
			// The 0.05 wait catches screen 5 and its loading texture before RaceCard replaces
			// them.
			Click(600, 200, 0.05f);
			Assert.Equal(5, StartupF.gStartupScreen);
			Player.Step();
			Assert.True(Drawn("loading"));
			Assert.True(lPlay.RunUntilScene("RaceCard", 3));
			Player.RunFor(1.5f);
			Assert.Equal(1, RunV.gRacNo);
			Assert.Equal(1, StartupF.gMode);
			Assert.Contains("label Race 1, Class 5, 1200M", Player.LastFrame);
		}
	}

	[Fact]
	public void RacingModeWithoutACardShowsMessage3AndWithAnIncompleteOneMessage4()
	{
		// Without a Server there is no race card, so the game starts unpaced and message 1 has to
		// be closed first.
		using (Play lPlay = new Play()) {
			StartGame(lPlay, false);
			Click(975, 240);	// closes message 1
			CloseHowToPlay();
			Click(600, 200);
			Assert.Equal(4, StartupF.gStartupScreen);
			Assert.Equal(3, GameObject.Find("Main").GetComponent<StartupF>().lMsgNo);
		}
		using (Play lPlay = new Play())
		using (new Server(lChange: d => d["races"][8]["runners"] = new System.Text.Json.Nodes.JsonArray())) {
			StartGame(lPlay);
			CloseHowToPlay();
			Click(600, 200);
			Assert.Equal(4, StartupF.gStartupScreen);
			Assert.Equal(4, GameObject.Find("Main").GetComponent<StartupF>().lMsgNo);
			Assert.Equal("StartUp", Player.LoadedScene);
		}
	}

	[Fact]
	public void TutorialModeOpensTheClassicPracticeRaceAndItsCasesSwitch()
	{
		using (Play lPlay = new Play())
		using (new Server()) {
			StartGame(lPlay);
			CloseHowToPlay();
			Click(600, 450);
			Assert.True(lPlay.RunUntilScene("RaceCard", 3));
			Player.RunFor(1.5f);
			// Tutorial mode uses race 0, mode 2, and case 1 with a starting value of 80.
			Assert.Equal(new[] { 0, 2 }, new[] { RunV.gRacNo, StartupF.gMode });
			Assert.Contains("label Silent Witness", Player.LastFrame);
			Assert.Equal(80, StartupF.gSRunStarting[0, 1]);
			Click(600, 600);	// New
			Assert.Equal(2, StartupF.gSelectCase);
			Assert.Equal(2, StartupF.gSRunRunningMethod[0, 3]);
			Assert.True(Drawn("case2_light2"));
			// Hard changes the condition to 65 and the starting value to 100; Classic then
			// restores 100 and 80.
			Click(1000, 600);	// Hard
			Assert.Equal(65, StartupF.gSRunCondition[0, 1]);
			Assert.Equal(100, StartupF.gSRunStarting[0, 1]);
			Click(200, 600);	// Classic
			Assert.Equal(new[] { 1, 3, 100, 80 }, new[] { StartupF.gSelectCase, StartupF.gSRunRunningMethod[0, 3], StartupF.gSRunCondition[0, 1], StartupF.gSRunStarting[0, 1] });
		}
	}

	[Fact]
	public void AFriendDroppedFromTheSavedListIsNotReadBackOnTheNextStart()
	{
		using (Play lPlay = new Play()) {
			Player.LoadScene("StartUp");
			Player.Step();
			StartupF.gFriendStatus = 3;
			StartupF.gFriendLoginID[1] = "me@example.com";
			StartupF.gFriendLoginID[2] = "friend@example.com";
			StartupF.SaveFriendTips();
			// The second save runs with the second login cleared, so after the restart only one
			// friend is counted while the status of 3 is kept.
			StartupF.gFriendLoginID[2] = string.Empty;
			StartupF.SaveFriendTips();
			lPlay.Restart();
			Player.LoadScene("StartUp");
			Player.Step();
			Assert.Equal(new[] { 3, 1 }, new[] { StartupF.gFriendStatus, StartupF.gFriendCount });
		}
	}

	[Fact]
	public void QuitEndsTheProgram()
	{
		using (Play lPlay = new Play())
		using (new Server()) {
			StartGame(lPlay);
			CloseHowToPlay();
			// The Quit button sets Player.Ended.
			Click(820, 680);
			Assert.True(Player.Ended);
		}
	}
}
