using UnityEngine;
using System;
using UnityScript.Lang;

[Serializable]
public class RunV : MonoBehaviour {
	/// <summary>
	/// The race's shared values, kept in statics across scenes. Per-runner arrays are indexed by
	/// horse number 1..14; slot 0 stays unused.
	/// </summary>
	public static bool gFirstLoad;
	public static float gFPS;
	public static bool gGateOpen;
	public static string[] gGDArr;
	public static int[] gHorPos = new int[15];
	public static bool[] gHorseAnimationFirstTime = new bool[15];
	public static string gInd = "~";
	public static int gLang;
	public static Camera gMainCamera;
	public static Vector3 gMainCamPos;
	public static Vector3 gMainCamRot;
	public static int gNoofRacingHorse;
	public static float gPacingRatio;
	public static float gPI = 3.14159265f;
	public static int gRacClass;
	public static int[] gRacComputerControl = new int[15];
	public static int gRacControlLFEnd;
	public static int gRacControlLFStart;
	public static bool gRacControlView;
	public static int gRacDistance;
	public static int gRacFastRecord;
	public static float[] gRacFirstDistance = new float[15];
	public static int gRacGroup;
	public static bool gRacHaveRunning;
	public static int[] gRacHORAcceptHit = new int[15];
	public static int[] gRacHORBMaxSpeed = new int[15];
	public static int[] gRacHORBoomLR = new int[15];
	public static int[] gRacHORBTopPower = new int[15];
	public static int[] gRacHORControl = new int[15];
	public static int[] gRacHORDirt = new int[15];
	public static int[] gRacHORDistance = new int[15];
	public static int[] gRacHORGreen = new int[15];
	public static int[] gRacHORHA = new int[15];
	public static int[] gRacHORHair = new int[15];
	public static int[] gRacHORHB = new int[15];
	public static int[] gRacHORHC = new int[15];
	public static int[] gRacHORHD = new int[15];
	public static int[] gRacHORHR = new int[15];
	public static int[] gRacHORMaxPower = new int[15];
	public static int[] gRacHORMaxSpeed = new int[15];
	public static int[] gRacHORRain = new int[15];
	public static float[] gRacHorRunningAdditionAdj = new float[15];
	public static int[] gRacHORRunningMethod = new int[15];
	public static int[] gRacHORStarting = new int[15];
	public static int[] gRacHORTopPower = new int[15];
	public static int[] gRacHORTurnRound = new int[15];
	public static int gRacInt;
	public static int gRacLand;
	public static int[] gRacLastDistance = new int[15];
	public static int gRacLastTime;
	public static int gRacMode;
	public static int gRacNo;
	public static int gRacNoofScratch;
	public static bool gRacRandomWinAction;
	public static UnityScript.Lang.Array gRacReplayCurSpeedArr = new UnityScript.Lang.Array();
	public static int gRacReplayCurSpeedCount;
	public static UnityScript.Lang.Array gRacReplayHorArr = new UnityScript.Lang.Array();
	public static int gRacReplayHorCount;
	public static UnityScript.Lang.Array gRacReplayImageNoArr = new UnityScript.Lang.Array();
	public static int gRacReplayImageNoCount;
	public static UnityScript.Lang.Array gRacReplayVerArr = new UnityScript.Lang.Array();
	public static int gRacReplayVerCount;
	public static float[] gRacRoundDistance = new float[15];
	public static bool[] gRacRunActionFinish = new bool[15];
	public static int[] gRacRunActionFinishDistance = new int[15];
	public static int[] gRacRunActionFinishNo = new int[15];
	public static bool[] gRacRunActionLast400 = new bool[15];
	public static bool[] gRacRunActionStarting = new bool[15];
	public static int[] gRacRunActionStatus = new int[15];
	public static float[] gRacRunActualHor = new float[15];
	public static float[] gRacRunAddCoverTopPowerCur = new float[15];
	public static int gRacRunCount;
	public static float[] gRacRunCurMaxSpeed = new float[15];
	public static int[] gRacRunCurPower = new int[15];
	public static float[] gRacRunCurSpeed = new float[15];
	public static float[] gRacRunCurTopPower = new float[15];
	public static int[] gRacRunDistance = new int[15];
	public static bool[] gRacRunFinish = new bool[15];
	public static int[] gRacRunFirst400Pos = new int[15];
	public static int[] gRacRunGateDelate = new int[15];
	public static double[] gRacRunHor = new double[15];
	public static int[] gRacRunHorseActionNo = new int[15];
	public static int[] gRacRunHorseLastActionNo = new int[15];
	public static int[] gRacRunImageNo = new int[15];
	public static string[] gRacRunImageStr = new string[15];
	public static int[] gRacRunJockeyActionNo = new int[15];
	public static int[] gRacRunJockeyLastActionNo = new int[15];
	public static int[] gRacRunLast400Ver = new int[15];
	public static int[] gRacRunLeftBoom = new int[15];
	public static float[] gRacRunRandomInterval = new float[15];
	public static int[] gRacRunReduceTopPowerAdj = new int[15];
	public static float[] gRacRunReduceTopPowerCur = new float[15];
	public static int[] gRacRunRemindCount = new int[15];
	public static int[] gRacRunRemindFrontNext = new int[15];
	public static float[] gRacRunRemindLeft = new float[15];
	public static float[] gRacRunRemindLeftFlag = new float[15];
	public static float[] gRacRunRemindLeftMod = new float[15];
	public static int[] gRacRunRemindLeftNext = new int[15];
	public static float[] gRacRunRemindRight = new float[15];
	public static float[] gRacRunRemindRightFlag = new float[15];
	public static float[] gRacRunRemindRightMod = new float[15];
	public static int[] gRacRunRemindRightNext = new int[15];
	public static float[] gRacRunRemindSpeed = new float[15];
	public static float[] gRacRunRemindSpeedFlag = new float[15];
	public static float[] gRacRunRemindSpeedMod = new float[15];
	public static int[] gRacRunResult = new int[15];
	public static int[] gRacRunRightBoom = new int[15];
	public static int[] gRacRunScratch = new int[15];
	public static int[] gRacRunSortHor = new int[15];
	public static int[] gRacRunSortVer = new int[15];
	public static int[] gRacRunStandNo = new int[15];
	public static float[] gRacRunStartingInterval = new float[15];
	public static long[] gRacRunTempActTime = new long[15];
	public static float[] gRacRunTempDiffTime = new float[15];
	public static float[] gRacRunTempHor = new float[15];
	public static int[] gRacRunTempResult = new int[15];
	public static float[] gRacRunTempVer = new float[15];
	public static int gRacRunTheFastestHorseNo;
	public static long[] gRacRunTime = new long[15];
	public static int[] gRacRunTopPower = new int[15];
	public static double[] gRacRunVer = new double[15];
	public static int[] gRacRunWind = new int[15];
	public static long[] gRacRunWinDistance = new long[15];
	public static string gRacStartTime = string.Empty;
	public static int gRacStatus;
	public static int gRacTempResult;
	public static long[] gRacTime = new long[15];
	public static int gRacTimeFlag;
	public static long gRacTotalTime;
	public static int gRacType;
	public static string[] gRacUserAction = new string[15];
	public static string[] gRacUserActionClick = new string[15];
	public static float[] gRacUserActionClickFlag = new float[15];
	public static int[] gRacUserActionLRClick = new int[15];
	public static string[] gRacUserActionPrev = new string[15];
	public static int[] gRacUserActionStopLR = new int[15];
	public static int gRacUserControlHorse;
	public static int[] gRacUserImageNext = new int[15];
	public static int[] gRacUserImagePrev = new int[15];
	public static string[] gRacUserJockeyName = new string[15];
	public static int[] gRacUserLeftImageCount = new int[15];
	public static int gRacWeather;
	// The Sha Tin courses, in the track units of MainF.CalActualHorPosition (1/100 m; the scene has
	// x = track z / 100, z = -track x / 100). Turf (land 1): the home straight x = 2980 (run towards
	// +z) and the back straight x = 31782.4 (run towards -z) from z 55000 to 105000, joined by half
	// circles of 14401.2 at the rail round lOrigin1 and lOrigin2; the post is at z 100000, 450 m up
	// the home straight, and the 1000 m runs the straight x = 2980 from z 0. All-weather (land 3):
	// x = 7137 and 27625 from z 55500 to 104500, bends of 10243.8 round lOrigin3 and lOrigin4, the
	// post also at z 100000 (445 m up). HalfRoundLenght: a bend at the rail, pi * radius. StartX and
	// StartZ: the start at the rail (ver 0); the gate stands 140 behind it. So gRacRoundDistance is
	// [4] = D*100 - 45000 (all-weather 44500), [3] = [4] - half round, [2] = [3] - 50000 (49000),
	// [1] = [2] - half round; a start on the home straight (turf 2000 m up, all-weather 1650 m up)
	// lies at z 105000 (104500) - [1], one on the back straight at z 55000 (55500) + [3].
	public static float gRunDirt1200StartX = 27625;
	public static int gRunDirt1200StartZ = 98818;
	public static float gRunDirt1650StartX = 7137;
	public static int gRunDirt1650StartZ = 97364;
	public static float gRunDirt1800StartX = 7137;
	public static int gRunDirt1800StartZ = 82364;
	public static float gRunDirt2000StartX = 7137;
	public static int gRunDirt2000StartZ = 62364;
	public static int gRunDirtHalfRoundLenght = 32182;
	public static float gRunGrass1000StartX = 2980;
	public static int gRunGrass1000StartZ = 0;
	public static float gRunGrass1200StartX = 31782.4f;
	public static int gRunGrass1200StartZ = 84757;
	public static float gRunGrass1400StartX = 31782.4f;
	public static int gRunGrass1400StartZ = 104757;
	public static float gRunGrass1600StartX = 31782.4f;
	public static int gRunGrass1600StartZ = 124757;
	public static float gRunGrass1800StartX = 31782.4f;
	public static int gRunGrass1800StartZ = 144757;
	public static float gRunGrass2000StartX = 2980;
	public static int gRunGrass2000StartZ = 90486;
	public static float gRunGrass2200StartX = 2980;
	public static int gRunGrass2200StartZ = 70486;
	public static float gRunGrass2400StartX = 2980;
	public static int gRunGrass2400StartZ = 50486;
	public static int gRunGrassHalfRoundLenght = 45243;
	public static string[] gRunHorseAction = new string[12];
	// The room across the track that one runner takes (1/100 m).
	public static float gRunHorseActualHeight = 100;
	// The Happy Valley course (land 2), in the units of MainF.CalHVActualHorPosition: 1/100 m on the
	// scene's x and z, heights from RunF.CalHVActualUpDown. Running order of a lap from the post
	// (gRunHVDist): StraightB to RoundA_Start, RoundA, RoundB, RoundC to RoundC_End, StraightC to
	// RoundD_Start, RoundD, RoundE to RoundE_End, StraightD to RoundF_Start, RoundF to RoundF_End and
	// StraightA to the post; 1451.5 m at the rail. A Round turns right round its Origin at its Radius
	// through the sweep that MainF gives it, its Length the arc at the rail; a Straight's Length is
	// the distance between its ends and its Angle the heading (yaw) on it. Start chutes, each run in
	// a straight line to the point where it joins: 1000Start and 2400Start to RoundE_End along
	// StraightD's line, 1200Start to RoundC_End, 1800Start to RoundF_End; each lies as far from it as
	// the race's distance leaves, so that counting the parts back from the post (RunF.PrepareDistance)
	// puts the end of the chute at its length. The 1650 m starts on StraightA 198.5 m before the post,
	// the 2200 m on StraightD. Each start lies 1 to 3 m from its gate in MainF.SetGatePos.
	public static Vector3 gRunHV1000Start = new Vector3(-12546.21f, 0, -23807.72f);
	public static Vector3 gRunHV1200Start = new Vector3(8304.47f, 0, -32485.89f);
	public static Vector3 gRunHV1800Start = new Vector3(5949.83f, 0, 26490.36f);
	public static Vector3 gRunHV2400Start = new Vector3(-12524.28f, 0, -18657.45f);
	public static float[] gRunHVAfterPartDistance = new float[15];
	public static Vector3 gRunHVDist = new Vector3(17021f, 0, -6554f);
	public static float[] gRunHVPartDistance = new float[15];
	public static float gRunHVRoundA_Length = 4886.92f;
	public static Vector3 gRunHVRoundA_Origin = new Vector3(8524.68f, 0, -12652.32f);
	public static float gRunHVRoundA_Radius = 10000;
	public static Vector3 gRunHVRoundA_Start = new Vector3(17979.86f, 0, -9396.64f);
	public static float gRunHVRoundB_Length = 14589.12f;
	public static Vector3 gRunHVRoundB_Origin = new Vector3(749.13f, 0, -12049.22f);
	public static float gRunHVRoundB_Radius = 17785;
	public static Vector3 gRunHVRoundC_End = new Vector3(-2976.86f, 0, -27927.93f);
	public static float gRunHVRoundC_Length = 14841.58f;
	public static Vector3 gRunHVRoundC_Origin = new Vector3(2711.54f, 0, -13848.65f);
	public static float gRunHVRoundC_Radius = 15185;
	public static float gRunHVRoundD_Length = 4537.86f;
	public static Vector3 gRunHVRoundD_Origin = new Vector3(-157.98f, 0, -18281.49f);
	public static float gRunHVRoundD_Radius = 10000;
	public static Vector3 gRunHVRoundD_Start = new Vector3(-3904.04f, 0, -27553.33f);
	public static Vector3 gRunHVRoundE_End = new Vector3(-12492.21f, 0, -11127.75f);
	public static float gRunHVRoundE_Length = 14974.92f;
	public static Vector3 gRunHVRoundE_Origin = new Vector3(9507.79f, 0, -11127.75f);
	public static float gRunHVRoundE_Radius = 22000;
	public static Vector3 gRunHVRoundF_End = new Vector3(7767.3f, 0, 21065.7f);
	public static float gRunHVRoundF_Length = 28827.25f;
	public static Vector3 gRunHVRoundF_Origin = new Vector3(-2050.45f, 0, 17875.72f);
	public static float gRunHVRoundF_Radius = 10323;
	public static Vector3 gRunHVRoundF_Start = new Vector3(-12367.16f, 0, 18235.99f);
	public static float gRunHVStraightA_Angle = 161.477f;
	public static float gRunHVStraightA_Length = 29128.66f;
	public static float gRunHVStraightB_Angle = 161.36f;
	public static float gRunHVStraightB_Length = 3000;
	public static float gRunHVStraightC_Angle = 292;
	public static float gRunHVStraightC_Length = 1000;
	public static float gRunHVStraightD_Angle = 0.244f;
	public static float gRunHVStraightD_Length = 29364;
	public static string[] gRunJockeyAction = new string[18];
	public static int gRunTempInterval;
	public static int gScreenShow;
	public static int gScreenShowPrev;
	public static string gSep = "|";
	public static float gTimeElapsed;
	public static string gUTF8 = "{[";
	public static int gViewerMode;

	public virtual void Main()  {
	}
}
