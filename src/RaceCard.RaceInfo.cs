/*
 * Manages the race card screen for the race indexed by RunV.gRacNo, with most state kept in static
 * StartupF and RunV fields. It builds the tip list for the card, either system tips or the user's
 * saved input, selected by gSelectTip 1 or 2, and passes the chosen tip string to
 * getHorseDataFromTipStr. It also copies track, distance and runner count into RunV. OnGUI draws
 * the background, header and runner rows every frame, then dispatches on gRaceCardScreen to an
 * overlay, a scene load or a message box, and finally routes mouse input. Update advances a
 * version check state machine in parallel.
 */
using UnityEngine;
using System;

public partial class RaceCard
{
	/// <summary>
	/// Rebuilds a list of matching system tips, numbered from 1 with no gaps, and keeps the
	/// previous selection by its source index rather than its line number. For example, if the
	/// selected line pointed at source tip 5 and source 5 is now the third match, gCurTipLineNo
	/// becomes 3.
	/// </summary>
	public virtual void PrepareSystemTips()
	{
		int j = 0;
		int lSourceTipNo;

		if (RunV.gRacNo <= 0 || gSelectTip != 1)
			return;

		// Must be read before the loop below clears gSysTempTipNo, or the previous selection is
		// lost.
		lSourceTipNo = StartupF.gSysTempTipNo[gCurTipLineNo];

		// The lists are 1-based, so slot 0 is never cleared or filled.
		for (int i = 1; i < lSysTipRace.Length; i++)
		{
			StartupF.gSysTempTipNo[i] = 0;
			lSysTipEName[i] = string.Empty;
			lSysTipCName[i] = string.Empty;
			lSysTipRace[i] = string.Empty;
			lSysTipResult[i] = string.Empty;
		}
		
		j = 0;
		gCurTipLineNo = 0;
		// Keeps only tips whose string number matches the loaded gStrNo and that have an entry for
		// this race. j counts the matches, so entries pack into slots 1..j.
		for (int i = 1; i < StartupF.gSysTipStrNo.Length; i++)
		{
			if (StartupF.gSysTipStrNo[i] == StartupF.gStrNo && StartupF.gSysTipRace[i, RunV.gRacNo] != string.Empty)
			{
				j += 1;
				if (lSourceTipNo == i)
					gCurTipLineNo = j;
				
				StartupF.gSysTempTipNo[j] = i;
				lSysTipEName[j] = StartupF.gSysTipEName[i];
				lSysTipCName[j] = StartupF.gSysTipCName[i];
				lSysTipRace[j] = StartupF.gSysTipRace[i, RunV.gRacNo];
				// The raw entry is passed to PubF.getData with "/". Element 1 is kept as the race
				// string and element 0 as the result, and RunV.gGDArr is overwritten as a side
				// effect.
				RunV.gGDArr = PubF.getData(lSysTipRace[j], "/");
				lSysTipRace[j] = RunV.gGDArr[1];
				lSysTipResult[j] = RunV.gGDArr[0];
			}
		}

		
		
		if (gCurTipLineNo > 0 && lSysTipRace[gCurTipLineNo] != string.Empty)
			getHorseDataFromTipStr(lSysTipRace[gCurTipLineNo], RunV.gRacNo, false);
		else if (lSysTipRace[1] != string.Empty)
		{
			gCurTipLineNo = 1;
			getHorseDataFromTipStr(lSysTipRace[1], RunV.gRacNo, false);
		}
	}
	
	/// <summary>
	/// Resets gCurUserInputNo before the guard, so it reads 0 even when user input is not the
	/// active source. Only slot 1 of the race is ever loaded, and the final true flag marks it as
	/// user input.
	/// </summary>
	public virtual void PrepareUserInput()
	{
		gCurUserInputNo = 0;
		if (RunV.gRacNo <= 0 || gSelectTip != 2 )
			return;
		
		if (StartupF.gUserInputStrNo[1, RunV.gRacNo] == StartupF.gStrNo && StartupF.gUserInputRace[1, RunV.gRacNo] != string.Empty)
		{
			gCurUserInputNo = 1;
			getHorseDataFromTipStr(StartupF.gUserInputRace[1, RunV.gRacNo], RunV.gRacNo, true);
		}
	}
	
	/// <summary>
	/// Removes one slot from the race's ten user input slots by shifting each later slot down by
	/// one. For example, deleting slot 3 moves 4 into 3 and so on up to 10 into 9, then clears slot
	/// 10. Reading j+1 up to 10 requires the first array dimension to hold index 10.
	/// </summary>
	public virtual void DeleteUserInput(int lCurUserInputNo)
	{
		for (int j = lCurUserInputNo; j <= 9; j++)
		{
			StartupF.gUserInputStrNo[j, RunV.gRacNo] = StartupF.gUserInputStrNo[j+1, RunV.gRacNo];
			StartupF.gUserInputRace[j, RunV.gRacNo] = StartupF.gUserInputRace[j+1, RunV.gRacNo];
			StartupF.gUserInputUpdateTime[j, RunV.gRacNo] = StartupF.gUserInputUpdateTime[j+1, RunV.gRacNo];
		}
		
		StartupF.gUserInputStrNo[10, RunV.gRacNo] = 0;
		StartupF.gUserInputRace[10, RunV.gRacNo] = string.Empty;
		StartupF.gUserInputUpdateTime[10, RunV.gRacNo] = string.Empty;
		
		// The selection always returns to slot 1 after a delete. If that slot is now empty, the
		// card switches back to system tips.
		gCurUserInputNo = 1;
		if (string.IsNullOrEmpty(StartupF.gUserInputRace[1, RunV.gRacNo]))
		{
			gCurUserInputNo = 0;
			gSelectTip = 1;
			PrepareSystemTips();
		}
		else
			PrepareUserInput();
	
		// Saves after the screen state is rebuilt and sets gHaveSaveTips to record that a save
		// happened.
		StartupF.SaveUserInput(RunV.gRacNo);
		gHaveSaveTips = true;
	}
	
	/// <summary>
	/// Always resets interval, class and weather to the fixed values 0, 8 and 2. In mode 1, land
	/// comes from the venue and, at the first venue, from whether the race track string is "AWT".
	/// Any other venue string leaves gRacLand unchanged. Other modes use land 1 and the distance in
	/// slot 0.
	/// </summary>
	public virtual void getDistanceLand()
	{
		RunV.gRacInt = 0;
		RunV.gRacClass = 8;
		RunV.gRacWeather = 2;
		
		if(StartupF.gMode ==1)
		{
			if(StartupF.gStrEngVenue == "Sha Tin")
			{
				if(StartupF.gSRacETrack[RunV.gRacNo] == "AWT")
					RunV.gRacLand = 3;
				else
					RunV.gRacLand = 1;
			}
			else if(StartupF.gStrEngVenue == "Happy Valley")
			   RunV.gRacLand = 2;
			
			RunV.gRacDistance = StartupF.gSRacDistance[RunV.gRacNo];
		}
		else
		{
			// set the land to SaTin
			RunV.gRacLand = 1;
			RunV.gRacDistance = StartupF.gSRacDistance[0];
		}
	}

	/// <summary>
	/// Counts slots 1..14 whose string number and runner number are both positive. The draw loops
	/// use this count as their upper slot bound.
	/// </summary>
	public virtual void getNoofRacingHorse()
	{
		RunV.gNoofRacingHorse = 0;
		for (int i = 1; i <= 14; i++)
		{
			if(StartupF.gSRunStrNo[RunV.gRacNo,i] > 0 && StartupF.gSRunNo[RunV.gRacNo,i] > 0)
			    RunV.gNoofRacingHorse ++;
		}
	}
	
	/// <summary>
	/// While the race, tip and how-to-play guards pass, status 1 moves to 2 and calls
	/// CheckNewVersion once. Status 2 then polls until the network reports status 0 and finished,
	/// and the reply contains RunV.gInd, before TCPSocketProcess runs.
	/// </summary>
	public virtual void Update()
	{
		bool lDefaultTip =true;
		
		if (RunV.gRacNo != 0)
		{
			if (lHaveDefaultTip == lDefaultTip 
			    && StartupF.gShowHowToPlay == 0 
			    && !gStopCheckVersion 
			    && !gNeverStopCheckVersion)
			{
				if (gCheckVersionStatus == 1)
				{
					// The status is set before the call so later frames do not start a second
					// check.
					gCheckVersionStatus = 2;
					CheckNewVersion();
				}
				else if (gCheckVersionStatus == 2)
				{
					if (NetF.gNetStatus == 0 && NetF.gNetFinish == lDefaultTip)
					{
						if (PubF.inStr(NetF.gNetReceiveStr,RunV.gInd) > 0)
							TCPSocketProcess();
					}	
				}
			}	
		}
	}
	
	public virtual void OnGUI()
	{
		bool lDefaultTip =true;
		// Frame time in milliseconds, used below to count down lPressHold.
		RunV.gTimeElapsed = Time.deltaTime *1000;

		GUI.skin = PubF.MainSkin[RunV.gLang];

		// Only screens 1 and 9 draw the card in full colour. Every other screen greys it because
		// an overlay sits on top.
		if (gRaceCardScreen == 1 || gRaceCardScreen == 9)
		{
			lDefaultColor = Color.white;
			lYellowColor = Color.yellow;
			lWhiteColor = new Color(1,1,1,0.9f);
		}
		else
		{
			lDefaultColor = Color.gray;
			lYellowColor = Color.gray;
			lWhiteColor = Color.gray;
		}

		GUI.color = lDefaultColor;

		// Immediate mode GUI draws in call order, so the card layers come first and overlays,
		// message boxes and input handling follow.
		DrawBG();
		DrawRaceInfo();
		if (RunV.gRacNo == 0)
			DrawCase();
		DisplayRaceInfo();
		DrawSelectGrid();
		DrawPopMenu();
		

		// The new version screen (10) replaces only the main screen (1), once the check has set
		// gHaveNewVersion.
		if (RunV.gRacNo !=0 && lHaveDefaultTip == lDefaultTip  && StartupF.gShowHowToPlay == 0 && !gStopCheckVersion && !gNeverStopCheckVersion && gHaveNewVersion == lDefaultTip && gRaceCardScreen ==1)
		{
			gRaceCardScreen = 10;
		}
		
		if (!(lHaveDefaultTip))
		{
			DrawTipsMessage();
		}

		if (gRaceCardScreen == 2)
		    DrawSelectRace();
		else if (gRaceCardScreen == 3)
		{
			StartupF.DrawLoadingBar();
			
			// OnGUI runs several times per frame, so lisLoading makes the scene load happen once.
			// Land 2 picks one course scene and every other land picks the other.
			if (!lisLoading)
			{
				lisLoading = true;
				if (RunV.gRacLand == 2)
					Application.LoadLevel("PlayGroun_HK_HappyValley");
				else
					Application.LoadLevel("PlayGround_HK_SaiTin");
			}
		}
		else if (gRaceCardScreen == 4)
			DrawHelp();
		else if (gRaceCardScreen == 5)
			DrawSave();
		else if (gRaceCardScreen == 6)
		{
			if (lHaveDefaultTip == lDefaultTip)
				DrawTips();
		}
		else if (gRaceCardScreen == 7)
		{
			StartupF.DrawLoadingBar();
			if (!lisLoading)
			{
				lisLoading = true;
			    // Clears the undo list before returning to the "Startup" scene.
			    ClearUndoList();
				Application.LoadLevel("Startup");	
			}
		}
		else if (gRaceCardScreen == 9)
			DrawInputHints();
		else if (gRaceCardScreen == 10)
			DrawNewVersion();
		


		if (gDisplayErrMsg == lDefaultTip)
		{
			// Each message number maps to English lines followed by Chinese lines. A number not
			// listed shows no box.
			int lCaseNo = lMsgNo;
			
			if (lCaseNo == 1) StartupF.DisplayMsgBox("Barrier Draw information not available. Please try again later.",string.Empty, "   暫時未能提供排位抽籤結果。   請稍後再試。",string.Empty);
			else if (lCaseNo == 2) StartupF.DisplayMsgBox("There may be a problem with Facebook connection. Please try again later.",string.Empty, "  連接至Facebook時發生問題，  請稍後再試。",string.Empty);
			else if (lCaseNo == 3) StartupF.DisplayMsgBox("   There may be a problem        with your Internet connection.      Please check your Internet connection and try again.",string.Empty,"無法連接到網絡，請檢查你的網絡連線並重新嘗試。",string.Empty);
			else if (lCaseNo == 4) StartupF.DisplayMsgBox("There was an error downloading the data. Please try again later.",string.Empty,  "   下載排位表時發生錯誤，   請稍後再試。",string.Empty);
			else if (lCaseNo == 5) StartupF.DisplayMsgBox("Email address Registered",string.Empty, "電郵地址已登記",string.Empty);
			else if (lCaseNo == 6) StartupF.DisplayMsgBox("Email address registered in other devices",string.Empty, "電郵地址已在其他裝置內登記",string.Empty);
			else if (lCaseNo == 7) StartupF.DisplayMsgBox("Facebook feature is only available on IOS and Android version",string.Empty, "Facebook 功能只適用於 IOS 及 Android 版本",string.Empty);
			else if (lCaseNo == 8) StartupF.DisplayMsgBox("Enter the email address",string.Empty, "輸入電郵地址",string.Empty);
			else if (lCaseNo == 9) StartupF.DisplayMsgBox("Enter the nick name",string.Empty, "輸入用戶名",string.Empty);
			else if (lCaseNo == 10) StartupF.DisplayMsgBox("Email address invalid",string.Empty, "電郵地址格式錯誤",string.Empty);
			else if (lCaseNo == 11) StartupF.DisplayMsgBox("Email address is too long",string.Empty, "電郵地址太長",string.Empty);
			else if (lCaseNo == 12) StartupF.DisplayMsgBox("Nick name is too long","Maximum 20 characters", "用戶名太長","最多 20 個字母或符號");
			else if (lCaseNo == 13) StartupF.DisplayMsgBox("Registration is successful",string.Empty, "登記成功",string.Empty);
			else if (lCaseNo == 14) StartupF.DisplayMsgBox("Email address does not exist", string.Empty, "電郵地址不存在",string.Empty);
			else if (lCaseNo == 15) StartupF.DisplayMsgBox("Email address must be used in","the registration device", "電郵地址必須在登記裝置內使用",string.Empty);
			else if (lCaseNo == 16) StartupF.DisplayMsgBox("Email address does not exist", string.Empty, "電郵地址不存在",string.Empty);
			else if (lCaseNo == 17) StartupF.DisplayMsgBox("Input friend's email address",string.Empty, "輸入朋友電郵地址",string.Empty);
			else if (lCaseNo == 18) StartupF.DisplayMsgBox("Friend has added",string.Empty, "朋友已經加入了",string.Empty);
			else if (lCaseNo == 19) StartupF.DisplayMsgBox("Add friend is successful",string.Empty, "成功新增朋友",string.Empty);
			else if (lCaseNo == 20) StartupF.DisplayMsgBox("Can't add friend","A maximum of 50 people", "不能新增朋友","上限為 50 人");
			else if (lCaseNo == 21) StartupF.DisplayMsgBox("Nick name is too long","Maximum 4 Chinese characters", "用戶名太長","最多 4 個中文字");
		}

		// The how-to-play overlay is drawn only over the main screen.
		if (gRaceCardScreen == 1 && StartupF.gShowHowToPlay == 1)
			StartupF.DrawHowToPlay();

		DrawButtonShine();
		StartupF.DisplaySystemInfo();

		// Help textures loaded for the help screen are released once on return to screen 1.
		if(gRaceCardScreen == 1 && lLoadHelpTexture == lDefaultTip)
		{
			lLoadHelpTexture = false;
			ClearHelpTexture();
		}
		
		// While a press-hold delay remains, input is ignored and the delay drops by each frame's
		// milliseconds, so 300 ms lasts about 19 frames at 16 ms. Afterwards MouseUp runs only
		// when neither MouseMove nor MouseDown handled the event.
		if (lPressHold > 0)
			lPressHold -= RunV.gTimeElapsed;
		else
		{
			GUI.color = Color.white;
			if (!MouseMove() && !MouseDown())
			    MouseUp();
			GUI.color = lDefaultColor;
		}
	}
	
	public virtual void MsgBoxFunc()
	{

	}
	
	/// <summary>
	/// The header texture differs for race 0. The seven bands are 86 px apart from y 118, covering
	/// fourteen 43 px runner rows.
	/// </summary>
	public virtual void DrawBG()
	{
		int i;
		
		if (RunV.gRacNo == 0)
			GUI.DrawTexture(PubF.ARect(0, 0, Texheading_2.width, Texheading_2.height), Texheading_2, ScaleMode.StretchToFill, false);
		else
			GUI.DrawTexture(PubF.ARect(0, 0, Texheading.width, Texheading.height), Texheading, ScaleMode.StretchToFill, false);
	
		for (i=1;i<=7;i++)
			GUI.DrawTexture(PubF.ARect(0, 118+(i-1)*86, TexRaceCard_barBG.width, TexRaceCard_barBG.height), TexRaceCard_barBG, ScaleMode.StretchToFill, false);
	}
	

	
	/// <summary>
	/// Draws the track tag, race number tag, dark overlays for unavailable buttons, and the row
	/// bars. Scratched rows use the _3 bars, race rows the _2 bars, and race 0 the plain bars. A
	/// running style icon is added only for styles 1..4.
	/// </summary>
	public virtual void DrawRaceInfo()
	{
		int lAreaNo;
		int i;
		
		if (RunV.gRacLand == 3)
			GUI.DrawTexture(PubF.ARect(4, 5, Textag_1_mud.width, Textag_1_mud.height), Textag_1_mud, ScaleMode.StretchToFill, true);
		else
			GUI.DrawTexture(PubF.ARect(4, 5, Textag_1_grass.width, Textag_1_grass.height), Textag_1_grass, ScaleMode.StretchToFill, true);
		
		// This bound keeps the index inside TexRacNo_tag.
		if (RunV.gRacNo >= 1 && RunV.gRacNo < TexRacNo_tag.Length)
		{
			if (RunV.gRacLand == 3)
				GUI.DrawTexture(PubF.ARect(750, 3, Texrace_button_Dirt.width, Texrace_button_Dirt.height), Texrace_button_Dirt, ScaleMode.StretchToFill, true);
			
			GUI.DrawTexture(PubF.ARect(747, 5, TexRacNo_tag[RunV.gRacNo].width, TexRacNo_tag[RunV.gRacNo].height), TexRacNo_tag[RunV.gRacNo], ScaleMode.StretchToFill, true, 4);
		}
		
		if (lUndoIndex == 0)
			GUI.DrawTexture(PubF.ARect(1014, 3, Texundo_dark.width, Texundo_dark.height), Texundo_dark, ScaleMode.StretchToFill, true);
	
		if (RunV.gRacNo >= 1 && !lSaveButton)
			GUI.DrawTexture(PubF.ARect(837, 3, TexSave_save_dark.width, TexSave_save_dark.height), TexSave_save_dark, ScaleMode.StretchToFill, true);
		
		if (RunV.gRacNo >= 1 && !lHaveDefaultTip)
		{
			GUI.DrawTexture(PubF.ARect(573, 3, Textips_dark.width, Textips_dark.height), Textips_dark, ScaleMode.StretchToFill, true);
			GUI.DrawTexture(PubF.ARect(1105, 3, Texplay_dark.width, Texplay_dark.height), Texplay_dark, ScaleMode.StretchToFill, true);	
		}

		if (RunV.gRacNo >= 1 && lHaveDefaultTip)
		{
			if (gSelectTip == 2)
			{
				// The tag array is indexed 1..10, matching the ten user input slots.
				if (gCurUserInputNo >= 1 && gCurUserInputNo <= 10)
				    GUI.DrawTexture(PubF.ARect(570, 5, Textips_tagNo[gCurUserInputNo].width, Textips_tagNo[gCurUserInputNo].height), Textips_tagNo[gCurUserInputNo], ScaleMode.StretchToFill, true);
			}

		}

		// lAreaNo toggles only on drawn rows, so striping alternates among runners with a string
		// number. Row y is 118+(i-1)*43, for example 204 for row 3.
		lAreaNo = 1;
		for (i=1;i<=RunV.gNoofRacingHorse;i++)
		{
			if (StartupF.gSRunStrNo[RunV.gRacNo,i]>0)
			{
				if (lAreaNo == 1)
				{
					if (StartupF.gSRunScratch[RunV.gRacNo,i] > 0)
						GUI.DrawTexture(PubF.ARect(0, 118+(i-1)*43, TexRaceCard_bar1_3.width, TexRaceCard_bar1_3.height), TexRaceCard_bar1_3, ScaleMode.StretchToFill, false);
					else if (RunV.gRacNo != 0)
						GUI.DrawTexture(PubF.ARect(0, 118+(i-1)*43, TexRaceCard_bar1_2.width, TexRaceCard_bar1_2.height), TexRaceCard_bar1_2, ScaleMode.StretchToFill, false);
					else
						GUI.DrawTexture(PubF.ARect(0, 118+(i-1)*43, TexRaceCard_bar1.width, TexRaceCard_bar1.height), TexRaceCard_bar1, ScaleMode.StretchToFill, false);
				
					lAreaNo =2;
				}
				else
				{
					if (StartupF.gSRunScratch[RunV.gRacNo,i] > 0)
						GUI.DrawTexture(PubF.ARect(0, 118+(i-1)*43, TexRaceCard_bar2_3.width,  TexRaceCard_bar2_3.height), TexRaceCard_bar2_3, ScaleMode.StretchToFill, false);
					else if (RunV.gRacNo != 0)
						GUI.DrawTexture(PubF.ARect(0, 118+(i-1)*43, TexRaceCard_bar2_2.width,  TexRaceCard_bar2_2.height), TexRaceCard_bar2_2, ScaleMode.StretchToFill, false);
					else
						GUI.DrawTexture(PubF.ARect(0, 118+(i-1)*43, TexRaceCard_bar2.width,  TexRaceCard_bar2.height), TexRaceCard_bar2, ScaleMode.StretchToFill, false);
					lAreaNo = 1;
				}
				
				if (StartupF.gSRunScratch[RunV.gRacNo,i]== 0 && lHaveDefaultTip)
				{
					if (StartupF.gSRunRunningMethod[RunV.gRacNo, i] >= 1 && StartupF.gSRunRunningMethod[RunV.gRacNo, i] <= 4)
						GUI.DrawTexture(PubF.ARect(1158, 118+(i-1)*43, Texstyle[StartupF.gSRunRunningMethod[RunV.gRacNo, i]].width, Texstyle[StartupF.gSRunRunningMethod[RunV.gRacNo, i]].height), Texstyle[StartupF.gSRunRunningMethod[RunV.gRacNo, i]], ScaleMode.StretchToFill, true);
				}
			}
		}
	}
	
	public virtual void DisplayRaceInfo()
	{
		int i;
		
		string lDate = null;
		string lInfo = null;
		string lLessWeight = null;
		
		// The header shows when data is loaded or on race 0. DateTime.Parse throws on text it
		// cannot parse.
		if (StartupF.gStrNo != 0 || RunV.gRacNo == 0)
		{
		    if (StartupF.gSRacDate[RunV.gRacNo] != string.Empty && StartupF.gSRacDate[RunV.gRacNo] != null) 
			{
		        DateTime lRaceDate = DateTime.Parse (StartupF.gSRacDate[RunV.gRacNo]);
				lDate = string.Empty;
				if (RunV.gRacNo == 0)
				{
					if (RunV.gLang == 1)
						lDate = lDate + "Sha Tin (Turf) ";
					else
						lDate = lDate + "沙田 (草地) ";
				}
				else
				{
					if (RunV.gLang == 1)
					{
						lDate = lDate + StartupF.gStrEngVenue + " (";
						lDate = lDate + StartupF.gSRacETrack[RunV.gRacNo] + ") ";
					}
					else
					{
						lDate = lDate + StartupF.gStrChiVenue +" (";
						lDate = lDate + StartupF.gSRacCTrack[RunV.gRacNo] + ") ";
					}
				}
				
				// Day and month print without padding, then the last two year digits, then the
				// first and last two characters of the time, so "1330" becomes "13:30".
				if (RunV.gRacNo != 0)
				{
					lDate = lDate + lRaceDate.Day.ToString() + "/";
					lDate = lDate + lRaceDate.Month.ToString() + "/";
					lDate = lDate + PubF.Right(lRaceDate.Year.ToString(), 2) + " ";
					lDate = lDate + PubF.Left(StartupF.gSRacTime[RunV.gRacNo],2) +":" + PubF.Right(StartupF.gSRacTime[RunV.gRacNo],2);
				}
				
					
				
				lInfo = string.Empty;
				if (RunV.gLang == 1)
				{
					if (RunV.gRacNo > 0)
						lInfo = lInfo + "Race " + RunV.gRacNo.ToString() + ", ";
					
					lInfo = lInfo + StartupF.gSRacEClass[RunV.gRacNo] + ", ";
					lInfo = lInfo + StartupF.gSRacDistance[RunV.gRacNo] + "M";
				}
				else 
				{
					if (RunV.gRacNo > 0)
						lInfo = lInfo + "場次 " + RunV.gRacNo.ToString() + ", ";
					
					lInfo = lInfo + StartupF.gSRacCClass[RunV.gRacNo] + ", ";
					lInfo = lInfo + StartupF.gSRacDistance[RunV.gRacNo] + "米";
				}
			
				if (RunV.gLang == 1)
				{
					PubF.DrawText(lDate, 55, 5, 800, 30,1.2f,1.1f, lYellowColor, lDefaultColor, 3);
					PubF.DrawText(lInfo, 55, 37, 800, 30,1.2f,1.1f, lYellowColor, lDefaultColor, 3);
				}
				else
				{
					PubF.DrawText(lDate, 55, 5, 800, 30,1.2f,1.1f, lYellowColor, lDefaultColor, 3);
					PubF.DrawText(lInfo, 55, 37, 800, 30,1.2f,1.1f, lYellowColor, lDefaultColor, 3);
				}
			}
		}
		
		// On race 0 the columns start further right, for example the draw at 402 instead of 347,
		// and no rating is drawn.
		for (i=1;i<=RunV.gNoofRacingHorse;i++)
		{
			if (StartupF.gSRunStrNo[RunV.gRacNo,i]>0)
			{
				
				PubF.DrawText(i.ToString(), 0, 118+(i-1)*43, 51, 43, 1.1f,1.1f, lWhiteColor, lDefaultColor, 4);

				if (RunV.gRacNo > 0)
				{
					if (RunV.gLang == 1)
						PubF.DrawText(StartupF.gSRunHorEName[RunV.gRacNo,i], 51, 118+(i-1)*43, 296, 43,  0.9f,1.1f,lWhiteColor, lDefaultColor, 4);
					else
					    PubF.DrawText(StartupF.gSRunHorCName[RunV.gRacNo,i], 51, 118+(i-1)*43, 296, 43, 1.3f,1.2f,lWhiteColor, lDefaultColor, 4);
				}
				else
				{
					if (RunV.gLang == 1)
						PubF.DrawText(StartupF.gSRunHorEName[RunV.gRacNo,i], 51, 118+(i-1)*43, 350, 43, 0.9f,1.1f,lWhiteColor, lDefaultColor, 4);
					else
						PubF.DrawText(StartupF.gSRunHorCName[RunV.gRacNo,i], 51, 118+(i-1)*43, 350, 43, 1.3f,1.2f,lWhiteColor, lDefaultColor, 4);
				}
				
				if (StartupF.gSRunScratch[RunV.gRacNo,i]== 0)
				{	
					if (StartupF.gSRunDraw[RunV.gRacNo,i] > 0)
					{
						if (RunV.gRacNo > 0)
					        PubF.DrawText(StartupF.gSRunDraw[RunV.gRacNo,i].ToString(), 347, 118+(i-1)*43, 80, 43, 1.1f, 1.1f, lWhiteColor, lDefaultColor, 4);
						else
							PubF.DrawText(StartupF.gSRunDraw[RunV.gRacNo,i].ToString(), 402, 118+(i-1)*43, 80, 43, 1.1f, 1.1f, lWhiteColor, lDefaultColor, 4);
					}
					
					if (RunV.gRacNo > 0)
						PubF.DrawText(StartupF.gSRunHandWeight[RunV.gRacNo,i].ToString(), 427, 118+(i-1)*43, 64, 43, 1.1f, 1.1f, lWhiteColor, lDefaultColor, 4);
					else
						PubF.DrawText(StartupF.gSRunHandWeight[RunV.gRacNo,i].ToString(), 482, 118+(i-1)*43, 64, 43, 1.1f, 1.1f, lWhiteColor, lDefaultColor, 4);
					
					lLessWeight = string.Empty;
					// A nonzero weight allowance is appended to the jockey name, so 5 gives
					// "Name(-5)".
					if (StartupF.gSRunLessWeight[RunV.gRacNo,i] != 0)
					   lLessWeight = "(-" +StartupF.gSRunLessWeight[RunV.gRacNo,i].ToString()+ ")";
										
					if (RunV.gRacNo > 0)
					{
						if (RunV.gLang == 1)
					        PubF.DrawText(StartupF.gSRunJockeyEName[RunV.gRacNo,i] + lLessWeight, 491, 118+(i-1)*43, 206, 43,0.9f,1.1f, lWhiteColor, lDefaultColor, 4);
						else
							PubF.DrawText(StartupF.gSRunJockeyCName[RunV.gRacNo,i] + lLessWeight, 491, 118+(i-1)*43, 206, 43, 1.3f,1.2f,lWhiteColor, lDefaultColor, 4);
						PubF.DrawText(StartupF.gSRunRating[RunV.gRacNo,i].ToString(), 697, 118+(i-1)*43, 74, 43, 1.1f , 1.1f, lWhiteColor, lDefaultColor, 4);
					}
					else
					{
						if (RunV.gLang == 1)
					        PubF.DrawText(StartupF.gSRunJockeyEName[RunV.gRacNo,i] + lLessWeight, 548, 118+(i-1)*43, 206, 43, 0.9f,1.1f,lWhiteColor, lDefaultColor, 4);
						else
						    PubF.DrawText(StartupF.gSRunJockeyCName[RunV.gRacNo,i] + lLessWeight, 548, 118+(i-1)*43, 206, 43, 1.3f,1.2f,lWhiteColor, lDefaultColor, 4);
					}

					// Ability, distance range and condition appear only when a default tip exists.
					if (lHaveDefaultTip)
					{
						PubF.DrawText(StartupF.gSRunAbility[RunV.gRacNo,i].ToString(), 771, 118+(i-1)*43, 96, 43, 1.1f, 1.1f, Color.white, lDefaultColor, 4);
						PubF.DrawText(StartupF.gSRunMinDistance[RunV.gRacNo,i].ToString(), 867, 118+(i-1)*43, 83, 43, 1.1f, 1.1f, Color.white, lDefaultColor, 4);
						PubF.DrawText("-", 950, 118+(i-1)*43, 12, 43, 1.1f, 1.1f, Color.white, lDefaultColor, 4);
						PubF.DrawText(StartupF.gSRunMaxDistance[RunV.gRacNo,i].ToString(), 963, 118+(i-1)*43, 83, 43, 1.1f, 1.1f, Color.white, lDefaultColor, 4);
						PubF.DrawText(getCondition(StartupF.gSRunCondition[RunV.gRacNo,i]), 1049, 118+(i-1)*43,110, 43, 1.1f, 1.1f, Color.white, lDefaultColor, 4);
					}



					
					
				}
				else
				{
					// A scratched runner shows one wide marker in place of every column after the
					// name.
					if (RunV.gLang == 1)
						PubF.DrawText("( SCR )", 310, 118+(i-1)*43, 1031, 43, 0.9f,1.1f,lWhiteColor, lDefaultColor, 4);
					else
						PubF.DrawText("( 退出 )", 310, 118+(i-1)*43, 1031, 43, 1.3f,1.2f, lWhiteColor, lDefaultColor, 4);
				}
			}
		}
	}
	
	/// <summary>
	/// Scales a 0–100 ability onto the range [lMinPoint, lMaxPoint] and rounds the scaled part with
	/// PubF.Round to 0 digits. An empty or inverted range falls back to 0..100. For example,
	/// ability 75 with range 40..60 gives 0.75*20 = 15, plus 40 = 55.
	/// </summary>
	public virtual int AbilityToDisplayAbility(float lAbility, int lMinPoint, int lMaxPoint)
	{
		int lDisplayAbility;

		lDisplayAbility = 0;
		if (lMinPoint == 0 && lMaxPoint == 0)
		{
			lMinPoint = 0;
			lMaxPoint = 100;	
		}
		else if (lMaxPoint <= lMinPoint)
		{
			lMinPoint = 0;
			lMaxPoint = 100;	
		}
		lDisplayAbility =  (int)(lMinPoint + (PubF.Round(lAbility /100 *(lMaxPoint - lMinPoint),0)));
	
		return lDisplayAbility;
	}
	
}
