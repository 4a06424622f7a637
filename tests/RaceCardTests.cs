/*
 * These tests drive the race card with timed clicks and check two things: the lines drawn in the
 * last frame (Player.LastFrame) and the static state in RaceCard, RunV and StartupF. Each test
 * opens a Play and a Server, uses ToRaceCard to reach a card that takes input, then clicks and
 * asserts on the state that click leaves behind. Most of that state is static, so a test reads it
 * straight after its clicks rather than carrying it across tests. The newer-card tests swap the
 * Server after the game starts but before the mode click, so the card's version check is answered
 * from the changed data.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The race card's jobs, reached by Racing Mode on the card that the server's stand-in serves. Click
/// points: top bar at y 37, Tips 606, Help 696, Race 784, Save 872, Select All 962, Undo 1050, Run
/// 1140, Back 1231; grid row r at y 140+43(r-1), draw 440, weight 515, jockey 650, ability 815, minimum
/// distance 905, condition 1100; prompt Yes 515,467, No 810,467, close 980,250; race plate 5 at
/// 700,330; tips close 719,645.
/// </summary>
public class RaceCardTests
{
	/// <summary>
	/// Looks up "Main" on every call, so it returns the RaceCard in whichever scene is loaded now.
	/// </summary>
	static RaceCard Card() { return GameObject.Find("Main").GetComponent<RaceCard>(); }

	/// <summary>Starts with how-to-play off, clicks Racing Mode (or the mode at lModeY) and waits until the card takes input with its C01 check answered; then runs unpaced.</summary>
	static void ToRaceCard(Play lPlay, int lInputHints = 1, Action lBeforeRacing = null, int lModeY = 200)
	{
		// These preferences are set before StartGame, so they are already in place when the game
		// starts.
		PlayerPrefs.SetInt("Lang", 1);
		PlayerPrefs.SetInt("ShowHowToPlay", 0);
		PlayerPrefs.SetInt("InputHints", lInputHints);
		lPlay.StartGame();
		// Runs after the game has started but before the mode is clicked; the newer-card tests
		// replace the Server here.
		if (lBeforeRacing != null) lBeforeRacing();
		// A y of 200 picks Racing Mode (race 1), and 450 picks the practice race, where
		// RunV.gRacNo is 0.
		Player.Click("StartUp", Player.SceneTime + 0.1f, 600, lModeY);
		Assert.True(lPlay.RunUntilScene("RaceCard", 3));
		// Input is only expected once the scene is past 1.1 s and the version check has returned
		// 0.
		Assert.True(lPlay.RunUntil(() => Player.SceneTime > 1.1f && RaceCard.gCheckVersionStatus == 0, 10));
		Player.Paced = false;
	}

	/// <summary>
	/// Every click in these tests goes through this helper with the same 1.1f argument, and the
	/// asserts that follow read the state the click leaves.
	/// </summary>
	static void Click(int x, int y) { Play.Click(x, y, 1.1f); }

	/// <summary>
	/// Indexes by the current RunV.gRacNo, so once race 5 is picked the same call reads race 5's
	/// runners.
	/// </summary>
	static int Ability(int lRunner) { return StartupF.gSRunAbility[RunV.gRacNo, lRunner]; }

	[Fact]
	public void CardShowsTheRaceHeaderAndEachRunnersValues()
	{
		using (Play lPlay = new Play())
		using (new Server()) {
			ToRaceCard(lPlay);
			// Screen 1 is the plain card; tests return to it after help, prompts, tips and hints
			// close.
			Assert.Equal(1, RaceCard.gRaceCardScreen);
			Assert.Contains("label Sha Tin (Turf) 15/3/26 12:45", Player.LastFrame);
			Assert.Contains("label Race 1, Class 5, 1200M", Player.LastFrame);
			// The runner's number is drawn just before its name, so the row is read from one label
			// earlier, 11 labels long.
			int lRow = Player.LastFrame.ToList().IndexOf("label Golden Glory");
			// number, horse, draw, weight, jockey, rating, then the default tip's ability, distances and condition
			Assert.Equal(new[] { "label 1", "label Golden Glory", "label 2", "label 133", "label L Ferraro", "label 37", "label 30", "label 1000", "label -", "label 1400", "label A-" },
				Player.LastFrame.Skip(lRow - 1).Take(11));
			Assert.Contains("texture style3 1158,118,121,43", Player.LastFrame);
		}
	}

	[Fact]
	public void RacePickerShowsEachRaceAndPickingOneShowsItsRunnersWithTheScratchedMarked()
	{
		using (Play lPlay = new Play())
		using (new Server()) {
			ToRaceCard(lPlay);
			// The top bar's Race button opens the race picker as screen 2.
			Click(784, 37);
			Assert.Equal(2, RaceCard.gRaceCardScreen);
			for (int i = 1; i <= 9; i++) Assert.Contains(Player.LastFrame, l => l.StartsWith("texture SelectRace_no" + i + " "));
			Assert.Contains("texture SelectRace_Dirt 640,215,179,74", Player.LastFrame);
			// The plate at 700,330 is race 5, which has a scratched runner.
			Click(700, 330);
			Assert.Equal(5, RunV.gRacNo);
			Assert.Contains("label Race 5, Class 3, 1400M", Player.LastFrame);
			Assert.Contains("label Mighty Dynasty", Player.LastFrame);
			Assert.Contains("label ( SCR )", Player.LastFrame);
			Assert.Contains("texture RaceCard_bar2_3 0,247,1280,43", Player.LastFrame);
		}
	}

	[Fact]
	public void HelpOpensBothSetsTurnsTheirPagesAndCloses()
	{
		using (Play lPlay = new Play())
		using (new Server()) {
			ToRaceCard(lPlay);
			Click(696, 37);
			Assert.Contains(Player.LastFrame, l => l.StartsWith("texture help_select_button_ENG"));
			// 600,300 opens the first help set; 1200,650 turns forward and 100,650 turns back, as
			// RG_ENG4 then RG_ENG3 shows.
			Click(600, 300);
			Click(1200, 650);
			Click(1200, 650);
			Click(1200, 650);
			Click(1200, 650);
			Assert.Contains(Player.LastFrame, l => l.StartsWith("texture RG_ENG4"));
			Click(100, 650);
			Assert.Contains(Player.LastFrame, l => l.StartsWith("texture RG_ENG3"));
			Click(1210, 60);
			Assert.Equal(1, RaceCard.gRaceCardScreen);
			Click(696, 37);
			// 600,420 opens the second help set, recorded as help number 11.
			Click(600, 420);
			Assert.Equal(11, Card().lHelpNo);
			Click(100, 650);
			Click(1200, 650);
			Assert.Contains(Player.LastFrame, l => l.StartsWith("texture USING_ENG2"));
			Click(1210, 60);
			Assert.Equal(1, RaceCard.gRaceCardScreen);
		}
	}

	[Fact]
	public void PopUpChoicesWriteTheSelectedRunnersAndUndoRestoresTheLastChange()
	{
		using (Play lPlay = new Play())
		using (new Server()) {
			ToRaceCard(lPlay);
			// Column x with row y 140 opens that column's pop-up for runner 1; choice 660,311
			// writes 23 to runner 1 only, and runner 2 keeps 30.
			Click(815, 140);
			Assert.True(Card().lSelAbilityPopMenu);
			Click(660, 311);
			Assert.Equal(23, Ability(1));
			Assert.Equal(30, Ability(2));
			Click(1100, 183);
			// With Select All on (status 2), the condition choice is written to all 12 runners
			// instead of one.
			Click(962, 37);
			Assert.Equal(2, Card().lSelectAllButtonStatus);
			Click(1000, 140);
			for (int i = 1; i <= 12; i++) Assert.Equal(90, StartupF.gSRunCondition[1, i]);
			Click(1100, 183);
			Click(962, 37);
			// Two more Select All clicks leave the pop-up closed and runner 1's condition choice
			// at 0.
			Click(962, 37);
			Assert.False(Card().lSelConditionPopMenu);
			Assert.Equal(0, Card().lSelCondition[1]);
			Click(905, 140);
			Click(750, 500);
			Assert.Equal(new[] { 1800, 1800 }, new[] { StartupF.gSRunMinDistance[1, 1], StartupF.gSRunMaxDistance[1, 1] });
			// Undo reverses changes newest first: distances back to 1000/1400, then conditions
			// back to 78 and 84, then ability 23 back to 30, which empties the undo index.
			Click(1050, 37);
			Assert.Equal(new[] { 1000, 1400 }, new[] { StartupF.gSRunMinDistance[1, 1], StartupF.gSRunMaxDistance[1, 1] });
			Click(1050, 37);
			Assert.Equal(78, StartupF.gSRunCondition[1, 1]);
			Assert.Equal(84, StartupF.gSRunCondition[1, 4]);
			Assert.Equal(23, Ability(1));
			Click(1050, 37);
			Assert.Equal(30, Ability(1));
			Assert.Equal(0, RaceCard.lUndoIndex);
		}
	}

	[Fact]
	public void PracticeRaceEditsDrawWeightAndJockeyAndUndoesEach()
	{
		using (Play lPlay = new Play())
		using (new Server()) {
			ToRaceCard(lPlay, lModeY: 450);
			Assert.Equal(0, RunV.gRacNo);
			Click(440, 140);
			// Giving runner 1 draw 5 swaps it with runner 4, which had 5, so runner 4 gets 2.
			Click(340, 310);
			Assert.Equal(new[] { 5, 2 }, new[] { StartupF.gSRunDraw[0, 1], StartupF.gSRunDraw[0, 4] });
			Click(515, 183);
			Click(610, 224);
			Assert.Equal(131, StartupF.gSRunHandWeight[0, 2]);
			string lJockey = StartupF.gSRunJockeyEName[0, 3];
			// Row 3 is at y 226 (140 + 2·43); choice 860,183 picks the jockey at index 2.
			Click(650, 226);
			Click(860, 183);
			Assert.Equal(StartupF.gSelectJockeyEName[2], StartupF.gSRunJockeyEName[0, 3]);
			// Three undos restore the jockey, then the weight (126), then both draws, in reverse
			// order of the edits.
			Click(1050, 37);
			Assert.Equal(lJockey, StartupF.gSRunJockeyEName[0, 3]);
			Click(1050, 37);
			Assert.Equal(126, StartupF.gSRunHandWeight[0, 2]);
			Click(1050, 37);
			Assert.Equal(new[] { 2, 5 }, new[] { StartupF.gSRunDraw[0, 1], StartupF.gSRunDraw[0, 4] });
		}
	}

	[Fact]
	public void SaveYesStoresTheCardAsTip1AndShiftsTheOlderDown()
	{
		using (Play lPlay = new Play())
		using (new Server()) {
			ToRaceCard(lPlay);
			Click(815, 140);
			Click(660, 311);
			Click(872, 37);
			Assert.Contains("label Save current setting?", Player.LastFrame);
			// Yes saves the edits and clears the undo index; slot 1 holds ability 23 for runner 1
			// and 30 for runner 2.
			Click(515, 467);
			Assert.Equal(1, RaceCard.gRaceCardScreen);
			Assert.Equal(0, RaceCard.lUndoIndex);
			string lFirst = StartupF.gUserInputRace[1, 1];
			Assert.StartsWith("/1001403/23/78/1001401/30/78/", lFirst);
			Click(815, 140);
			Click(660, 354);
			Click(872, 37);
			Click(515, 467);
			// A second save goes into slot 1 and moves the earlier string to slot 2.
			Assert.Equal(lFirst, StartupF.gUserInputRace[2, 1]);
			Click(1231, 37);
			Assert.True(lPlay.RunUntilScene("StartUp", 2));
			string lPrefs = System.IO.File.ReadAllText(lPlay.PrefsFile);
			// Leaving to the startup screen writes both strings to the preferences file.
			Assert.Contains("UserInput_1\t512|/1001403/24/78/", lPrefs);
			Assert.Contains("|512|" + lFirst + "|", lPrefs);
		}
	}

	[Fact]
	public void UnsavedEditsAskFirstThenTheWaitingActionFollows()
	{
		using (Play lPlay = new Play())
		using (new Server()) {
			ToRaceCard(lPlay);
			Click(815, 140);
			Click(660, 311);
			Click(784, 37);
			Click(700, 330);
			Assert.Equal(5, RaceCard.gRaceCardScreen);
			// 980,250 closes the prompt and cancels the race change, so race 1 and its edit stay.
			Click(980, 250);
			Assert.Equal(1, RaceCard.gRaceCardScreen);
			Assert.Equal(1, RunV.gRacNo);
			Assert.Equal(23, Ability(1));
			Click(784, 37);
			Click(700, 330);
			// No drops the edit unsaved and carries out the waiting race change.
			Click(810, 467);
			Assert.Equal(5, RunV.gRacNo);
			Assert.True(string.IsNullOrEmpty(StartupF.gUserInputRace[1, 1]));
			Click(815, 140);
			Click(660, 311);
			Click(606, 37);
			// Yes on the prompt raised by Tips first saves race 5's edit, then opens the tips
			// screen 6.
			Click(515, 467);
			Assert.Equal(6, RaceCard.gRaceCardScreen);
			Assert.StartsWith("/1201601/73/", StartupF.gUserInputRace[1, 5]);
		}
	}

	[Fact]
	public void TipsListSystemAndOwnTipsLoadThePickedOneAndDeleteOwnOnes()
	{
		using (Play lPlay = new Play())
		using (new Server()) {
			ToRaceCard(lPlay);
			Click(606, 37);
			Assert.Contains("label Trackwork Watch", Player.LastFrame);
			// Loading the system tip sets runner 1's ability to 29.
			Click(500, 245);
			Assert.Equal(29, Ability(1));
			Click(719, 645);
			Click(815, 140);
			Click(660, 311);
			Click(872, 37);
			Click(515, 467);
			Click(815, 140);
			Click(660, 354);
			Click(872, 37);
			Click(515, 467);
			Click(606, 37);
			Assert.Contains("texture TP_button_delete 707,225,53,43", Player.LastFrame);
			Click(300, 110);
			Assert.Equal(29, Ability(1));
			// Own tips are listed newest first: 480,120 loads the 24 tip, and 450,245 loads the 23
			// tip.
			Click(480, 120);
			Assert.Equal(24, Ability(1));
			Click(450, 245);
			Assert.Equal(23, Ability(1));
			// Each delete drops the selected own tip. The selection falls back from 3 to 2 and
			// then to 1 (the system tip), and the card reloads its values, ending at ability 29.
			Click(735, 204);
			Assert.Equal(2, RaceCard.gSelectTip);
			Assert.StartsWith("512|/1001403/23/", PlayerPrefs.GetString("UserInput_1", ""));
			Assert.Equal(23, Ability(1));
			Click(735, 204);
			Assert.Equal(1, RaceCard.gSelectTip);
			Assert.Equal(29, Ability(1));
			// out of range: distances to the race's, style 1, ability 70, condition 78
			Card().getHorseDataFromTipStr("x/0501403/200/101/3002509/-1/-1/", 1, true);
			Assert.Equal(new[] { 1200, 1200, 3, 70, 78 }, new[] { StartupF.gSRunMinDistance[1, 1], StartupF.gSRunMaxDistance[1, 1], StartupF.gSRunRunningMethod[1, 1], Ability(1), StartupF.gSRunCondition[1, 1] });
			Assert.Equal(new[] { 1200, 1, 70, 78 }, new[] { StartupF.gSRunMaxDistance[1, 2], StartupF.gSRunRunningMethod[1, 2], Ability(2), StartupF.gSRunCondition[1, 2] });
		}
	}

	[Fact]
	public void InputHintsShowOnEachRaceUntilTickedAndClosed()
	{
		using (Play lPlay = new Play())
		using (new Server()) {
			// With input hints at 0, the card opens on hint screen 9, and 487,276 closes it.
			ToRaceCard(lPlay, lInputHints: 0);
			Assert.Equal(9, RaceCard.gRaceCardScreen);
			Assert.Contains("texture pulsing_effect_box_ENG 100,246,420,280", Player.LastFrame);
			Click(487, 276);
			Assert.Equal(1, RaceCard.gRaceCardScreen);
			Click(784, 37);
			Click(700, 330);
			Assert.Equal(9, RaceCard.gRaceCardScreen);
			// Ticking the box before closing writes InputHints 1, so the next race (plate 700,400)
			// opens straight on screen 1.
			Click(128, 480);
			Assert.Contains("texture pulsing_effect_click 106,453,56,50", Player.LastFrame);
			Click(487, 276);
			Assert.Contains("i\tInputHints\t1", System.IO.File.ReadAllText(lPlay.PrefsFile));
			Click(784, 37);
			Click(700, 400);
			Assert.Equal(1, RaceCard.gRaceCardScreen);
		}
	}

	/// <summary>
	/// Moves the meeting's and race 1's pubDate forward and renames runner 1, so the served card
	/// differs from the one already downloaded.
	/// </summary>
	static void Newer(System.Text.Json.Nodes.JsonNode d)
	{
		d["pubDate"] = "2026/03/15";
		d["races"][0]["pubDate"] = "2026/03/15";
		d["races"][0]["runners"][0]["nameE"] = "Golden Glory II";
	}

	[Fact]
	public void NewerCardAsksAndYesGoesBackAndDownloadsIt()
	{
		// The Server is replaced inside the lambda, so it is held in a variable and disposed in
		// finally instead of a using, which would keep only the first one.
		Server lServer = new Server();
		try {
			using (Play lPlay = new Play()) {
				ToRaceCard(lPlay, lBeforeRacing: () => { lServer.Dispose(); lServer = new Server(lChange: Newer); });
				Assert.Equal(10, RaceCard.gRaceCardScreen);
				Assert.Contains("label The Race Card information have been updated. Download now?", Player.LastFrame);
				// Pacing is turned back on for the download that Yes starts.
				Player.Paced = true;
				Click(515, 467);
				Assert.True(lPlay.RunUntilScene("StartUp", 2));
				lPlay.UntilStartupSettles(40);
				Assert.Equal("2026/03/15", PlayerPrefs.GetString("StrPubDate", ""));
				Assert.Equal("Golden Glory II", StartupF.gSRunHorEName[1, 1]);
			}
		}
		finally { lServer.Dispose(); }
	}

	[Fact]
	public void NoStopsAskingAndZeroMinutesStopsTheCheck()
	{
		// 30 minutes tests the No path; 0 minutes tests that no prompt is raised at all.
		foreach (int lMinutes in new[] { 30, 0 }) {
			Server lServer = new Server();
			try {
				using (Play lPlay = new Play()) {
					ToRaceCard(lPlay, lBeforeRacing: () => { lServer.Dispose(); lServer = new Server(lChange: d => { Newer(d); d["checkMinutes"] = lMinutes; }); });
					if (lMinutes == 0) {
						Assert.Equal(1, RaceCard.gRaceCardScreen);
						Assert.True(RaceCard.gNeverStopCheckVersion);
						// continue still runs the using's dispose and the finally that disposes
						// the Server.
						continue;
					}
					Click(810, 467);
					Assert.Equal(1, RaceCard.gRaceCardScreen);
					Assert.True(RaceCard.gStopCheckVersion);
					Click(784, 37);
					Click(700, 330);
					// Two seconds on race 5 with no prompt shows that No stops further checks.
					Player.RunFor(2);
					Assert.Equal(1, RaceCard.gRaceCardScreen);
				}
			}
			finally { lServer.Dispose(); }
		}
	}

	[Fact]
	public void BackWithUnsavedEditsAsksThenGoesToTheStartupScreen()
	{
		using (Play lPlay = new Play())
		using (new Server()) {
			ToRaceCard(lPlay);
			Click(815, 140);
			Click(660, 311);
			Click(1231, 37);
			Assert.Equal(5, RaceCard.gRaceCardScreen);
			// No on Back's prompt leaves without saving and clears the undo index.
			Click(810, 467);
			Assert.True(lPlay.RunUntilScene("StartUp", 2));
			Assert.Equal(0, RaceCard.lUndoIndex);
			Assert.True(string.IsNullOrEmpty(StartupF.gUserInputRace[1, 1]));
		}
	}

	[Fact]
	public void RunWithADrawZeroRunnerGivesMessage1ButAScratchedOneDoesNot()
	{
		using (Play lPlay = new Play())
		using (new Server(lChange: d => { d["races"][0]["runners"][1]["draw"] = 0; d["races"][4]["runners"][3]["draw"] = 0; })) {
			ToRaceCard(lPlay);
			Click(1140, 37);
			Assert.Equal(1, Card().lMsgNo);
			Assert.Contains("label Barrier Draw information not available. Please try again later.", Player.LastFrame);
			// 708,222 closes message 1 and clears the error flag.
			Click(708, 222);
			Assert.False(RaceCard.gDisplayErrMsg);
			Click(784, 37);
			Click(700, 330);
			Click(1140, 37);
			Assert.True(lPlay.RunUntilScene("PlayGround_HK_SaiTin", 2));
		}
	}

	[Fact]
	public void RunThroughThePromptLoadsTheRaceSceneOfTheCourse()
	{
		using (Play lPlay = new Play())
		using (new Server("happyvalley.json")) {
			ToRaceCard(lPlay);
			Click(815, 140);
			Click(660, 311);
			Click(1140, 37);
			Assert.Equal(5, RaceCard.gRaceCardScreen);
			// No on Run's prompt discards the edit and still loads the course's race scene under
			// the name it has.
			Click(810, 467);
			Assert.True(lPlay.RunUntilScene("PlayGroun_HK_HappyValley", 2));
			Assert.Contains("Start Run Finished", lPlay.Output);
		}
	}
}
