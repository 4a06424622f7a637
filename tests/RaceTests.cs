using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Races in the race scene, run through MainF and RunF as the player runs them: from the logo with
/// the server's stand-in (paced while it downloads), a mode on the startup page and Run on the race
/// card; the race itself runs unpaced.
/// </summary>
public class RaceTests
{
	// Run on the race card; in racing mode its input hints are closed first, each time a race is shown.
	const string Run = "RaceCard@1.5:1140,37";
	const string HintsRun = "RaceCard@1.5:487,276 RaceCard@3:1140,37";

	static MainF Race() { return GameObject.Find("Main").GetComponent<MainF>(); }

	static int Leader() { return RunV.gRacRunSortHor[1]; }

	/// <summary>
	/// Runs from the logo until the startup page has settled, closes its how-to-play page, presses
	/// Tutorial Mode or Racing Mode, gives the race card its clicks, and waits for the race scene.
	/// </summary>
	static void StartRace(Play lPlay, string lData, bool lTutorial, string lCardClicks, System.Action<System.Text.Json.Nodes.JsonNode> lChange = null)
	{
		using (new Server(lData, lChange)) {
			lPlay.StartGame();
			Player.Click("StartUp", Player.SceneTime, 1250, 30);
			Player.Click("StartUp", Player.SceneTime + 1.2f, lTutorial ? 400 : 600, lTutorial ? 450 : 200);
			Player.Clicks(lCardClicks);
			Assert.True(lPlay.RunUntilScene("RaceCard", 5));
			Player.Paced = false;
			Assert.True(lPlay.RunUntil(() => Player.LoadedScene.StartsWith("PlayGroun"), 15));
		}
	}

	static bool RunUntilLeaderAt(Play lPlay, double lHor) { return lPlay.RunUntil(() => RunV.gRacRunHor[Leader()] >= lHor, 120); }

	/// <summary>The camera stands near the horse it follows, and the scene's camera is where RunV says.</summary>
	static void AssertCameraOn(int lHorseNo)
	{
		Assert.True(Vector3.Distance(RunV.gMainCamPos, Race().gRunHorse[lHorseNo].transform.position) < 45);
		Assert.Equal(RunV.gMainCamPos, Camera.main.transform.position);
	}

	[Fact]
	public void TutorialRaceRunsFromTheGateToTheResult()
	{
		using (Play lPlay = new Play()) {
			StartRace(lPlay, "meeting.json", true, Run);
			Assert.True(lPlay.RunUntil(() => Race().lResultScreen, 120));
			int lField = RunV.gNoofRacingHorse;
			long[] lResult = Enumerable.Range(1, lField).Select(i => (long)RunV.gRacRunResult[i]).ToArray();
			Assert.Equal(Enumerable.Range(1, lField).Select(i => (long)i), lResult.OrderBy(h => h));
			// The winner's time and the pace are those of a real 1200 m race.
			Assert.InRange(RunV.gRacRunTime[lResult[0]], 67000, 72000);
			Assert.Equal(1, Race().lPace);
			long lWinDis = 0;
			for (int i = 1; i <= lField; i++) {
				long lHorse = lResult[i - 1];
				Assert.Contains("label " + StartupF.gSRunHorEName[0, lHorse], Player.LastFrame);
				if (i == 1) {
					Assert.Contains("label " + Race().DispRacTime(RunV.gRacRunTime[lHorse], 2), Player.LastFrame);
					continue;
				}
				long lAhead = lResult[i - 2];
				// In the order of the times and of the ground covered; the margin is the ground the
				// next one had still to run when this one crossed (15 to 19 m/s at the finish).
				Assert.True(RunV.gRacRunTime[lAhead] < RunV.gRacRunTime[lHorse]);
				Assert.True(RunV.gRacRunHor[lAhead] > RunV.gRacRunHor[lHorse]);
				Assert.InRange(RunV.gRacRunWinDistance[lAhead] / (float)(RunV.gRacRunTime[lHorse] - RunV.gRacRunTime[lAhead]), 1.5f, 1.9f);
				lWinDis += RunV.gRacRunWinDistance[lAhead];
				Assert.Contains("label " + RunF.getWinDistance(lWinDis, 1), Player.LastFrame);
				Assert.Contains("label " + Race().DisplayFinishTime(lWinDis, RunV.gRacRunTime[lResult[0]]), Player.LastFrame);
			}
		}
	}

	[Fact]
	public void SpeedAloneDoesNotPullUpATiredRunner()
	{
		using (new Play()) {
			RunV.gRacHORMaxSpeed[1] = 1000;
			RunV.gRacRunCurSpeed[1] = 1000;
			RunV.gRacRunCurTopPower[1] = 15;
			RunF.ChangeTopPowerDependonSpeed(1);
			RunF.ChangeTopPowerDependonSpeed(1);
			Assert.True(RunV.gRacRunCurTopPower[1] > 0);
		}
	}

	[Theory]
	[InlineData("meeting.json", HintsRun, 1)]
	[InlineData("meeting.json", "RaceCard@1.5:487,276 RaceCard@3:784,37 RaceCard@4.5:730,250 RaceCard@6:487,276 RaceCard@7.5:1140,37", 3)]
	[InlineData("happyvalley.json", HintsRun, 2)]
	public void RaceRunsAtEachCourseWithItsScreenAndCamera(string lData, string lCardClicks, int lLand)
	{
		using (Play lPlay = new Play()) {
			StartRace(lPlay, lData, false, lCardClicks);
			Assert.Equal(lLand, RunV.gRacLand);
			Animation lGate = GameObject.Find("PlayGround_HK_StartPointGate").GetComponent<Animation>();
			// The field stands in the gate until the start call; the gate opens with the start.
			Assert.True(lPlay.RunUntil(() => RunV.gRacStatus == 7, 10));
			Assert.All(Enumerable.Range(1, RunV.gNoofRacingHorse), i => Assert.True(Vector3.Distance(lGate.transform.position, Race().gRunHorse[i].transform.position) < 15));
			Assert.Equal("RacingStart", SoundF.gAudioChannel[0].clip.name);
			Assert.True(lGate.IsPlaying("idle") && SoundF.gAudioChannel[0].isPlaying);
			Assert.True(lPlay.RunUntil(() => RunV.gRacStatus == 8, 2));
			Assert.True(lGate.IsPlaying("OpenGate"));
			Assert.True(RunUntilLeaderAt(lPlay, RunV.gRacFirstDistance[3]));
			AssertCameraOn(Leader());
			Vector3 lCamAt = RunV.gMainCamPos;
			Assert.True(RunUntilLeaderAt(lPlay, RunV.gRacLastDistance[3]));
			AssertCameraOn(Leader());
			Assert.True(Vector3.Distance(lCamAt, RunV.gMainCamPos) > 100);
			// The running order's boxes with the names, the minimap, the pace (at each course a normal
			// one, as getPace grades the opening sections for the class) and the clock.
			Assert.Contains("texture Race_box_no" + Leader() + " 86,600,64,64", Player.LastFrame);
			Assert.Contains("label " + StartupF.gSRunHorEName[RunV.gRacNo, Leader()], Player.LastFrame);
			Assert.Contains("texture MM_BG 0,0,1280,110", Player.LastFrame);
			Assert.Contains(Player.LastFrame, l => l.StartsWith("texture MM_No" + Leader() + " "));
			Assert.Contains("label Normal Pace", Player.LastFrame);
			Assert.Contains("label " + Race().DispRacTime(RunV.gRacTotalTime, 2), Player.LastFrame);
			Assert.True(lPlay.RunUntil(() => Race().lResultScreen, 120));
			Assert.All(Enumerable.Range(1, RunV.gNoofRacingHorse), i => Assert.True(RunV.gRacRunFinish[i] && RunV.gRacRunResult[i] > 0));
		}
	}

	[Fact]
	public void ControlsFocusAHorseSwitchSoundPauseSkipToTheLast200AndClose()
	{
		using (Play lPlay = new Play()) {
			// Race 1 with its last-numbered runner scratched: the boxes still answer once the field is away.
			StartRace(lPlay, "meeting.json", false, HintsRun, d => d["races"][0]["runners"][11]["scratch"] = 1);
			MainF lRace = Race();
			Assert.True(RunUntilLeaderAt(lPlay, RunV.gRacFirstDistance[2]));
			int lThird = RunV.gRacRunSortHor[3];
			Player.Click(Player.LoadedScene, Player.SceneTime, 416, 632);
			Player.RunFor(2);
			Assert.Equal(lThird, lRace.lRunViewerFocusHorse);
			Assert.Equal(lThird, lRace.lLastPeopleSoundHorNo);
			AssertCameraOn(lThird);
			Assert.True(SoundF.gAudioChannel[1].isPlaying);
			Player.Click(Player.LoadedScene, Player.SceneTime, 60, 30);
			Player.RunFor(1.5f);
			Assert.Equal(1, SoundF.gStopSound);
			Assert.False(SoundF.gAudioChannel[0].isPlaying || SoundF.gAudioChannel[1].isPlaying);
			Player.Click(Player.LoadedScene, Player.SceneTime, 60, 30);
			Player.RunFor(1.5f);
			Assert.True(SoundF.gStopSound == 0 && SoundF.gAudioChannel[1].isPlaying);
			// Pause stops the race and its clock; a second press runs it on.
			Player.Click(Player.LoadedScene, Player.SceneTime, 140, 30);
			Player.RunFor(0.1f);
			double lHor = RunV.gRacRunHor[lThird];
			long lTime = RunV.gRacTotalTime;
			Player.RunFor(1.5f);
			Assert.True(lRace.lProgramPause && lHor == RunV.gRacRunHor[lThird] && lTime == RunV.gRacTotalTime);
			Player.Click(Player.LoadedScene, Player.SceneTime, 140, 30);
			Player.RunFor(1.5f);
			Assert.True(RunV.gRacRunHor[lThird] > lHor && RunV.gRacTotalTime > lTime);
			// Last 200 m: the next frame has the leader there; the button is gone and a press there does nothing more.
			Assert.True(RunV.gRacRunHor[Leader()] < RunV.gRacLastDistance[6]);
			Player.Click(Player.LoadedScene, Player.SceneTime, 1120, 30);
			Player.Step();
			Player.Step();
			Assert.InRange(RunV.gRacRunHor[Leader()], RunV.gRacLastDistance[2], RunV.gRacLastDistance[2] + 1000);
			Assert.DoesNotContain(Player.LastFrame, l => l.StartsWith("texture Race_last200m_ENG"));
			Player.Click(Player.LoadedScene, Player.SceneTime + 1.2f, 1120, 30);
			Player.RunFor(2);
			Assert.InRange(RunV.gRacRunHor[Leader()], RunV.gRacLastDistance[2] + 2000, RunV.gRacLastDistance[1]);
			// Close: the race is settled at once and the result shown.
			Player.Click(Player.LoadedScene, Player.SceneTime, 1230, 30);
			Player.RunFor(0.1f);
			Assert.True(lRace.lResultScreen);
			Assert.Equal(11, Enumerable.Range(1, 12).Count(i => RunV.gRacRunFinish[i] && RunV.gRacRunResult[i] > 0));
		}
	}
}
