using UnityEngine;
using System;

[Serializable]
public class RunF : MonoBehaviour {
	/// <summary>
	/// The race engine behind MainF: the course's distance marks, each runner's set-up, the
	/// computer's riding, speed, top power and stamina, lanes and blocking, the running order,
	/// the race and sectional times and the margins. Distances and lanes are in 1/100 m (lane 0 is
	/// the inner rail, a runner's lane is its inner side), times in ms. A step is gRacRunCount
	/// ticks of gRacTimeFlag ms, and a speed is the distance a runner covers in one step.
	/// </summary>

	// One length, nose to nose. The margins count 320 to a length (MainF.DisplayFinishTime).
	const float lLength = 320f;
	// Ticks in a step and ms in a tick: a speed of 1000 is then 20.2 m/s.
	const int lStepTicks = 11;
	const int lTickTime = 45;
	// The top power under which a runner tires, and the speed it loses for each point below.
	const float lTiredPower = 300f;
	const float lTireRate = 0.8f;

	public virtual void Main()  {
	}

	//
	// Set-up, from MainF.StartRun and the scene's start
	//

	/// <summary>
	/// The cut-off, in ms, after which the runners still out are placed by MainF.StartCalRunning:
	/// 70 s a km and 15 s more, and 5 s a km more on a wet track (weather above 2).
	/// </summary>
	public static int getRacLastTime(int lDistance, int lWeather)  {
		int lTime;
		lTime = lDistance * 70 + 15000;
		if (lWeather > 2) lTime = lTime + lDistance * 5;
		return lTime;
	}

	/// <summary>
	/// The distance marks of the race on gRacLand at gRacDistance, as MainF walks them:
	/// gRacRoundDistance[1..4] the first bend's start and end and the last bend's start and end
	/// (CalActualHorPosition), gRacLastDistance[k] k*100 m before the post, gRacFirstDistance[k]
	/// k*100 m after the start, gRacRunDistance[1..4] the ends of the break, of the first 400 m, of
	/// the middle of the race and the start of the last 400 m, the window in which steering costs top
	/// power, and on land 2 the course's parts counted back from the post (CalHVActualHorPosition).
	/// </summary>
	public static void PrepareDistance()  {
		int lCount;
		int lFinish;
		float lHalfRound;
		lFinish = RunV.gRacDistance * 100;
		for (lCount = 1; lCount <= 10; lCount++) {
			RunV.gRacLastDistance[lCount] = lFinish - lCount * 10000;
			RunV.gRacFirstDistance[lCount] = lCount * 10000;
		}
		if (RunV.gRacLand == 2) {
			// The parts in running order: [1]-[2] the 2400 chute, StraightD, RoundF, StraightA past
			// the post, StraightB, RoundA, RoundB, RoundC, StraightC, RoundD, RoundE, StraightD,
			// RoundF and the home straight StraightA from [14] to the post. A start lies between
			// two of them; the parts before it are negative.
			RunV.gRunHVPartDistance[14] = lFinish - RunV.gRunHVStraightA_Length;
			RunV.gRunHVPartDistance[13] = RunV.gRunHVPartDistance[14] - RunV.gRunHVRoundF_Length;
			RunV.gRunHVPartDistance[12] = RunV.gRunHVPartDistance[13] - RunV.gRunHVStraightD_Length;
			RunV.gRunHVPartDistance[11] = RunV.gRunHVPartDistance[12] - RunV.gRunHVRoundE_Length;
			RunV.gRunHVPartDistance[10] = RunV.gRunHVPartDistance[11] - RunV.gRunHVRoundD_Length;
			RunV.gRunHVPartDistance[9] = RunV.gRunHVPartDistance[10] - RunV.gRunHVStraightC_Length;
			RunV.gRunHVPartDistance[8] = RunV.gRunHVPartDistance[9] - RunV.gRunHVRoundC_Length;
			RunV.gRunHVPartDistance[7] = RunV.gRunHVPartDistance[8] - RunV.gRunHVRoundB_Length;
			RunV.gRunHVPartDistance[6] = RunV.gRunHVPartDistance[7] - RunV.gRunHVRoundA_Length;
			RunV.gRunHVPartDistance[5] = RunV.gRunHVPartDistance[6] - RunV.gRunHVStraightB_Length;
			RunV.gRunHVPartDistance[4] = RunV.gRunHVPartDistance[5] - RunV.gRunHVStraightA_Length;
			RunV.gRunHVPartDistance[3] = RunV.gRunHVPartDistance[4] - RunV.gRunHVRoundF_Length;
			RunV.gRunHVPartDistance[2] = RunV.gRunHVPartDistance[3] - RunV.gRunHVStraightD_Length;
			RunV.gRunHVPartDistance[1] = RunV.gRunHVPartDistance[2] - RunV.gRunHVRoundE_Length;
			// Past the post: StraightB, RoundA, RoundB, RoundC, StraightC, RoundD, RoundE.
			RunV.gRunHVAfterPartDistance[1] = lFinish + RunV.gRunHVStraightB_Length;
			RunV.gRunHVAfterPartDistance[2] = RunV.gRunHVAfterPartDistance[1] + RunV.gRunHVRoundA_Length;
			RunV.gRunHVAfterPartDistance[3] = RunV.gRunHVAfterPartDistance[2] + RunV.gRunHVRoundB_Length;
			RunV.gRunHVAfterPartDistance[4] = RunV.gRunHVAfterPartDistance[3] + RunV.gRunHVRoundC_Length;
			RunV.gRunHVAfterPartDistance[5] = RunV.gRunHVAfterPartDistance[4] + RunV.gRunHVStraightC_Length;
			RunV.gRunHVAfterPartDistance[6] = RunV.gRunHVAfterPartDistance[5] + RunV.gRunHVRoundD_Length;
			RunV.gRunHVAfterPartDistance[7] = RunV.gRunHVAfterPartDistance[6] + RunV.gRunHVRoundE_Length;
			// The first turn (RoundA to RoundC) and the last bend (RoundF) of the lap.
			RunV.gRacRoundDistance[1] = RunV.gRunHVPartDistance[6];
			RunV.gRacRoundDistance[2] = RunV.gRunHVPartDistance[9];
			RunV.gRacRoundDistance[3] = RunV.gRunHVPartDistance[13];
			RunV.gRacRoundDistance[4] = RunV.gRunHVPartDistance[14];
		} else if (RunV.gRacLand == 1 && RunV.gRacDistance == 1000) {
			// The straight course: no bend, all of it counts as the home straight.
			for (lCount = 1; lCount <= 4; lCount++) RunV.gRacRoundDistance[lCount] = 0;
		} else {
			// The post is 450 m (turf) or 445 m (all-weather) up the home straight from the last
			// bend, a half circle; the back straight between the two bends is 500 m (490 m). The
			// turf's first bend is run only from 2000 m up; shorter turf races start on the back
			// straight.
			if (RunV.gRacLand == 3) {
				lHalfRound = RunV.gRunDirtHalfRoundLenght;
				RunV.gRacRoundDistance[4] = lFinish - 44500;
				RunV.gRacRoundDistance[3] = RunV.gRacRoundDistance[4] - lHalfRound;
				RunV.gRacRoundDistance[2] = RunV.gRacRoundDistance[3] - 49000;
			} else {
				lHalfRound = RunV.gRunGrassHalfRoundLenght;
				RunV.gRacRoundDistance[4] = lFinish - 45000;
				RunV.gRacRoundDistance[3] = RunV.gRacRoundDistance[4] - lHalfRound;
				RunV.gRacRoundDistance[2] = RunV.gRacRoundDistance[3] - 50000;
			}
			RunV.gRacRoundDistance[1] = RunV.gRacRoundDistance[2] - lHalfRound;
		}
		RunV.gRacRunDistance[1] = 20000;
		RunV.gRacRunDistance[2] = 40000;
		RunV.gRacRunDistance[4] = RunV.gRacLastDistance[4];
		RunV.gRacRunDistance[3] = Math.Max(RunV.gRacRunDistance[2], RunV.gRacLastDistance[8]);
		RunV.gRacControlLFStart = 10000;
		RunV.gRacControlLFEnd = RunV.gRacRunDistance[4];
	}

	/// <summary>
	/// The computer's defaults for a runner: gRacComputerControl is the distance at which its
	/// rider starts riding for the post, earlier the further back it races (its listed running
	/// style) and earlier at Happy Valley, whose straight is short. gRacHORStarting is the break
	/// from the race card (60 when it gives none); StartRun sets it again for styles 1 to 4.
	/// </summary>
	public static void getComputerHorse(int lHorseNo, int lClass, int lDistance)  {
		int lStyle;
		int lKick;
		lStyle = StartupF.gSRunRunningMethod[RunV.gRacNo, lHorseNo];
		lKick = 40000;
		if (lStyle > 1) lKick = lKick + (lStyle - 1) * 5000;
		if (RunV.gRacLand == 2) lKick = lKick + 5000;
		RunV.gRacComputerControl[lHorseNo] = lDistance * 100 - lKick;
		RunV.gRacHORStarting[lHorseNo] = 60;
		if (StartupF.gSRunStarting[RunV.gRacNo, lHorseNo] > 0) RunV.gRacHORStarting[lHorseNo] = StartupF.gSRunStarting[RunV.gRacNo, lHorseNo];
	}

	/// <summary>
	/// The stamina a runner starts with: ReduceCurPower takes about one a metre at full speed, less
	/// when it is held, so the trip and 200 more.
	/// </summary>
	public static int getDefaultMaxPower(int lDistance)  {
		return lDistance + 200;
	}

	/// <summary>
	/// A runner's race values once StartRun has set its HOR values, gHorPos (runners of each style)
	/// and gPacingRatio (the average style, 25 when all go forward, 100 when all come from behind).
	/// gRacRunReduceTopPowerAdj is the pace's toll, taken at the last 400 m: each rival for the lead
	/// costs a front runner 8, a fast pace (low ratio) costs those racing up with it, a slow one
	/// those coming from behind.
	/// </summary>
	public static void CalHorseRunningValue(int lHorseNo)  {
		float lRatio;
		float lAdj;
		lRatio = RunV.gPacingRatio;
		RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - 15 - getTire(RunV.gRacRunTopPower[lHorseNo]);
		RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunTopPower[lHorseNo];
		RunV.gRacRunCurPower[lHorseNo] = RunV.gRacHORMaxPower[lHorseNo];
		RunV.gRacUserActionClickFlag[lHorseNo] = 30 * RunV.gRacHORAcceptHit[lHorseNo] / 100f;
		lAdj = 0;
		switch (RunV.gRacHORRunningMethod[lHorseNo]) {
			case 1:
				lAdj = (RunV.gHorPos[1] - 1) * 8 + Math.Max(0, 55 - lRatio) / 2;
				break;
			case 2:
				lAdj = Math.Max(0, 50 - lRatio) / 2;
				break;
			case 3:
				lAdj = Math.Max(0, lRatio - 70) / 2;
				break;
			case 4:
				lAdj = Math.Max(0, lRatio - 65) / 2;
				if (RunV.gHorPos[1] == 0) lAdj = lAdj + 10;
				break;
		}
		RunV.gRacRunReduceTopPowerAdj[lHorseNo] = (int)lAdj;
	}

	/// <summary>
	/// Resets what the race changes, at the scene's start: every runner in its stall (one horse's
	/// width a stall), at its cruising speed, with its break delay (7 a tick; the better the break,
	/// the shorter), no result, time or replay step; the clocks at 0.
	/// </summary>
	public static void InitRunVariable()  {
		int lNo;
		RunV.gRacRunCount = lStepTicks;
		RunV.gRacTimeFlag = lTickTime;
		RunV.gRacTotalTime = 0;
		RunV.gRacTempResult = 0;
		for (lNo = 1; lNo <= 14; lNo++) {
			RunV.gRacTime[lNo] = 0;
			RunV.gRacRunResult[lNo] = 0;
			RunV.gRacRunTempResult[lNo] = 0;
			RunV.gRacRunHor[lNo] = 0;
			RunV.gRacRunActualHor[lNo] = 0;
			RunV.gRacRunTempHor[lNo] = 0;
			RunV.gRacRunVer[lNo] = (RunV.gRacRunStandNo[lNo] - 1) * RunV.gRunHorseActualHeight;
			RunV.gRacRunTempVer[lNo] = (float)RunV.gRacRunVer[lNo];
			RunV.gRacRunTime[lNo] = 0;
			RunV.gRacRunTempActTime[lNo] = 0;
			RunV.gRacRunTempDiffTime[lNo] = 0;
			RunV.gRacRunWinDistance[lNo] = 0;
			// A scratched runner counts as finished, so that no margin or late place is given to it.
			RunV.gRacRunFinish[lNo] = RunV.gRacRunScratch[lNo] > 0;
			RunV.gRacRunWind[lNo] = 0;
			RunV.gRacRunCurSpeed[lNo] = 0;
			if (lNo <= RunV.gNoofRacingHorse) RunV.gRacRunCurSpeed[lNo] = getCruiseSpeed(lNo);
			RunV.gRacRunGateDelate[lNo] = 30 + (100 - RunV.gRacHORStarting[lNo]);
			if (isRandomRide()) RunV.gRacRunGateDelate[lNo] = RunV.gRacRunGateDelate[lNo] + (int)(UnityEngine.Random.value * 20);
			RunV.gRacRunImageNo[lNo] = 0;
			RunV.gRacUserImageNext[lNo] = 0;
			RunV.gRacUserActionStopLR[lNo] = 0;
			RunV.gRacUserActionLRClick[lNo] = 0;
			RunV.gRacRunLeftBoom[lNo] = 0;
			RunV.gRacRunRightBoom[lNo] = 0;
			RunV.gRacRunRemindCount[lNo] = 0;
			RunV.gRacRunRemindSpeed[lNo] = 0;
			RunV.gRacRunRemindSpeedFlag[lNo] = 0;
			RunV.gRacRunRemindSpeedMod[lNo] = 0;
			RunV.gRacRunRemindLeft[lNo] = 0;
			RunV.gRacRunRemindLeftFlag[lNo] = 0;
			RunV.gRacRunRemindLeftMod[lNo] = 0;
			RunV.gRacRunRemindRight[lNo] = 0;
			RunV.gRacRunRemindRightFlag[lNo] = 0;
			RunV.gRacRunRemindRightMod[lNo] = 0;
			RunV.gRacRunRemindLeftNext[lNo] = 0;
			RunV.gRacRunRemindRightNext[lNo] = 0;
			RunV.gRacRunRemindFrontNext[lNo] = 0;
		}
		RunV.gRacRunTheFastestHorseNo = FindTheFastestHorseNo();
	}

	//
	// The computer's riding
	//

	/// <summary>
	/// The computer rides a runner on the Sha Tin courses for one step: lControl is where its
	/// rider goes for the post (getComputerHorse).
	/// </summary>
	public static void ComputerControl(int lHorseNo, bool lisRound, int lControl)  {
		Ride(lHorseNo, lisRound, lControl, false);
	}

	/// <summary>
	/// The same at Happy Valley, whose bends are tight: a rider does not take his horse out on a
	/// bend there.
	/// </summary>
	public static void ComputerControl_HV(int lHorseNo, bool lisRound, int lControl)  {
		Ride(lHorseNo, lisRound, lControl, true);
	}

	/// <summary>
	/// Presses one of the buttons for the runner (gRacUserAction): "1" push, "11" push hard, "2"
	/// steer out, "4" take a hold, "55"/"66" a right/left whip. From the break on the leaders are
	/// pushed up; through the race the rider keeps the cruising speed and the place the runner's
	/// style asks for, and from the last 600 m steers to the lane gRacRunLast400Ver gives (1 = the
	/// rail, 2 = one off it, ...). From lControl he rides it out, pushing and whipping (a whip at
	/// most every third step), and when clear in front past the last 100 m he sits up ("4", which
	/// MainF turns into the winning pose).
	/// </summary>
	static void Ride(int lHorseNo, bool lisRound, int lControl, bool lTight)  {
		double lHor;
		float lSpeed;
		float lMax;
		float lCruise;
		float lLane;
		float lAim;
		float lBehind;
		int lPlace;
		float lWant;
		bool lBlocked;
		string lAction;
		lHor = RunV.gRacRunHor[lHorseNo];
		lSpeed = RunV.gRacRunCurSpeed[lHorseNo];
		lMax = RunV.gRacRunCurMaxSpeed[lHorseNo];
		lCruise = getCruiseSpeed(lHorseNo);
		lPlace = SortHorseHOR(lHorseNo);
		lBlocked = CheckFrontHorseDistance(lHorseNo) < 2 * lLength;
		lAction = string.Empty;
		if (lHor < RunV.gRacFirstDistance[1]) {
			// The break: a push adds 20 here (MainF), while it can.
			if (lSpeed < lMax - 80) {
				if (RunV.gRacHORRunningMethod[lHorseNo] == 1 && lSpeed < lCruise + 40) lAction = "1";
				else if (RunV.gRacHORRunningMethod[lHorseNo] == 2 && lSpeed < lCruise + 20) lAction = "1";
			}
		} else if (lHor < lControl) {
			// Through the race the field follows the pace: a runner keeps its style's distance
			// behind the leader (0, 1.5, 3 or 4.5 lengths), closing or letting it out a little when
			// it is more than 1.5 lengths off it, else cruising.
			lAim = lCruise;
			lBehind = (float)((RunV.gRacRunHor[RunV.gRacRunSortHor[1]] - lHor) / lLength);
			lWant = 0;
			if (RunV.gRacHORRunningMethod[lHorseNo] > 1) lWant = (RunV.gRacHORRunningMethod[lHorseNo] - 1) * 1.5f;
			if (lBehind > lWant + 1.5f) lAim = lCruise + 25;
			else if (lBehind < lWant - 1.5f && lPlace > 1) lAim = lCruise - 15;
			// From the last 800 m the pace quickens to at least 84% of the runner's best.
			if (lHor >= RunV.gRacRunDistance[3] && lAim < RunV.gRacHORMaxSpeed[lHorseNo] * 0.84f) lAim = RunV.gRacHORMaxSpeed[lHorseNo] * 0.84f;
			lLane = getLaneFloor(lHorseNo);
			if (RunV.gRacRunVer[lHorseNo] < lLane - RunV.gRunHorseActualHeight / 2 && !(lTight && lisRound)) lAction = "2";
			else if (lBlocked) lAction = string.Empty;
			else if (lSpeed < lAim - 8 && lSpeed < lMax - 80) lAction = "1";
			else if (lSpeed > lAim + 8) lAction = "4";
		} else {
			// The run for home: on the bridle before the last 400 m (40 over cruising), then ridden
			// out towards 89% of its best, pushing hard while well short of it, else whipping.
			lAim = lCruise + 40;
			if (lHor >= RunV.gRacRunDistance[4]) lAim = Math.Max(lCruise, RunV.gRacHORMaxSpeed[lHorseNo] * 0.89f);
			if (lHor >= RunV.gRacLastDistance[1] && lPlace == 1 && lHor - RunV.gRacRunHor[RunV.gRacRunSortHor[2]] >= lLength) {
				lAction = "4";
			} else if ((lBlocked || (!lisRound && CheckFrontHorseDistance(lHorseNo) < 4 * lLength)) && !(lTight && lisRound) && CheckLeftHorse(lHorseNo, RunV.gRunHorseActualHeight) >= RunV.gRunHorseActualHeight) {
				// A runner close ahead in its lane (on a straight, within four lengths): the rider
				// takes it out for a clear run while there is room.
				lAction = "22";
			} else if (lBlocked || RunV.gRacRunCurTopPower[lHorseNo] < 20) {
				// Held up behind a slower runner, or spent: the rider does not ask.
			} else if (lHor < RunV.gRacRunDistance[4]) {
				if (lSpeed < lAim && lSpeed < lMax - 80) lAction = "11";
			} else if (lSpeed < lAim - 50 && lSpeed < lMax - 50) {
				lAction = "11";
			} else if (lSpeed < Math.Min(lAim, lMax) - 5 && RunV.gRacUserActionClick[lHorseNo].IndexOf('5') < 0 && RunV.gRacUserActionClick[lHorseNo].IndexOf('6') < 0) {
				lAction = "55";
				if (RunV.gRacUserActionPrev[lHorseNo].IndexOf('5') >= 0) lAction = "66";
			}
		}
		RunV.gRacUserAction[lHorseNo] = lAction;
	}

	/// <summary>
	/// The speed a runner cruises at through the race: its best less a share that grows with the
	/// trip, set so that the leader's opening sections come out as getPace grades a normal pace.
	/// </summary>
	static float getCruiseSpeed(int lHorseNo)  {
		float lRate;
		switch (RunV.gRacDistance) {
			case 1000:
				lRate = 0.072f;
				if (RunV.gRacLand == 2) lRate = 0.088f;
				break;
			case 1200:
				lRate = 0.10f;
				if (RunV.gRacLand == 2) lRate = 0.11f;
				else if (RunV.gRacLand == 3) lRate = 0.075f;
				break;
			case 1400:
				lRate = 0.113f;
				break;
			case 1600:
				lRate = 0.137f;
				break;
			case 1650:
				lRate = 0.155f;
				break;
			case 1800:
				lRate = 0.158f;
				if (RunV.gRacLand == 2) lRate = 0.168f;
				else if (RunV.gRacLand == 3) lRate = 0.155f;
				break;
			case 2000:
				lRate = 0.175f;
				break;
			case 2200:
				lRate = 0.19f;
				if (RunV.gRacLand == 2) lRate = 0.195f;
				break;
			default:
				lRate = 0.177f;
				break;
		}
		return RunV.gRacHORMaxSpeed[lHorseNo] * (1 - lRate);
	}

	/// <summary>
	/// The innermost lane a runner is let drift in to: the rail, and from the last 600 m the lane
	/// gRacRunLast400Ver asks for.
	/// </summary>
	static float getLaneFloor(int lHorseNo)  {
		if (RunV.gRacRunLast400Ver[lHorseNo] > 1 && RunV.gRacRunHor[lHorseNo] >= RunV.gRacLastDistance[6]) return (RunV.gRacRunLast400Ver[lHorseNo] - 1) * RunV.gRunHorseActualHeight;
		return 0;
	}

	/// <summary>
	/// Whether the riders vary their strength (StartupF's random jockeys, the racing mode), as
	/// MainF.getHorsePosition does.
	/// </summary>
	static bool isRandomRide()  {
		return !(StartupF.gRandomJockey == 0 || StartupF.gMode == 2);
	}

	//
	// Speed, top power and stamina
	//

	/// <summary>A push: the speed rises by lSpeed, up to lLimit.</summary>
	public static void AddSpeed(int lHorseNo, float lSpeed, float lLimit)  {
		if (RunV.gRacRunCurSpeed[lHorseNo] < lLimit) {
			RunV.gRacRunCurSpeed[lHorseNo] = RunV.gRacRunCurSpeed[lHorseNo] + lSpeed;
			if (RunV.gRacRunCurSpeed[lHorseNo] > lLimit) RunV.gRacRunCurSpeed[lHorseNo] = lLimit;
		}
	}

	/// <summary>The speed drops by lSpeed (a negative lSpeed raises it), not below lFloor.</summary>
	public static void ReduceSpeed(int lHorseNo, float lSpeed, float lFloor)  {
		RunV.gRacRunCurSpeed[lHorseNo] = RunV.gRacRunCurSpeed[lHorseNo] - lSpeed;
		if (RunV.gRacRunCurSpeed[lHorseNo] < lFloor) RunV.gRacRunCurSpeed[lHorseNo] = lFloor;
	}

	/// <summary>What a push, a steer, a hold or a whip costs in top power, by how the horse
	/// settles to its rider (gRacHORControl, 100 as a rule).</summary>
	public static void ReduceTopPower(int lHorseNo, float lPower)  {
		RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] - lPower * 100 / RunV.gRacHORControl[lHorseNo];
	}

	/// <summary>
	/// A whip (lSide 2 right, 1 left; lTimes 2 double, 1 single): the speed rises by lStrength, as
	/// far as the horse takes the whip (gRacHORAcceptHit), up to its current best; the horse shies a
	/// little away from the whip.
	/// </summary>
	public static void HorseClick(int lHorseNo, float lStrength, int lSide, int lTimes)  {
		RunV.gRacRunCurSpeed[lHorseNo] = RunV.gRacRunCurSpeed[lHorseNo] + lStrength * RunV.gRacHORAcceptHit[lHorseNo] / 100f;
		if (RunV.gRacRunCurSpeed[lHorseNo] > RunV.gRacRunCurMaxSpeed[lHorseNo]) RunV.gRacRunCurSpeed[lHorseNo] = RunV.gRacRunCurMaxSpeed[lHorseNo];
		if (lSide == 2) RunV.gRacRunRemindLeft[lHorseNo] = RunV.gRacRunRemindLeft[lHorseNo] + 5 * lTimes;
		else RunV.gRacRunRemindRight[lHorseNo] = RunV.gRacRunRemindRight[lHorseNo] + 5 * lTimes;
	}

	/// <summary>
	/// In the last 400 m running at speed costs top power, the more the nearer the runner goes to
	/// its best: 10 a step at its best, 5 at 89% of it. Speed alone does not spend the last of it:
	/// a tired runner fades (ChangeMaxSpeedDependonTopPower) but does not pull up.
	/// </summary>
	public static void ChangeTopPowerDependonSpeed(int lHorseNo)  {
		float lRate;
		lRate = RunV.gRacRunCurSpeed[lHorseNo] / RunV.gRacHORMaxSpeed[lHorseNo];
		lRate = lRate * lRate * lRate;
		if (RunV.gRacRunCurTopPower[lHorseNo] > 1) RunV.gRacRunCurTopPower[lHorseNo] = Math.Max(1, RunV.gRacRunCurTopPower[lHorseNo] - 10 * lRate * lRate);
	}

	/// <summary>
	/// The runner's current best speed: its best, 15 kept in hand, with the adjustment MainF gives
	/// while the field races (gRacHorRunningAdditionAdj), and less once its top power runs under
	/// lTiredPower. MainF keeps it between the best and 500 below it.
	/// </summary>
	public static void ChangeMaxSpeedDependonTopPower(int lHorseNo)  {
		RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - 15 + RunV.gRacHorRunningAdditionAdj[lHorseNo] - getTire(RunV.gRacRunCurTopPower[lHorseNo]);
	}

	/// <summary>The speed a runner has lost to tiring at a top power of lPower.</summary>
	static float getTire(float lPower)  {
		if (lPower >= lTiredPower) return 0;
		return (lTiredPower - lPower) * lTireRate;
	}

	/// <summary>
	/// On a bend a runner out from the rail runs the longer way round, so it makes less ground:
	/// the speed shrinks by the bend's radius over the radius out to its lane.
	/// </summary>
	public static float ReduceSpeedRound(int lHorseNo, float lSpeed)  {
		int lRound;
		float lRadius;
		lRound = CheckisRound(RunV.gRacRunHor[lHorseNo]);
		if (lRound == 0) return lSpeed;
		if (RunV.gRacLand == 2) {
			if (lRound == 1) lRadius = RunV.gRunHVRoundA_Radius;
			else if (lRound == 2) lRadius = RunV.gRunHVRoundB_Radius;
			else if (lRound == 3) lRadius = RunV.gRunHVRoundC_Radius;
			else if (lRound == 4) lRadius = RunV.gRunHVRoundD_Radius;
			else if (lRound == 5) lRadius = RunV.gRunHVRoundE_Radius;
			else lRadius = RunV.gRunHVRoundF_Radius;
		} else if (RunV.gRacLand == 3) {
			lRadius = RunV.gRunDirtHalfRoundLenght / RunV.gPI;
		} else {
			lRadius = RunV.gRunGrassHalfRoundLenght / RunV.gPI;
		}
		return (float)(lSpeed * lRadius / (lRadius + RunV.gRacRunVer[lHorseNo]));
	}

	/// <summary>
	/// Stamina spent on a step of lSpeed: a point a metre at the runner's best speed, less when it
	/// goes slower (by the square of its share of the best).
	/// </summary>
	public static void ReduceCurPower(int lHorseNo, float lSpeed)  {
		float lRate;
		if (lSpeed <= 0) return;
		lRate = lSpeed / RunV.gRacHORMaxSpeed[lHorseNo];
		RunV.gRacRunCurPower[lHorseNo] = RunV.gRacRunCurPower[lHorseNo] - (int)Math.Round(lSpeed / 100 * lRate * lRate);
	}

	//
	// Lanes and blocking
	//

	/// <summary>
	/// How much of a move of lMove away from the rail is free: it stops a horse's width short of
	/// the nearest runner outside it within a length ahead or behind, and at the outer edge.
	/// </summary>
	public static float CheckLeftHorse(int lHorseNo, float lMove)  {
		int lNo;
		double lFree;
		double lVer;
		lVer = RunV.gRacRunVer[lHorseNo];
		lFree = getTrackWidth() - lVer;
		for (lNo = 1; lNo <= RunV.gNoofRacingHorse; lNo++) {
			if (lNo != lHorseNo && RunV.gRacRunScratch[lNo] == 0 && RunV.gRacRunVer[lNo] > lVer && Math.Abs(RunV.gRacRunHor[lNo] - RunV.gRacRunHor[lHorseNo]) < lLength) {
				if (RunV.gRacRunVer[lNo] - RunV.gRunHorseActualHeight - lVer < lFree) lFree = RunV.gRacRunVer[lNo] - RunV.gRunHorseActualHeight - lVer;
			}
		}
		if (lFree < 0) lFree = 0;
		if (lFree > lMove) lFree = lMove;
		return (float)lFree;
	}

	/// <summary>
	/// How much of a move of lMove towards the rail is free: it stops a horse's width short of the
	/// nearest runner inside it within a length ahead or behind, and at the rail.
	/// </summary>
	public static float CheckRightHorse(int lHorseNo, float lMove)  {
		int lNo;
		double lFree;
		double lVer;
		lVer = RunV.gRacRunVer[lHorseNo];
		lFree = lVer;
		for (lNo = 1; lNo <= RunV.gNoofRacingHorse; lNo++) {
			if (lNo != lHorseNo && RunV.gRacRunScratch[lNo] == 0 && RunV.gRacRunVer[lNo] < lVer && Math.Abs(RunV.gRacRunHor[lNo] - RunV.gRacRunHor[lHorseNo]) < lLength) {
				if (lVer - RunV.gRacRunVer[lNo] - RunV.gRunHorseActualHeight < lFree) lFree = lVer - RunV.gRacRunVer[lNo] - RunV.gRunHorseActualHeight;
			}
		}
		if (lFree < 0) lFree = 0;
		if (lFree > lMove) lFree = lMove;
		return (float)lFree;
	}

	/// <summary>
	/// The distance, nose to nose, to the nearest runner ahead whose lane overlaps this one's
	/// (less than a horse's width apart); 99999 when none is.
	/// </summary>
	public static float CheckFrontHorseDistance(int lHorseNo)  {
		int lNo;
		lNo = getFrontHorse(lHorseNo);
		if (lNo == 0) return 99999;
		return (float)(RunV.gRacRunHor[lNo] - RunV.gRacRunHor[lHorseNo]);
	}

	/// <summary>The nearest runner ahead in an overlapping lane, 0 when none is.</summary>
	static int getFrontHorse(int lHorseNo)  {
		int lNo;
		int lFront;
		lFront = 0;
		for (lNo = 1; lNo <= RunV.gNoofRacingHorse; lNo++) {
			if (lNo != lHorseNo && RunV.gRacRunScratch[lNo] == 0 && RunV.gRacRunHor[lNo] >= RunV.gRacRunHor[lHorseNo] && Math.Abs(RunV.gRacRunVer[lNo] - RunV.gRacRunVer[lHorseNo]) < RunV.gRunHorseActualHeight) {
				if (lFront == 0 || RunV.gRacRunHor[lNo] < RunV.gRacRunHor[lFront]) lFront = lNo;
			}
		}
		return lFront;
	}

	/// <summary>The width a runner may use, from the rail to a horse's width short of the outer
	/// rail: 28 m on turf and at Happy Valley, 20 m on the all-weather track.</summary>
	static float getTrackWidth()  {
		if (RunV.gRacLand == 3) return 2000 - RunV.gRunHorseActualHeight;
		return 2800 - RunV.gRunHorseActualHeight;
	}

	/// <summary>Keeps the runner on the track, between the rail and the outer edge.</summary>
	public static void BallOut(int lHorseNo)  {
		if (RunV.gRacRunVer[lHorseNo] < 0) RunV.gRacRunVer[lHorseNo] = 0;
		else if (RunV.gRacRunVer[lHorseNo] > getTrackWidth()) RunV.gRacRunVer[lHorseNo] = getTrackWidth();
	}

	/// <summary>
	/// Plans the move out the runner makes of itself (gRacRunRemindLeftNext): once its rider rides
	/// for the post, a runner coming up behind a slower one within two lengths is taken out round
	/// it, as far as a horse's width and the room outside allow (not on a Happy Valley bend). MainF
	/// takes the larger of this and the move already planned (lMove). lForce plans it without
	/// looking for room, lHold plans none.
	/// </summary>
	public static void CalLeftMove(int lHorseNo, float lMove, bool lForce, bool lHold)  {
		int lFront;
		float lFree;
		RunV.gRacRunRemindLeftNext[lHorseNo] = 0;
		if (lHold || RunV.gRacRunHor[lHorseNo] < RunV.gRacComputerControl[lHorseNo]) return;
		if (RunV.gRacLand == 2 && CheckisRound(RunV.gRacRunHor[lHorseNo]) > 0) return;
		lFront = getFrontHorse(lHorseNo);
		if (lFront == 0 || RunV.gRacRunHor[lFront] - RunV.gRacRunHor[lHorseNo] >= 2 * lLength || RunV.gRacRunCurSpeed[lFront] >= RunV.gRacRunCurSpeed[lHorseNo]) return;
		lFree = RunV.gRunHorseActualHeight;
		if (!lForce) lFree = CheckLeftHorse(lHorseNo, lFree);
		RunV.gRacRunRemindLeftNext[lHorseNo] = (int)lFree;
	}

	/// <summary>
	/// Plans the drift in the runner makes of itself (gRacRunRemindRightNext): from 20 m until its
	/// rider rides for the post, unless it is being taken out, a runner drifts in towards the rail
	/// (or the lane its rider wants from the last 600 m) by up to 20 a step, as the room inside
	/// allows. MainF takes the larger of this and the move already planned (lMove). lForce plans it
	/// without looking for room, lHold plans none.
	/// </summary>
	public static void CalRightMove(int lHorseNo, float lMove, bool lForce, bool lHold)  {
		float lFree;
		RunV.gRacRunRemindRightNext[lHorseNo] = 0;
		if (lHold || RunV.gRacRunHor[lHorseNo] < 2000 || RunV.gRacRunHor[lHorseNo] >= RunV.gRacComputerControl[lHorseNo] || RunV.gRacRunRemindLeft[lHorseNo] > 0) return;
		lFree = (float)Math.Min(20, RunV.gRacRunVer[lHorseNo] - getLaneFloor(lHorseNo));
		if (lFree <= 0) return;
		if (!lForce) lFree = CheckRightHorse(lHorseNo, lFree);
		RunV.gRacRunRemindRightNext[lHorseNo] = (int)lFree;
	}

	/// <summary>
	/// At a step's last tick (lMove the tick's move): a runner coming up within two lengths behind
	/// a slower one in its lane is checked towards that one's speed (by up to 30 a step); one
	/// sitting in behind it on a bend, in its cover, saves a little ground and gets 5 more the next
	/// step (gRacRunRemindFrontNext). Before the last 400 m a runner with no cover (no runner
	/// within four lengths ahead in its lane), in front or out on its own, spends top power, 0.08 a
	/// metre.
	/// </summary>
	public static void CalFrontMove(int lHorseNo, float lMove, bool lisRound)  {
		int lFront;
		RunV.gRacRunRemindFrontNext[lHorseNo] = 0;
		if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacDistance * 100) return;
		lFront = getFrontHorse(lHorseNo);
		if ((lFront == 0 || RunV.gRacRunHor[lFront] - RunV.gRacRunHor[lHorseNo] >= 4 * lLength) && RunV.gRacRunHor[lHorseNo] < RunV.gRacRunDistance[4]) ReduceTopPower(lHorseNo, RunV.gRacRunCurSpeed[lHorseNo] * 0.0008f);
		if (lFront > 0 && RunV.gRacRunHor[lFront] - RunV.gRacRunHor[lHorseNo] - lMove < 2 * lLength) {
			if (RunV.gRacRunCurSpeed[lFront] < RunV.gRacRunCurSpeed[lHorseNo]) RunV.gRacRunCurSpeed[lHorseNo] = Math.Max(RunV.gRacRunCurSpeed[lFront], RunV.gRacRunCurSpeed[lHorseNo] - 30);
			else if (lisRound) RunV.gRacRunRemindFrontNext[lHorseNo] = 5;
		}
	}

	/// <summary>One tick's move out from the rail, as far as the room allows (lForce: all of it).</summary>
	public static void HorseLeftMove(int lHorseNo, float lMove, bool lForce)  {
		if (!lForce) lMove = CheckLeftHorse(lHorseNo, lMove);
		RunV.gRacRunVer[lHorseNo] = RunV.gRacRunVer[lHorseNo] + lMove;
		BallOut(lHorseNo);
	}

	/// <summary>One tick's move in towards the rail, as far as the room allows (lForce: all of it).</summary>
	public static void HorseRightMove(int lHorseNo, float lMove, bool lForce)  {
		if (!lForce) lMove = CheckRightHorse(lHorseNo, lMove);
		RunV.gRacRunVer[lHorseNo] = RunV.gRacRunVer[lHorseNo] - lMove;
		BallOut(lHorseNo);
	}

	/// <summary>
	/// One tick's move forward. Before the post a runner cannot go through one ahead in its lane: it
	/// stays a length behind it.
	/// </summary>
	public static void HorseFrontMove(int lHorseNo, float lMove)  {
		int lFront;
		double lRoom;
		if (RunV.gRacRunHor[lHorseNo] < RunV.gRacDistance * 100) {
			lFront = getFrontHorse(lHorseNo);
			if (lFront > 0) {
				lRoom = RunV.gRacRunHor[lFront] - lLength - RunV.gRacRunHor[lHorseNo];
				if (lRoom < lMove) lMove = (float)Math.Max(0, lRoom);
			}
		}
		RunV.gRacRunHor[lHorseNo] = RunV.gRacRunHor[lHorseNo] + lMove;
	}

	//
	// The running order
	//

	/// <summary>The running runner with the highest speed (the first runner when none runs).</summary>
	public static int FindTheFastestHorseNo()  {
		int lNo;
		int lFastest;
		lFastest = 0;
		for (lNo = 1; lNo <= RunV.gNoofRacingHorse; lNo++) {
			if (RunV.gRacRunScratch[lNo] == 0 && (lFastest == 0 || RunV.gRacRunCurSpeed[lNo] > RunV.gRacRunCurSpeed[lFastest])) lFastest = lNo;
		}
		if (lFastest == 0) lFastest = 1;
		return lFastest;
	}

	/// <summary>The runner's place by distance run (1 = in front; on equal distance the lower
	/// number goes first).</summary>
	public static int SortHorseHOR(int lHorseNo)  {
		int lNo;
		int lPlace;
		lPlace = 1;
		for (lNo = 1; lNo <= RunV.gNoofRacingHorse; lNo++) {
			if (lNo != lHorseNo && RunV.gRacRunScratch[lNo] == 0) {
				if (RunV.gRacRunHor[lNo] > RunV.gRacRunHor[lHorseNo] || (RunV.gRacRunHor[lNo] == RunV.gRacRunHor[lHorseNo] && lNo < lHorseNo)) lPlace++;
			}
		}
		return lPlace;
	}

	/// <summary>gRacRunSortHor[1..]: the runners by place, then the scratched ones, then 0.</summary>
	public static void SortHorse()  {
		int lNo;
		int lPlace;
		lPlace = RunV.gNoofRacingHorse - RunV.gRacNoofScratch;
		for (lNo = 1; lNo <= 14; lNo++) RunV.gRacRunSortHor[lNo] = 0;
		for (lNo = 1; lNo <= RunV.gNoofRacingHorse; lNo++) {
			if (RunV.gRacRunScratch[lNo] == 0) {
				RunV.gRacRunSortHor[SortHorseHOR(lNo)] = lNo;
			} else {
				lPlace++;
				RunV.gRacRunSortHor[lPlace] = lNo;
			}
		}
	}

	//
	// Times, the replay and the result
	//

	/// <summary>
	/// With 0, the race clock moves on a tick. With a runner, called before its own time moves on
	/// the tick: the first runner over a section's end gives the section's time (gRacTime[k]), to
	/// the moment it crossed. The sections are of 400 m counted back from the post, the first one
	/// taking what is left (1000 m: 200 + 400 + 400, 1650 m: 50 + 4 x 400).
	/// </summary>
	public static void CalRacTime(int lHorseNo)  {
		int lCount;
		int lSection;
		double lEnd;
		long lTime;
		if (lHorseNo == 0) {
			RunV.gRacTotalTime = RunV.gRacTotalTime + RunV.gRacTimeFlag;
			return;
		}
		lSection = (RunV.gRacDistance + 399) / 400;
		lTime = 0;
		for (lCount = 1; lCount <= lSection; lCount++) {
			if (RunV.gRacTime[lCount] == 0) {
				lEnd = RunV.gRacDistance * 100 - (lSection - lCount) * 40000;
				if (RunV.gRacRunTempHor[lHorseNo] < lEnd && RunV.gRacRunHor[lHorseNo] >= lEnd) {
					RunV.gRacTime[lCount] = RunV.gRacRunTime[lHorseNo] + (long)Math.Round((lEnd - RunV.gRacRunTempHor[lHorseNo]) / (RunV.gRacRunHor[lHorseNo] - RunV.gRacRunTempHor[lHorseNo]) * RunV.gRacTimeFlag) - lTime;
				}
				return;
			}
			lTime = lTime + RunV.gRacTime[lCount];
		}
	}

	/// <summary>Records a replay frame: each runner's distance, lane, image and speed, in runner
	/// order, as MainF.getReplayRunningValue reads them back.</summary>
	public static void StoreReplayStr()  {
		int lNo;
		for (lNo = 1; lNo <= RunV.gNoofRacingHorse; lNo++) {
			RunV.gRacReplayHorArr.Add(RunV.gRacRunHor[lNo]);
			RunV.gRacReplayVerArr.Add(RunV.gRacRunVer[lNo]);
			RunV.gRacReplayImageNoArr.Add(RunV.gRacRunImageNo[lNo]);
			RunV.gRacReplayCurSpeedArr.Add(RunV.gRacRunCurSpeed[lNo]);
		}
	}

	/// <summary>
	/// What MainF takes off a runner's distance to draw it near the post: the 215 from its nose to
	/// the middle of the horse that it takes off everywhere else, so the view does not jump when it
	/// switches to gRacRunActualHor.
	/// </summary>
	public static float CalDispHor(int lHorseNo)  {
		return 215;
	}

	/// <summary>
	/// The track's height at Happy Valley, in the scene's units, at a distance run. The home
	/// straight and the last bend are level; the far side stands about 2.6 higher (as the starting
	/// gates in MainF.SetGatePos stand: 0 at the 1650 and 1800 m starts, 2.57 to 2.63 at the 1000,
	/// 1200 and 2400 m ones). It is climbed on the first turn (RoundA to RoundC) and left along
	/// StraightD. A start chute is as high as the point where it joins the course.
	/// </summary>
	public static float CalHVActualUpDown(float lHor)  {
		float lTop;
		float lFinish;
		lTop = 2.6f;
		lFinish = RunV.gRacDistance * 100;
		if (lHor > lFinish) {
			if (lHor <= RunV.gRunHVAfterPartDistance[1]) return 0;
			if (lHor <= RunV.gRunHVAfterPartDistance[4]) return lTop * (lHor - RunV.gRunHVAfterPartDistance[1]) / (RunV.gRunHVAfterPartDistance[4] - RunV.gRunHVAfterPartDistance[1]);
			return lTop;
		}
		if (RunV.gRacDistance == 1000 && lHor < RunV.gRunHVPartDistance[12]) lHor = RunV.gRunHVPartDistance[12];
		else if (RunV.gRacDistance == 1200 && lHor < RunV.gRunHVPartDistance[9]) lHor = RunV.gRunHVPartDistance[9];
		else if (RunV.gRacDistance == 1800 && lHor < RunV.gRunHVPartDistance[4]) lHor = RunV.gRunHVPartDistance[4];
		else if (RunV.gRacDistance == 2400 && lHor < RunV.gRunHVPartDistance[2]) lHor = RunV.gRunHVPartDistance[2];
		if (lHor >= RunV.gRunHVPartDistance[13]) return 0;
		if (lHor >= RunV.gRunHVPartDistance[12]) return lTop * (RunV.gRunHVPartDistance[13] - lHor) / (RunV.gRunHVPartDistance[13] - RunV.gRunHVPartDistance[12]);
		if (lHor >= RunV.gRunHVPartDistance[9]) return lTop;
		if (lHor >= RunV.gRunHVPartDistance[6]) return lTop * (lHor - RunV.gRunHVPartDistance[6]) / (RunV.gRunHVPartDistance[9] - RunV.gRunHVPartDistance[6]);
		if (lHor >= RunV.gRunHVPartDistance[3]) return 0;
		if (lHor >= RunV.gRunHVPartDistance[2]) return lTop * (RunV.gRunHVPartDistance[3] - lHor) / (RunV.gRunHVPartDistance[3] - RunV.gRunHVPartDistance[2]);
		return lTop;
	}

	/// <summary>
	/// A margin behind the winner, from the sum of the margins (320 to a length), as the result
	/// shows it: a nose, a short head, a head, a neck, then lengths to the nearest quarter (1-1/4);
	/// in English for lLang 1, else in Chinese. A dead heat with the winner gives DH; 9999 and up
	/// (a runner the cut-off placed) gives nothing.
	/// </summary>
	public static string getWinDistance(long lWinDistance, int lLang)  {
		float lLengths;
		int lQuarter;
		string lStr;
		if (lWinDistance >= 9999) return string.Empty;
		lLengths = lWinDistance / lLength;
		if (lWinDistance <= 0) lStr = lLang == 1 ? "DH" : "平頭馬";
		else if (lLengths < 0.05f) lStr = lLang == 1 ? "NOSE" : "鼻位";
		else if (lLengths < 0.1f) lStr = lLang == 1 ? "SH" : "短馬頭位";
		else if (lLengths < 0.2f) lStr = lLang == 1 ? "HD" : "馬頭位";
		else if (lLengths < 0.375f) lStr = lLang == 1 ? "N" : "頸位";
		else {
			lQuarter = (int)Math.Round(lLengths * 4);
			lStr = string.Empty;
			if (lQuarter >= 4) lStr = (lQuarter / 4).ToString();
			if (lQuarter % 4 > 0) {
				if (lStr != string.Empty) lStr = lStr + "-";
				if (lQuarter % 4 == 1) lStr = lStr + "1/4";
				else if (lQuarter % 4 == 2) lStr = lStr + "1/2";
				else lStr = lStr + "3/4";
			}
			if (lLang != 1) lStr = lStr + "馬位";
		}
		return lStr;
	}

	/// <summary>
	/// The bend a distance run lies on, 0 on a straight. Sha Tin: 1 the first bend, 2 the last one,
	/// 3 the one past the post (the straight 1000 m has none). Happy Valley: 1 to 6 for RoundA to
	/// RoundF (a start chute is straight).
	/// </summary>
	public static int CheckisRound(double lHor)  {
		float lFinish;
		float lAfter;
		float lHalfRound;
		lFinish = RunV.gRacDistance * 100;
		if (RunV.gRacLand == 2) {
			if (lHor > lFinish) {
				if (lHor > RunV.gRunHVAfterPartDistance[7]) return 0;
				if (lHor > RunV.gRunHVAfterPartDistance[6]) return 5;
				if (lHor > RunV.gRunHVAfterPartDistance[5]) return 4;
				if (lHor > RunV.gRunHVAfterPartDistance[4]) return 0;
				if (lHor > RunV.gRunHVAfterPartDistance[3]) return 3;
				if (lHor > RunV.gRunHVAfterPartDistance[2]) return 2;
				if (lHor > RunV.gRunHVAfterPartDistance[1]) return 1;
				return 0;
			}
			if (lHor >= RunV.gRunHVPartDistance[14]) return 0;
			if (lHor >= RunV.gRunHVPartDistance[13]) return 6;
			if (lHor >= RunV.gRunHVPartDistance[12]) return 0;
			if (RunV.gRacDistance == 1000) return 0;
			if (lHor >= RunV.gRunHVPartDistance[11]) return 5;
			if (lHor >= RunV.gRunHVPartDistance[10]) return 4;
			if (lHor >= RunV.gRunHVPartDistance[9]) return 0;
			if (RunV.gRacDistance == 1200) return 0;
			if (lHor >= RunV.gRunHVPartDistance[8]) return 3;
			if (lHor >= RunV.gRunHVPartDistance[7]) return 2;
			if (lHor >= RunV.gRunHVPartDistance[6]) return 1;
			if (lHor >= RunV.gRunHVPartDistance[4]) return 0;
			if (lHor >= RunV.gRunHVPartDistance[3] && RunV.gRacDistance != 1800) return 6;
			return 0;
		}
		if (RunV.gRacLand == 1 && RunV.gRacDistance == 1000) return 0;
		// The bend past the post starts 50 m (turf) or 45 m (all-weather) after it.
		lAfter = lFinish + 5000;
		lHalfRound = RunV.gRunGrassHalfRoundLenght;
		if (RunV.gRacLand == 3) {
			lAfter = lFinish + 4500;
			lHalfRound = RunV.gRunDirtHalfRoundLenght;
		}
		if (lHor > lAfter && lHor <= lAfter + lHalfRound) return 3;
		if (lHor >= RunV.gRacRoundDistance[3] && lHor <= RunV.gRacRoundDistance[4]) return 2;
		if ((RunV.gRacLand == 3 || RunV.gRacDistance >= 2000) && lHor >= RunV.gRacRoundDistance[1] && lHor <= RunV.gRacRoundDistance[2]) return 1;
		return 0;
	}
}
