/*
 * Drives the startup download end to end: each test opens a Play, which resets the game's statics
 * and sends console output to a buffer, and most start a Server process serving the meeting JSON.
 * The optional lChange callback edits a copy of that JSON to cause a new meeting, a version
 * demand, an ended service or bad data. The tests then check the last drawn frame, PlayerPrefs,
 * StartupF's static fields and how many times given log lines were printed.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The race card download on the startup screen, against the server's stand-in.</summary>
public class DownloadTests
{
	/// <summary>
	/// The line the startup page draws for the downloaded meeting; it must appear both right after
	/// the download and after an offline restart.
	/// </summary>
	const string RaceLine = "label Race : 15/3/2026, Sunday, Sha Tin (Turf & AWT)";

	/// <summary>
	/// Reads the StartupF component on the object named Main, so tests can check its lMsgNo.
	/// </summary>
	static StartupF Startup() { return GameObject.Find("Main").GetComponent<StartupF>(); }

	/// <summary>
	/// Regex.Escape makes the text match literally, so brackets or dots in it are not read as a
	/// pattern; the count covers everything printed since the Play began.
	/// </summary>
	static int Count(Play lPlay, string lText) { return Regex.Matches(lPlay.Output, Regex.Escape(lText)).Count; }

	[Fact]
	public void FirstStartDownloadsAllAndTheNextStartReadsItBackWithoutServer()
	{
		using (Play lPlay = new Play()) {
			// The Server is disposed before Restart, so the second StartGame runs with no server
			// and can only show the card from the PlayerPrefs saved by the first.
			using (new Server()) lPlay.StartGame();
			Assert.Contains(RaceLine, Player.LastFrame);
			Assert.Contains("label Race card for Sha Tin, Sunday 15 March, is ready.", Player.LastFrame);
			Assert.Equal(512, PlayerPrefs.GetInt("StrNo", 0));
			Assert.NotEqual("", PlayerPrefs.GetString("RacInfo_9", ""));
			Assert.NotEqual("", PlayerPrefs.GetString("SRunner_2_14", ""));
			Assert.NotEqual("", PlayerPrefs.GetString("SystemTip_3", ""));
			lPlay.Restart();
			lPlay.StartGame();
			Assert.Contains(RaceLine, Player.LastFrame);
			// Cast flattens gSRunNo in row order, so Skip(30).Take(15) reads elements 30 to 44
			// (row 2 if rows hold 15); 14 of them must be positive.
			Assert.Equal(14, StartupF.gSRunNo.Cast<int>().Skip(2 * 15).Take(15).Count(n => n > 0));
		}
	}

	[Fact]
	public void RefreshDownloadsItAllAgain()
	{
		using (Play lPlay = new Play())
		using (new Server()) {
			lPlay.StartGame();
			Assert.Equal(1, Count(lPlay, "Finished Tips"));
			int lRequests = Count(lPlay, "Login Process Connecting");
			StartupF.gShowHowToPlay = 0;
			Player.Click("StartUp", Player.SceneTime + 0.1f, 1000, 680);
			Assert.True(lPlay.RunUntil(() => Count(lPlay, "Finished Tips") == 2, 30));
			// The refresh must repeat every request of the first download, so the count of
			// connecting lines exactly doubles.
			Assert.Equal(2 * lRequests, Count(lPlay, "Login Process Connecting"));
		}
	}

	[Fact]
	public void ANewMeetingClearsEachOfTheTenTipsResultsForARace()
	{
		using (Play lPlay = new Play()) {
			using (new Server()) lPlay.StartGame();
			// Fills race 1 of all ten tips with a result before the next meeting arrives, so the
			// clearing can be checked for each.
			for (int t = 1; t <= 10; t++) RaceCard.SaveResultToUserInputStr(t, 1, 1, 2, 3, false);
			// The next meeting's race 1 has eight runners, fewer than there are tips.
			using (new Server(lChange: d => { d["strNo"] = 513; System.Text.Json.Nodes.JsonArray r = d["races"][0]["runners"].AsArray(); while (r.Count > 8) r.RemoveAt(8); })) {
				StartupF.gShowHowToPlay = 0;
				Player.Click("StartUp", Player.SceneTime + 0.1f, 1000, 680);
				Assert.True(lPlay.RunUntil(() => Count(lPlay, "Finished Tips") == 2, 30));
			}
			Assert.Equal(513, StartupF.gStrNo);
			// A leading slash is what each tip's race 1 entry must hold once the new strNo 513 has
			// cleared it, including tips 9 and 10, which have no runner of their own in an
			// eight-runner race.
			for (int t = 1; t <= 10; t++) Assert.StartsWith("/", StartupF.gUserInputRace[t, 1]);
		}
	}

	[Fact]
	public void UpToDateCardIsKept()
	{
		using (Play lPlay = new Play())
		using (new Server()) {
			lPlay.StartGame();
			lPlay.Restart();
			lPlay.StartGame();
			// Both starts use the same server data, so the strNo is unchanged; the clearing line
			// must have printed only once, during the first download.
			Assert.Equal(1, Count(lPlay, "Clear All Horse Info"));
			Assert.Contains(RaceLine, Player.LastFrame);
		}
	}

	[Fact]
	public void NewVersionNeededShowsMessage5WithTheLink()
	{
		using (Play lPlay = new Play())
		using (new Server(lChange: d => d["minVersion"] = "4.00")) {
			lPlay.StartGame();
			Assert.Equal(4, StartupF.gStartupScreen);
			Assert.Equal(5, Startup().lMsgNo);
			Assert.Contains(Player.LastFrame, l => l.Contains("https://syvobex.example/download"));
		}
	}

	[Fact]
	public void ServiceEndedShowsTheEndDateAndBlocksRacingMode()
	{
		using (Play lPlay = new Play())
		using (new Server(lChange: d => d["serviceEnded"] = true)) {
			lPlay.StartGame();
			Assert.Contains(Player.LastFrame, l => l.Contains("The service ended on 2026/07/31"));
			StartupF.gShowHowToPlay = 0;
			// The tap at (600,200) must not leave the StartUp scene; after 1.5 s the page must
			// still be on screen 1.
			Player.Click("StartUp", Player.SceneTime + 0.1f, 600, 200);
			Player.RunFor(1.5f);
			Assert.Equal("StartUp", Player.LoadedScene);
			Assert.Equal(1, StartupF.gStartupScreen);
		}
	}

	[Fact]
	public void ServerErrorShowsMessage2AndCloseReturnsToThePage()
	{
		using (Play lPlay = new Play())
		using (new Server(lChange: d => d["races"][0]["no"] = 12)) {
			lPlay.StartGame();
			Assert.Equal(4, StartupF.gStartupScreen);
			Assert.Equal(2, Startup().lMsgNo);
			Player.Click("StartUp", Player.SceneTime + 0.1f, 975, 240);
			Player.RunFor(0.5f);
			Assert.Equal(1, StartupF.gStartupScreen);
		}
	}

	[Fact]
	public void NoServerShowsMessage1AfterThreeTries()
	{
		using (Play lPlay = new Play()) {
			// No Server is started, so each connection fails; three Trail lines mean three tries
			// before message 1 is shown.
			lPlay.StartGame();
			Assert.Equal(4, StartupF.gStartupScreen);
			Assert.Equal(1, Startup().lMsgNo);
			Assert.Equal(3, Count(lPlay, "Trail:"));
		}
	}
}
