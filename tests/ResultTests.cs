using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The race's replay, the result screen, and what closing it keeps for the race card.</summary>
public class ResultTests
{
	static MainF Race() { return GameObject.Find("Main").GetComponent<MainF>(); }

	static void Click(float lAfter, float lX, float lY) { Player.Click(Player.LoadedScene, Player.SceneTime + lAfter, lX, lY); }

	static string FirstThree() { return RunV.gRacRunResult[1] + "-" + RunV.gRacRunResult[2] + "-" + RunV.gRacRunResult[3]; }

	/// <summary>
	/// Racing Mode from a first start, downloading paced from the server's stand-in; then unpaced on
	/// race 1's card with its input hints closed.
	/// </summary>
	static void ToRaceCard(Play lPlay)
	{
		lPlay.StartGame(true, 45);
		Click(0.1f, 1240, 30);
		Click(1.5f, 600, 200);
		Assert.True(lPlay.RunUntilScene("RaceCard", 10));
		Player.Paced = false;
		CloseHints(lPlay);
	}

	static void CloseHints(Play lPlay)
	{
		Click(1.5f, 487, 276);
		Assert.True(lPlay.RunUntil(() => RaceCard.gRaceCardScreen == 1, 3));
	}

	/// <summary>Run on the card; in the race, Close at once (straight to the result), then Close on the result.</summary>
	static void RaceAndClose(Play lPlay)
	{
		Click(1.5f, 1140, 37);
		Assert.True(lPlay.RunUntil(() => Player.LoadedScene.StartsWith("PlayGround"), 3));
		Click(0.5f, 1230, 30);
		Assert.True(lPlay.RunUntil(() => Race().lResultScreen, 3));
		Click(1.5f, 1230, 30);
		Assert.True(lPlay.RunUntilScene("RaceCard", 3));
		CloseHints(lPlay);
	}

	/// <summary>The result screen's rows from the last frame: each row's labels from its placing on.</summary>
	static string[][] Rows(int lRunners)
	{
		string[] lLabels = Player.LastFrame.Where(l => l.StartsWith("label ")).Select(l => l.Substring(6)).ToArray();
		int lAt = Array.FindIndex(lLabels, l => l.Contains(" pace for the first ")) + 1;
		return Enumerable.Range(0, lRunners).Select(i => lLabels.Skip(lAt + i * 8 - (i > 0 ? 1 : 0)).Take(i > 0 ? 8 : 7).ToArray()).ToArray();
	}

	[Fact]
	public void TheLastStretchIsReplayedThenTheResultShowsEachRunner()
	{
		using (Play lPlay = new Play()) {
			Player.LoadScene("LogoScr");
			Assert.True(lPlay.RunUntil(() => StartupF.gStartupScreen == 4, 30));
			Click(0.1f, 975, 240);
			Click(1.5f, 1240, 30);
			Click(3, 400, 430);
			Assert.True(lPlay.RunUntilScene("RaceCard", 5));
			Click(1.5f, 1140, 37);
			Assert.True(lPlay.RunUntil(() => RunV.gRacMode == 6, 100));
			// The replay starts from the first frame recorded, once the leader was past the last 200 m.
			double lLeader = 0;
			for (int h = 1; h <= 8; h++) {
				Assert.Equal((double)RunV.gRacReplayHorArr[h - 1], RunV.gRacRunHor[h]);
				lLeader = Math.Max(lLeader, RunV.gRacRunHor[h]);
			}
			Assert.InRange(lLeader, RunV.gRacLastDistance[2], RunV.gRacLastDistance[2] + 1000);
			Player.RunFor(3);
			Assert.False(Race().lResultScreen);
			Assert.True(lPlay.RunUntil(() => Race().lResultScreen, 20));
			Assert.True(RunV.gRacRunHor[RunV.gRacRunSortHor[3]] >= 122000);
			Player.Step();
			Assert.Contains("label INT GI, 1200M", Player.LastFrame);
			Assert.Matches("^label (Normal|Slow|Fast) pace for the first 800M$", Player.LastFrame.First(l => l.Contains(" pace ")));
			string[][] lRows = Rows(8);
			for (int i = 1; i <= 8; i++) {
				int k = RunV.gRacRunResult[i];
				string[] lRow = lRows[i - 1];
				Assert.Equal(new[] { i + "", k + "", StartupF.gSRunHorEName[0, k], StartupF.gSRunJockeyEName[0, k], StartupF.gSRunHandWeight[0, k] + "", StartupF.gSRunDraw[0, k] + "" }, lRow.Take(6));
				if (i > 1) Assert.Matches(@"^(DH|NOSE|SH|HD|N|\d+|(\d+-)?([13]/4|1/2))$", lRow[6]);
				Assert.Matches(@"^1:\d\d\.\d\d$", lRow.Last());
			}
			Assert.Equal(Race().DispRacTime(RunV.gRacRunTime[RunV.gRacRunResult[1]], 2), lRows[0][6]);
		}
	}

	[Fact]
	public void ClosingTheResultSavesTheSoundAndTheFirstThreeInTheSystemAndUserTip()
	{
		using (Play lPlay = new Play())
		using (new Server()) {
			ToRaceCard(lPlay);
			Click(1.5f, 1140, 37);
			Assert.True(lPlay.RunUntil(() => RunV.gRacStatus == 8, 10));
			Click(0.1f, 60, 35);
			Click(1.5f, 1230, 30);
			Assert.True(lPlay.RunUntil(() => Race().lResultScreen, 3));
			Click(1.5f, 1230, 30);
			Assert.True(lPlay.RunUntilScene("RaceCard", 3));
			string lResult = FirstThree();
			string[] lSaved = File.ReadAllLines(lPlay.PrefsFile);
			Assert.Contains("i\tStopSound\t1", lSaved);
			Assert.Contains("|" + lResult + "/", lSaved.First(l => l.StartsWith("s\tSystemTip_1\t")));
			CloseHints(lPlay);
			Click(1.5f, 606, 37);
			Player.RunFor(2);
			Assert.Contains("texture TP_new_select01_ENG 270,82,500,600", Player.LastFrame);
			Assert.Contains("label " + lResult, Player.LastFrame);
			// The race card's Save makes a user tip the race's tips; its result comes from the next race.
			Click(0.1f, 719, 645);
			Click(1.5f, 872, 37);
			Click(3, 515, 467);
			Assert.True(lPlay.RunUntil(() => RaceCard.gSelectTip == 2, 5));
			RaceAndClose(lPlay);
			lResult = FirstThree();
			Click(1.5f, 606, 37);
			Player.RunFor(2);
			Assert.Contains("texture TP_new_select02_ENG 270,82,500,600", Player.LastFrame);
			Assert.Contains("label " + lResult, Player.LastFrame);
		}
	}

	[Fact]
	public void MarginsFollowTheFinishTimesAndARunnerPlacedByTheCutOffShowsNoTime()
	{
		// Race 1's last runner, 12, is scratched, and runner 11 carries 250 lb: too slow to finish before the cut-off.
		using (Play lPlay = new Play())
		using (new Server(lChange: d => { d["races"][0]["runners"][11]["scratch"] = 1; d["races"][0]["runners"][10]["weight"] = 250; })) {
			ToRaceCard(lPlay);
			Click(1.5f, 1140, 37);
			// The runner boxes take a click once the field has left the stalls, though the last runner is scratched.
			Assert.True(lPlay.RunUntil(() => RunV.gRacRunHor[RunV.gRacRunSortHor[11]] > 0, 10));
			Click(0.1f, 118, 632);
			Player.RunFor(0.5f);
			Assert.NotEqual(0, Race().lRunViewerFocusHorse);
			Click(1, 1230, 30);
			Assert.True(lPlay.RunUntil(() => Race().lResultScreen, 3));
			Player.Step();
			Assert.Equal(11, RunV.gRacRunResult[11]);
			// A margin (1/100 m) is at least the gap between the finish times (ms): 10 m/s or more at the post.
			for (int i = 1; i < 10; i++) {
				long lGap = RunV.gRacRunTime[RunV.gRacRunResult[i + 1]] - RunV.gRacRunTime[RunV.gRacRunResult[i]];
				if (lGap >= 10) Assert.True(RunV.gRacRunWinDistance[RunV.gRacRunResult[i]] >= lGap, "margin of the " + i + ". under its gap");
			}
			string[][] lRows = Rows(11);
			Assert.Equal(new[] { "11", "11" }, lRows[10].Take(2));
			Assert.Equal(new[] { "", "" }, lRows[10].Skip(6));
		}
	}
}
