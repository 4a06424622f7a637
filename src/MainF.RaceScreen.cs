/*
 * Race-screen part of MainF: formats race times, loads the race and result textures, resets
 * per-horse and gate state before a race, and places the horse, jockey, pointer and gate objects
 * each frame. ShatinScr_Start runs first; it calls GUI_Init (textures), SetGatePos and
 * RunF.InitRunVariable, resets slots 1 to 14, and sets the main camera by RunV.gRacLand.
 * ShatinScr_RenderAll then reads RunV horse distances after CalHorsePos and turns them into world
 * transforms, branching on gRacLand == 2 for both the position helper and the axis mapping. Arrays
 * are used from index 1, and the gate object is destroyed once the horse in gRacRunSortHor[1]
 * passes a land- and distance-dependent mark.
 */
using System;
using UnityEngine;

public partial class MainF : MonoBehaviour
{
	/// <summary>
	/// Formats a time in milliseconds as m:ss plus lRoundUp fraction digits, or s plus fraction
	/// under one minute. Zero or negative input gives an empty string. Example, lTime 83456 and
	/// lRoundUp 2: minutes 83456/1000/60 = 1, seconds 83 % 60 = 23, last three digits 456, giving
	/// "1:23.45".
	/// </summary>
	public virtual string DispRacTime(long lTime, int lRoundUp)
	{
		double toMin;
		double toSec;
		double toMilSec;
		
		string strMinCal = null;
		string strSecCal = null;
		string strMilSecCal = null;
		string lTimeNow = null;
		
		if ((int) lTime == 0 || lTime <= -1L)
		{
			lTimeNow = string.Empty;
		}
		else
		{
			lTime = (long) PubF.Round(lTime, 0);
			toMin = PubF.Int(lTime / 1000L / 60L);
			strMinCal = toMin.ToString();
			toSec = PubF.Int(lTime / 1000L) % 60L;
			strSecCal = toSec.ToString();
			// The last three digits are read back as a number and then padded again with "000", so
			// 5007 yields "007" rather than "7" and short values such as 45 become "045".
			toMilSec = PubF.Val(PubF.Right(PubF.CStr(lTime), 3));
			strMilSecCal = PubF.Right((("000" + toMilSec.ToString())), 3);
			if (toMin > 0)
			{
				// Seconds are padded to two digits only when minutes are shown, so 62050 gives
				// "1:02.0" with lRoundUp 1, while 2050 gives "2.0".
				strSecCal = PubF.Right((("0" + strSecCal.ToString())), 2);
				lTimeNow = strMinCal + ":" + strSecCal + "." + PubF.Left(strMilSecCal, lRoundUp);
			}
			else
			{
				lTimeNow = strSecCal + "." + PubF.Left(strMilSecCal, lRoundUp);
			}
		}
		return lTimeNow;
	}

	/// <summary>
	/// Same format as DispRacTime without the minute split, so 83456 with lRoundUp 2 gives "83.45".
	/// </summary>
	public virtual string DispRacTime2(long lTime, int lRoundUp)
	{
		double toSec;
		double toMilSec;
		
		string strSecCal = null;
		string strMilSecCal = null;
		string DispStr = null;
		if ((int) lTime == 0 || lTime <= -1L)
		{
			DispStr = string.Empty;
		}
		else
		{
			lTime = (long) PubF.Round(lTime, 0);
			toSec = PubF.Int(lTime / 1000L);
			strSecCal = toSec.ToString();
			toMilSec = PubF.Val(PubF.Right(PubF.CStr(lTime), 3));
			strMilSecCal = PubF.Right((("000" + toMilSec.ToString())), 3);
			DispStr = strSecCal + "." + PubF.Left(strMilSecCal, lRoundUp);
		}
		return DispStr;
	}

	public virtual void LoadPrivateTexture()
	{
		int cnt;
		
		// A gLang of 1 loads the _ENG variants of the four text-bearing textures; any other value
		// loads the _CHI variants.
		if (RunV.gLang == 1)
		{
			TexResult_heading = (Texture) Resources.Load("Result_heading_ENG");
			TexRace_last200m = (Texture) Resources.Load("Race_last200m_ENG");
			TexTP_new_select03_uploading = (Texture) Resources.Load("TP_new_select03_uploading_ENG");
			TexTP_new_select03_connect_FB = (Texture) Resources.Load("TP_new_select03_connect_FB_ENG");
		}
		else
		{
			TexResult_heading = (Texture) Resources.Load("Result_heading_CHI");
			TexRace_last200m = (Texture) Resources.Load("Race_last200m_CHI");
			TexTP_new_select03_uploading = (Texture) Resources.Load("TP_new_select03_uploading_CHI");
			TexTP_new_select03_connect_FB = (Texture) Resources.Load("TP_new_select03_connect_FB_CHI");
		}

		TexTP_connect_FB_sign = (Texture) Resources.Load("TP_connect_FB_sign");
		TexTP_new_select03_connect_FB_bar = (Texture) Resources.Load("TP_new_select03_connect_FB_bar");

		TexResult_bar = (Texture) Resources.Load("Result_bar");
		TexResult_bar1 = (Texture) Resources.Load("Result_bar1");
		TexResult_bar2 = (Texture) Resources.Load("Result_bar2");
		TexResult_share = (Texture) Resources.Load("Result_facebook");
		TexResult_share_light = (Texture) Resources.Load("TP_facebook_light");
		//result end
		TexRace_box[1] = (Texture) Resources.Load("Race_box1");
		TexRace_box[2] = (Texture) Resources.Load("Race_box2");
		TexRace_box[3] = (Texture) Resources.Load("Race_box3");
		TexRace_box[4] = (Texture) Resources.Load("Race_box4");
		TexRace_box5_14 = (Texture) Resources.Load("Race_box5_14");
		TexRace_box_light = (Texture) Resources.Load("Race_box_light");

		// One number texture per racing horse, so TexRace_box_no needs at least gNoofRacingHorse +
		// 1 slots.
		for (cnt = 1; cnt <= RunV.gNoofRacingHorse; ++cnt)
			TexRace_box_no[cnt] = (Texture) Resources.Load("Race_box_no" + cnt);

		TexRace_box_selected_light = (Texture) Resources.Load("Race_box_selected_light");
		TexRace_cancel = (Texture) Resources.Load("Race_cancel");
		TexRace_cancel_light = (Texture) Resources.Load("Race_cancel_light");
		TexRace_music_light = (Texture) Resources.Load("Race_music_light");
		TexRace_music_OFF = (Texture) Resources.Load("Race_music_OFF");
		TexRace_music_ON = (Texture) Resources.Load("Race_music_ON");
		TexRace_pause = (Texture) Resources.Load("Race_pause");
		TexRace_play = (Texture) Resources.Load("Race_play");
		TexRace_play_pause_light = (Texture) Resources.Load("Race_play_pause_light");
		TexResult_back_light = (Texture) Resources.Load("undo_light");
		TexRace_last200m_light = (Texture) Resources.Load("Race_last200m_light");

		TexMM_BG = (Texture2D) Resources.Load("MM_BG");

		TexMM_Line = (Texture2D) Resources.Load("MM_Line");
		TexMM_Mine = (Texture2D) Resources.Load("MM_Mine");
		TexMM_OtherP = (Texture2D) Resources.Load("MM_OtherP");

		// These two loops are bounded by the array lengths, so resizing TexMM_Distance or TexMM_No
		// changes how many MM_Distance n / MM_No n resources are requested; slot 0 stays empty.
		for (cnt = 1; cnt < TexMM_Distance.Length; ++cnt)
			TexMM_Distance[cnt] = (Texture2D) Resources.Load("MM_Distance" + cnt);

		for (cnt = 1; cnt < TexMM_No.Length; ++cnt)
			TexMM_No[cnt] = (Texture2D) Resources.Load("MM_No" + cnt);
	}

	public virtual void ShatinScr_Init()
	{
		// Four fixed origins share x and y; their z values come in pairs 500 apart (55000/55500
		// and 105000/104500).
		lOrigin1.x = 17381.2f;
		lOrigin1.y = 32;
		lOrigin1.z = 55000;
		lOrigin2.x = 17381.2f;
		lOrigin2.y = 32;
		lOrigin2.z = 105000;
		lOrigin3.x = 17381.2f;
		lOrigin3.y = 32;
		lOrigin3.z = 55500;
		lOrigin4.x = 17381.2f;
		lOrigin4.y = 32;
		lOrigin4.z = 104500;
	}

	public virtual void GUI_Init() => LoadPrivateTexture();

	/// <summary>
	/// Resets a race before the first render: textures, gate position and run variables are set up
	/// before the per-horse values below are cleared.
	/// </summary>
	public virtual void ShatinScr_Start()
	{
		int cnt1;
		GUI_Init();
		SetGatePos();
		RunF.InitRunVariable();
		// Always resets 14 slots regardless of gNoofRacingHorse. Starting x is 200 + n * 150, so
		// horse 1 sits at 350 and horse 14 at 2300.
		for (cnt1 = 1; cnt1 <= 14; ++cnt1)
		{
			lHorsePos[cnt1] = new UnityEngine.Vector3((200f + cnt1 * 150f), 32f, 0f);
			lHorseRot[cnt1] = new UnityEngine.Vector3(0f, 180f, 0f);
			lHorseCamRot[cnt1] = new UnityEngine.Vector3(0f, 180f, 0f);
			lHorseLRRotY[cnt1] = 0;
			lHorseLRRotZ[cnt1] = 0;
			lHorseLRBoomMoveZ[cnt1] = 0;
			lHorseLRBoomZ[cnt1] = 0;
			lShadowCount[cnt1] = 1;
			RunV.gRacRunImageStr[cnt1] = string.Empty;
			RunV.gRacUserAction[cnt1] = string.Empty;
			RunV.gRacUserActionPrev[cnt1] = string.Empty;
			RunV.gRacUserActionClick[cnt1] = string.Empty;
			RunV.gRacHorRunningAdditionAdj[cnt1] = 0;
			RunV.gRacRunReduceTopPowerCur[cnt1] = 0;
			RunV.gRacRunAddCoverTopPowerCur[cnt1] = 0;
			RunV.gRacRunSortHor[cnt1] = 0;
			RunV.gRacRunSortVer[cnt1] = 0;
		}
		// Random.value can reach 1.0, so each gate counter starts anywhere from 1 to 301.
		lGateStartingFlag = (int) (UnityEngine.Random.value * 300) + 1;
		lGateStartingUp = true;
		lGateControlFlag = (int) (UnityEngine.Random.value * 300) + 1;
		lGateControlUp = false;
		lGateDelateOK = false;
		RunV.gGateOpen = false;
		lGateColor = 0;
		lGateDelateCount = 0;
		lGateHide = false;
		lTakePhoto = false;
		lResultScreen = false;
		lExit = false;
		lPace = 0;
		SoundF.gGateOpenSound = false;
		SoundF.gSoundOpen = true;
		lRunCountDownFlag = 0;
		lRunCurCamMove = 0;
		lRunCamMove = 0;
		lRunCamRotY = 0;
		lScreenUpDownMove = 1;
		lScreenUpDown = 0;
		lLast400CamMove = 0;
		lCCOldStatus = 0;
		lCCStatus = 0;
		lRunViewerFocusHorse = 0;

		// Lands 1 and 3 share one camera pose and land 2 has its own; any other land keeps
		// whatever gMainCamPos and gMainCamRot already hold.
		if (RunV.gRacLand == 1 || RunV.gRacLand == 3)
		{
			RunV.gMainCamera = Camera.main;
			RunV.gMainCamPos = new UnityEngine.Vector3(1019.725f, 5.005312f, -19.28081f);
			RunV.gMainCamRot = new UnityEngine.Vector3(7.952269f, 250.5684f, 359.8602f);
		}
		else if (RunV.gRacLand == 2)
		{
			RunV.gMainCamera = Camera.main;
			RunV.gMainCamPos = new UnityEngine.Vector3(180.3656f, 4.086757f, -72.03503f);
			RunV.gMainCamRot = new UnityEngine.Vector3(19.241f, 300.1545f, 360.7122f);
		}

		Camera.main.transform.position = RunV.gMainCamPos;
		// The rotation is reset to identity and then gMainCamRot is added one Euler axis at a
		// time, x, then y, then z.
		Camera.main.transform.rotation = Quaternion.identity;
		var camAnglesX = Camera.main.transform.eulerAngles;
		camAnglesX.x += RunV.gMainCamRot.x;
		Camera.main.transform.eulerAngles = camAnglesX;
		var camAnglesY = Camera.main.transform.eulerAngles;
		camAnglesY.y += RunV.gMainCamRot.y;
		Camera.main.transform.eulerAngles = camAnglesY;
		var camAnglesZ = Camera.main.transform.eulerAngles;
		camAnglesZ.z += RunV.gMainCamRot.z;
		Camera.main.transform.eulerAngles = camAnglesZ;
		Camera.main.fieldOfView = 30f;
		lControlHorseCamNo = 1;
		RunV.gRacHaveRunning = true;
		lTempAction = string.Empty;
		Prepare_FootPrint();
		Prepare_RunningParticle();
		Prepare_HorseDefaultHead();
		Prepare_JockeyDefaultHead();
		// Status 4 is below the 5 that ShatinScr_RenderAll requires before it starts driving the
		// viewer camera.
		RunV.gRacStatus = 4;
		if (RunV.gViewerMode > 0)
			RunV.gRunTempInterval = 45;
		else
			RunV.gRunTempInterval = 45;
		lRunningSoundVolume = 0.5f;
		lRunningSoundUpDown = 1;
		
		// Replay arrays and their counters are cleared together so a new recording starts at zero.
		RunV.gRacReplayHorArr.clear();
		RunV.gRacReplayVerArr.clear();
		RunV.gRacReplayImageNoArr.clear();
		RunV.gRacReplayCurSpeedArr.clear();
		RunV.gRacReplayHorCount = 0;
		RunV.gRacReplayVerCount = 0;
		RunV.gRacReplayImageNoCount = 0;
		RunV.gRacReplayCurSpeedCount = 0;
	}

	public virtual void ShatinScr_RenderAll()
	{
		int cnt;
		
		// The drawing block below runs only if lGetOnlineValue is still true after CalHorsePos.
		lGetOnlineValue = true;
		CalHorsePos();
		if (!lProgramClose)
		{
			int land;
			if (lGetOnlineValue)
			{
				if (lRunViewerFocusHorse == 0)
				{
					// With no focused horse the pointer is moved to y = -1000 instead of being
					// disabled.
					var pointerPos = lHorsePointer.transform.position;
					pointerPos.y = -1000;
					lHorsePointer.transform.position = pointerPos;
				}
				for (cnt = 1; cnt <= RunV.gNoofRacingHorse; ++cnt)
				{
					// gRacDistance is multiplied by 100 to match gRacRunHor units. For a 1200 race
					// the threshold is 115000; beyond it the displayed distance is reduced by
					// RunF.CalDispHor.
					if (RunV.gRacRunHor[cnt] < RunV.gRacDistance * 100 - 5000)
						RunV.gRacRunActualHor[cnt] = (float) RunV.gRacRunHor[cnt];
					else
						RunV.gRacRunActualHor[cnt] = (float) (RunV.gRacRunHor[cnt] - RunF.CalDispHor(cnt));
					if (RunV.gRacLand == 2)
					{
						// Land 2 scales only x and z by 1/100 and keeps y as is.
						CalHVActualHorPosition(cnt, false, 0f, 0f, false, 0f, 0f);
						gRunHorse[cnt].transform.position = new UnityEngine.Vector3(lHorsePos[cnt].x / 100, lHorsePos[cnt].y, lHorsePos[cnt].z / 100);
						gRunHorse[cnt].transform.rotation = Quaternion.identity;
						var horseAngles = gRunHorse[cnt].transform.eulerAngles;
						horseAngles.y += lHorseRot[cnt].y;
						gRunHorse[cnt].transform.eulerAngles = horseAngles;
						gRunJockey[cnt].transform.position = new UnityEngine.Vector3(lHorsePos[cnt].x / 100, lHorsePos[cnt].y, lHorsePos[cnt].z / 100);
						gRunJockey[cnt].transform.rotation = Quaternion.identity;
						var jockeyAngles = gRunJockey[cnt].transform.eulerAngles;
						jockeyAngles.y += lHorseRot[cnt].y;
						gRunJockey[cnt].transform.eulerAngles = jockeyAngles;
					}
					else
					{
						// Other lands map race x to world -z and race z to world x, scale every
						// axis by 1/100, and turn yaw by -90 degrees to match that swap.
						CalActualHorPosition(cnt, false, 0f, 0f, false, 0f, 0f);
						gRunHorse[cnt].transform.position = new UnityEngine.Vector3(lHorsePos[cnt].z / 100, lHorsePos[cnt].y / 100, lHorsePos[cnt].x / -100);
						gRunHorse[cnt].transform.rotation = Quaternion.identity;
						gRunHorse[cnt].transform.eulerAngles = new UnityEngine.Vector3(0f, (lHorseRot[cnt].y - 90f), 0f);
						gRunJockey[cnt].transform.position = new UnityEngine.Vector3(lHorsePos[cnt].z / 100, lHorsePos[cnt].y / 100, lHorsePos[cnt].x / -100);
						gRunJockey[cnt].transform.rotation = Quaternion.identity;
						gRunJockey[cnt].transform.eulerAngles =
							new UnityEngine.Vector3(0f, (lHorseRot[cnt].y - 90f), 0f);
					}

					// Pausing stops only the running particles; footprints and animation updates
					// still run for each horse.
					if (!lProgramPause)
						Draw_RunningParticle(cnt);
					Draw_FootPrint(cnt);
					ChangeAnimationAction(cnt);
					ChangeAnimationSpeed(cnt);
				}
				
				// The pointer copies the focused horse's transform, is tipped -90 degrees on x and
				// dropped 1.2 units.
				if (lRunViewerFocusHorse > 0)
				{
					lHorsePointer.transform.position = gRunHorse[lRunViewerFocusHorse].transform.position;
					lHorsePointer.transform.rotation = gRunHorse[lRunViewerFocusHorse].transform.rotation;
					var pointerAngles = lHorsePointer.transform.eulerAngles;
					pointerAngles.x -= 90f;
					lHorsePointer.transform.eulerAngles = pointerAngles;
					var pointerPos = lHorsePointer.transform.position;
					pointerPos.y -= 1.2f;
					lHorsePointer.transform.position = pointerPos;
				}

				SoundControl();
			}

			// The viewer camera is driven only after gRacStatus passes 5, using the land-2 variant
			// where needed.
			if (RunV.gRacStatus > 5)
			{
				if (RunV.gRacLand == 2)
					getHVViewerCam();
				else
					getViewerCam();
			}

			HorseHeadMove();
			JockeyHeadMove();
			
			// Checked only until the gate is destroyed; lGateHide then stays true until
			// ShatinScr_Start clears it.
			if (!lGateHide)
			{
				land = RunV.gRacLand;
				if (land == 1)
				{
					// Land 1, distances 2000 to 2400 inclusive: once the gate is open, it hides
					// when the horse stored first in gRacRunSortHor passes gRacLastDistance[10] -
					// 60000; other distances use gRacLastDistance[4].
					if (!(RunV.gRacDistance < 2000) && !(RunV.gRacDistance > 2400))
					{
						if (RunV.gGateOpen && !(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] <=
						                                         RunV.gRacLastDistance[10] - 60000))
							lGateHide = true;
					}
					else if (RunV.gGateOpen &&
					         !(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] <= RunV.gRacLastDistance[4]))
						lGateHide = true;
				}
				else if (land == 2)
				{
					// Land 2 uses the band 1650 to 2400 and a smaller offset of 20000.
					if (!(RunV.gRacDistance < 1650) && !(RunV.gRacDistance > 2400))
					{
						if (RunV.gGateOpen && !(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] <=
						                                         RunV.gRacLastDistance[10] - 20000))
							lGateHide = true;
					}
					else if (RunV.gGateOpen &&
					         !(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] <= RunV.gRacLastDistance[4]))
						lGateHide = true;
				}
				else if (land == 3)
				{
					// Land 3 uses the band 1650 to 2000 with the 60000 offset.
					if (!(RunV.gRacDistance < 1650) && !(RunV.gRacDistance > 2000))
					{
						if (RunV.gGateOpen && !(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] <=
						                                         RunV.gRacLastDistance[10] - 60000))
							lGateHide = true;
					}
					else if (RunV.gGateOpen &&
					         !(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] <= RunV.gRacLastDistance[4]))
						lGateHide = true;
				}

				// The gate object is destroyed outright, so it cannot be shown again during this
				// race.
				if (lGateHide)
					Destroy(gGateObject);
			}
		}
	}

}
