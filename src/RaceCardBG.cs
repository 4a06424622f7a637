/*
 * Draws the race card's dialogs, tips lists and pulsing input hints with Unity's immediate-mode
 * GUI, and converts tip strings to and from the per-runner settings held in StartupF arrays. A tip
 * string is "/"-separated: an optional leading result field such as "3-7-1", then three fields per
 * runner (a 7-character distance and running-method field, an ability field and a condition
 * field). SaveTips builds these strings into a ten-slot history per race, and
 * getHorseDataFromTipStr parses them back into the StartupF runner arrays. The friend register,
 * add and login methods run each frame: they advance a progress bar and, once it passes a
 * threshold, send one request through NetF and set lDataArrived so later frames call DataArrived.
 * Every Draw method except DrawDownloadBar sets GUI.color to white and restores lDefaultColor at
 * its end.
 */
using UnityEngine;
using System;

public partial class RaceCard:MonoBehaviour
{



	/// <summary>
	/// Centres the confirm box as x = (gWidth - box width) / 2, and y the same way with the height;
	/// for example, a 1000-wide screen and a 400-wide box give x = 300. A gLang of 1 picks the
	/// English prompt, and any other value picks the Chinese one.
	/// </summary>
	virtual public void DrawSave()
	{
		GUI.color=Color.white;
		GUI.DrawTexture(PubF.ARect((PubF.gWidth-TexSave_confirm_box.width)/2,(PubF.gHeight-TexSave_confirm_box.height)/2,TexSave_confirm_box.width,TexSave_confirm_box.height),TexSave_confirm_box,ScaleMode.StretchToFill,true,0);
		if(RunV.gLang==1)
			PubF.DrawText("Save current setting?",(PubF.gWidth-TexSave_confirm_box.width)/2,(PubF.gHeight-TexSave_confirm_box.height)/2,TexSave_confirm_box.width,TexSave_confirm_box.height,1.5f,1.5f,new Color(1,1,1,0.9f),Color.white,4);
		else
			PubF.DrawText("是否需要儲存現時的數值？",(PubF.gWidth-TexSave_confirm_box.width)/2,(PubF.gHeight-TexSave_confirm_box.height)/2,TexSave_confirm_box.width,TexSave_confirm_box.height,1.5f,1.5f,new Color(1,1,1,0.9f),Color.white,4);
		GUI.color=lDefaultColor;
	}

	/// <summary>
	/// Reuses the save-confirm box texture and draws wrapped text inside it. The text colour is
	/// dark blue here, where DrawSave uses white.
	/// </summary>
	virtual public void DrawNewVersion()
	{
		GUI.color=Color.white;
		GUI.DrawTexture(PubF.ARect((PubF.gWidth-TexSave_confirm_box.width)/2,(PubF.gHeight-TexSave_confirm_box.height)/2,TexSave_confirm_box.width,TexSave_confirm_box.height),TexSave_confirm_box,ScaleMode.StretchToFill,true,0);
		if(RunV.gLang==1)
			PubF.DrawTextWrap("The Race Card information have been updated. Download now?",(950-TexSave_confirm_box.width)/2,(PubF.gHeight-TexSave_confirm_box.height)/2,TexSave_confirm_box.width-5,TexSave_confirm_box.height,1.5f,1.5f,new Color(0.1f,0.1f,0.3f,0.9f),Color.white,4);
		else
			PubF.DrawTextWrap("排位表資料已更新，下載新資料?",(PubF.gWidth-TexSave_confirm_box.width)/2,(PubF.gHeight-TexSave_confirm_box.height)/2,TexSave_confirm_box.width,TexSave_confirm_box.height,1.5f,1.5f,new Color(0.1f,0.1f,0.3f,0.9f),Color.white,4);
		GUI.color=lDefaultColor;
	}

	virtual public void DrawTipsMessage()
	{
		GUI.color=Color.white;
		// Draws at a fixed layout position, which PubF.ARect scales like the other rectangles in
		// this file.
		GUI.DrawTexture(PubF.ARect(820,246,Texsystem_box.width,Texsystem_box.height),Texsystem_box,ScaleMode.StretchToFill,true,0);
		GUI.color=lDefaultColor;
	}

	/// <summary>
	/// A gSelectTip of 1 lists the system tips from the lSysTip arrays, and 2 lists the user's
	/// saved history for the current race. Row i sits at top 182 + (i - 1) * 43, so row 3 is at
	/// 268; the hint column at 118 uses the same 43-unit step.
	/// </summary>
	virtual public void DrawTips()
	{
		int i=0;
		GUI.color=Color.white;
		if(gSelectTip==1)
		{
			PubF.DrawSimpleTexture(TexTP_new_select01,270,82);
			// Index 0 of the lSysTip arrays is never drawn, and rows with an empty race string are
			// skipped, which leaves their slot blank.
			for(i=1; i<=lSysTipRace.Length-1; i++)
				if(lSysTipRace[i]!=string.Empty)
				{
					PubF.DrawText(PubF.CStr(i),272,182+(i-1)*43,51,43,1.1f,1.1f,new Color(0.9f,0.9f,0.9f,1),Color.white,4);
					if(RunV.gLang==1)
						PubF.DrawText(lSysTipEName[i],327,182+(i-1)*43,283,43,1.1f,1.1f,new Color(0.9f,0.9f,0.9f,1),Color.white,4);
					else
						PubF.DrawText(lSysTipCName[i],327,182+(i-1)*43,283,43,1.1f,1.1f,new Color(0.9f,0.9f,0.9f,1),Color.white,4);
					PubF.DrawText(lSysTipResult[i],623,182+(i-1)*43,133,43,1.1f,1.1f,new Color(0.9f,0.9f,0.9f,1),Color.white,4);
				}
			// The focus highlight is drawn only when gCurTipLineNo falls within 1 to Length - 1,
			// which matches the rows the loop above can draw.
			if(gCurTipLineNo>0 && gCurTipLineNo<lSysTipRace.Length)
				PubF.DrawSimpleTexture(TexTP_focus_select_light1,272,182+(gCurTipLineNo-1)*43);
		}
		else
			if(gSelectTip==2)
			{
				PubF.DrawSimpleTexture(TexTP_new_select02,270,82);
				// The history has ten slots per race, the same count that SaveTips shifts. Only
				// entries stored under the current gStrNo and with a non-empty tip are shown.
				for(i=1; i<=10; i++)
					if(StartupF.gUserInputStrNo[i,RunV.gRacNo]==StartupF.gStrNo && StartupF.gUserInputRace[i,RunV.gRacNo]!=string.Empty)
					{
						PubF.DrawText(PubF.CStr(i),272,182+(i-1)*43,51,43,1.1f,1.1f,new Color(0.9f,0.9f,0.9f,1),Color.white,4);
						PubF.DrawText(StartupF.gUserInputUpdateTime[i,RunV.gRacNo],327,182+(i-1)*43,222,43,1.1f,1.1f,new Color(0.9f,0.9f,0.9f,1),Color.white,4);
						PubF.DrawText(getResultFromTipStr(StartupF.gUserInputRace[i,RunV.gRacNo]),552,182+(i-1)*43,155,43,1.1f,1.1f,new Color(0.9f,0.9f,0.9f,1),Color.white,4);
						PubF.DrawSimpleTexture(TexTP_button_delete,707,182+(i-1)*43);
					}
				if(gCurUserInputNo>0 && gCurUserInputNo<=10)
					PubF.DrawSimpleTexture(TexTP_focus_select_light1_S,272,182+(gCurUserInputNo-1)*43);
			}
		// The pulse runs only while lInputHintsInterval is positive, and each frame counts it down
		// by gTimeElapsed; getHorseDataFromTipStr resets it to 400. The alpha moves by
		// gTimeElapsed/1000 per frame between 0.3 and 0.8, and lInputHintsUpDown is 0 while it
		// rises and 1 while it falls.
		if(lInputHintsInterval>0)
		{
			lInputHintsInterval-=RunV.gTimeElapsed;
			if(lInputHintsUpDown==0)
			{
				lInputHintsShrink+=RunV.gTimeElapsed / 1000;
				if(lInputHintsShrink>=0.8f)
				{
					lInputHintsShrink=0.8f;
					lInputHintsUpDown=1;
				}
			}
			else
			{
				lInputHintsShrink-=RunV.gTimeElapsed / 1000;
				if(lInputHintsShrink<=0.3f)
				{
					lInputHintsShrink=0.3f;
					lInputHintsUpDown=0;
				}
			}
			GUI.color=new Color(1,1,1,lInputHintsShrink);
			GUI.DrawTexture(PubF.ARect(770,118,Texpulsing_effect01.width,Texpulsing_effect01.height),Texpulsing_effect01,ScaleMode.StretchToFill,true,0);
			// Builds the hint column from a top piece at row 1, middle pieces for rows 2 to n-1
			// and a bottom piece at row n. With 14 runners the middle pieces fill rows 2 to 13 and
			// the bottom piece goes at 118 + 13 * 43 = 677.
			for(i=2; i<=RunV.gNoofRacingHorse-1; i++)
				GUI.DrawTexture(PubF.ARect(770,118+(i-1)*43,Texpulsing_effect02.width,Texpulsing_effect02.height),Texpulsing_effect02,ScaleMode.StretchToFill,true,0);
			GUI.DrawTexture(PubF.ARect(770,118+(RunV.gNoofRacingHorse-1)*43,Texpulsing_effect03.width,Texpulsing_effect03.height),Texpulsing_effect03,ScaleMode.StretchToFill,true,0);
			GUI.color=Color.white;
		}
		GUI.color=lDefaultColor;
	}

	/// <summary>
	/// Uses the same pulse as DrawTips, but with alpha between 0.5 and 1 and no countdown. Both
	/// methods share lInputHintsShrink and lInputHintsUpDown, so switching between them carries on
	/// from the current alpha.
	/// </summary>
	virtual public void DrawInputHints()
	{
		int i=0;
		GUI.color=Color.white;
		GUI.DrawTexture(PubF.ARect(100,246,Texpulsing_effect_box.width,Texpulsing_effect_box.height),Texpulsing_effect_box,ScaleMode.StretchToFill,true,0);
		// The click image is drawn only when lTempInputHintsClick is 1.
		if(lTempInputHintsClick==1)
			GUI.DrawTexture(PubF.ARect(106,453,Texpulsing_effect_click.width,Texpulsing_effect_click.height),Texpulsing_effect_click,ScaleMode.StretchToFill,true,0);
		if(lInputHintsUpDown==0)
		{
			lInputHintsShrink+=RunV.gTimeElapsed / 1000;
			if(lInputHintsShrink>=1)
			{
				lInputHintsShrink=1;
				lInputHintsUpDown=1;
			}
		}
		else
		{
			lInputHintsShrink-=RunV.gTimeElapsed / 1000;
			if(lInputHintsShrink<=0.5f)
			{
				lInputHintsShrink=0.5f;
				lInputHintsUpDown=0;
			}
		}
		GUI.color=new Color(1,1,1,lInputHintsShrink);
		GUI.DrawTexture(PubF.ARect(770,118,Texpulsing_effect01.width,Texpulsing_effect01.height),Texpulsing_effect01,ScaleMode.StretchToFill,true,0);
		for(i=2; i<=RunV.gNoofRacingHorse-1; i++)
			GUI.DrawTexture(PubF.ARect(770,118+(i-1)*43,Texpulsing_effect02.width,Texpulsing_effect02.height),Texpulsing_effect02,ScaleMode.StretchToFill,true,0);
		GUI.DrawTexture(PubF.ARect(770,118+(RunV.gNoofRacingHorse-1)*43,Texpulsing_effect03.width,Texpulsing_effect03.height),Texpulsing_effect03,ScaleMode.StretchToFill,true,0);
		GUI.color=Color.white;
		GUI.color=lDefaultColor;
	}

	virtual public void SaveTips()
	{
		int i=0;
		string lRace=null;
		int j=0;
		// Shifts slots 1 to 9 into 2 to 10, going from the bottom up so that each slot is copied
		// before it is overwritten. Slot 10's old entry is dropped and slot 1 is freed for the new
		// save.
		for(i=9; i>=1; i--)
		{
			StartupF.gUserInputStrNo[i + 1,RunV.gRacNo]=StartupF.gUserInputStrNo[i,RunV.gRacNo];
			StartupF.gUserInputRace[i + 1,RunV.gRacNo]=StartupF.gUserInputRace[i,RunV.gRacNo];
			StartupF.gUserInputUpdateTime[i + 1,RunV.gRacNo]=StartupF.gUserInputUpdateTime[i,RunV.gRacNo];
		}
		StartupF.gUserInputStrNo[1,RunV.gRacNo]=StartupF.gStrNo;
		// The string starts with "/", so its result field is empty; getResultFromTipStr returns ""
		// for a fresh save.
		lRace="/";
		for(j=1; j<=RunV.gNoofRacingHorse; j++)
		{
			// Appending "000" and keeping 3 characters stores the first three digits of each
			// distance, and the parser adds a "0" back. For example, min 1200, max 1650, method 2,
			// ability 85 and condition 78 give "1201652/85/78/".
			lRace+=PubF.Left(PubF.CStr(StartupF.gSRunMinDistance[RunV.gRacNo,j]) + "000",3);
			lRace+=PubF.Left(PubF.CStr(StartupF.gSRunMaxDistance[RunV.gRacNo,j]) + "000",3);
			lRace+=PubF.Left(PubF.CStr(StartupF.gSRunRunningMethod[RunV.gRacNo,j]),1);
			lRace+="/";
			lRace+=PubF.CStr(StartupF.gSRunAbility[RunV.gRacNo,j]);
			lRace+="/";
			lRace+=PubF.CStr(StartupF.gSRunCondition[RunV.gRacNo,j]);
			lRace+="/";
		}
		StartupF.gUserInputRace[1,RunV.gRacNo]=lRace;
		// This timestamp is the text shown in the history list's time column.
		StartupF.gUserInputUpdateTime[1,RunV.gRacNo]=System.DateTime.Now.ToString("dd/MM HH:mm");
		// After writing slot 1, clears the undo list, persists this race's history and switches
		// the list to the user tab with the new entry focused.
		lSaveButton=true;
		ClearUndoList();
		StartupF.SaveUserInput(RunV.gRacNo);
		gHaveSaveTips=true;
		gSelectTip=2;
		gCurUserInputNo=1;
	}

	/// <summary>
	/// lAfterConfirmSaveAction picks what happens after the save prompt closes. Values 1 and 5 go
	/// to screens 7 and 6, and 3 switches race and opens the system tips tab. Value 4 returns to
	/// screen 1 with the chosen tip number, and any other value returns to screen 1.
	/// </summary>
	virtual public void ConfirmSaveAction()
	{
		if(lAfterConfirmSaveAction==1)
			gRaceCardScreen=7;
		else
			if(lAfterConfirmSaveAction==2)
			{
				// When CheckRaceInfoValid fails, gRaceCardScreen is left as it was and no run
				// starts.
				if(CheckRaceInfoValid())
				{
					MainF.StartRun();
					gRaceCardScreen=3;
				}
			}
			else
				if(lAfterConfirmSaveAction==3)
				{
					gRaceCardScreen=1;
					// The race number is set before ClearUndoList and ChangeRace run.
					RunV.gRacNo=lAfterConfirmSaveRacNo;
					gSelectTip=1;
					ClearUndoList();
					ChangeRace();
				}
				else
					if(lAfterConfirmSaveAction==4)
					{
						gRaceCardScreen=1;
						StartupF.gCurTipsNo=lAfterConfirmSaveTipsNo;
					}
					else
						if(lAfterConfirmSaveAction==5)
							gRaceCardScreen=6;
						else
							gRaceCardScreen=1;
	}

	/// <summary>
	/// Returns the text before the first "/", which is the result part of a tip string. It
	/// overwrites the shared RunV.gGDArr as a side effect.
	/// </summary>
	public static string getResultFromTipStr(string lTipStr)
	{
		string lResult=null;
		RunV.gGDArr=PubF.getData(lTipStr,"/");
		lTipStr=RunV.gGDArr[1];
		lResult=RunV.gGDArr[0];
		return lResult;
	}

	/// <summary>
	/// Rewrites only the leading result field of a system tip and keeps the runner data after it.
	/// Nothing happens when lRacNo is 0, when gRandomJockey is nonzero or when lTipNo is out of
	/// range. With lClear set the result becomes empty; otherwise horses 3, 7 and 1 give "3-7-1".
	/// The tip is written and saved only when the result has changed.
	/// </summary>
	public static void SaveResultToSysTipStr(int lTipNo,int lRacNo,int lFirstHorse,int lSecondHorse,int lThirdHorse,bool lClear)
	{
		string lOldResult=null;
		string lTipStr=null;
		string lNewResult=string.Empty;
		if(lRacNo > 0 && StartupF.gRandomJockey == 0 && lTipNo >= 1 && lTipNo < StartupF.gSysTipStrNo.Length)
		{
			lTipStr=StartupF.gSysTipRace[lTipNo,lRacNo];
			RunV.gGDArr=PubF.getData(lTipStr,"/");
			lTipStr=RunV.gGDArr[1];
			lOldResult=RunV.gGDArr[0];
			if(lClear==false)
				lNewResult=PubF.CStr(lFirstHorse) + "-" + PubF.CStr(lSecondHorse) + "-" + PubF.CStr(lThirdHorse);
			if(lNewResult!=lOldResult)
			{
				StartupF.gSysTipRace[lTipNo,lRacNo]=lNewResult + "/" + lTipStr;
				StartupF.SaveSystemTips(lTipNo);
			}
		}
	}

	/// <summary>
	/// Works like SaveResultToSysTipStr for history slots 1 to 10, but instead of persisting it
	/// sets gHaveSaveTips.
	/// </summary>
	public static void SaveResultToUserInputStr(int lTipNo,int lRacNo,int lFirstHorse,int lSecondHorse,int lThirdHorse,bool lClear)
	{
		string lOldResult=null;
		string lTipStr=null;
		string lNewResult=string.Empty;
		if(lRacNo > 0 && StartupF.gRandomJockey == 0 && lTipNo >= 1 && lTipNo <= 10)
		{
			lTipStr=StartupF.gUserInputRace[lTipNo,lRacNo];
			RunV.gGDArr=PubF.getData(lTipStr,"/");
			lTipStr=RunV.gGDArr[1];
			lOldResult=RunV.gGDArr[0];
			if(lClear==false)
				lNewResult=PubF.CStr(lFirstHorse) + "-" + PubF.CStr(lSecondHorse) + "-" + PubF.CStr(lThirdHorse);
			if(lNewResult!=lOldResult)
			{
				StartupF.gUserInputRace[lTipNo,lRacNo]=lNewResult + "/" + lTipStr;
				gHaveSaveTips=true;
			}
		}
	}

	/// <summary>
	/// Parses a tip string into the StartupF runner arrays for lRacNo, numbering runners from 1 in
	/// string order. When lCutResult is true, the leading result field is dropped first.
	/// </summary>
	virtual public void getHorseDataFromTipStr(string lTipStr,int lRacNo,bool lCutResult)
	{
		string lResult=null;
		int lEffectiveRU=0;
		int lMinDistance=0;
		int lMaxDistance=0;
		int lRunningMethod=0;
		int lJockeyAbility=0;
		int lCondition=0;
		Debug.Log(lTipStr);
		// The undo list is cleared only for a non-empty string.
		if(lTipStr!=string.Empty)
			ClearUndoList();
		if(lCutResult)
		{
			RunV.gGDArr=PubF.getData(lTipStr,"/");
			lTipStr=RunV.gGDArr[1];
			lResult=RunV.gGDArr[0];
		}
		// Each pass consumes three fields. For example, "1201652" gives Left 3 "120" + "0" = 1200,
		// the next three characters "165" + "0" = 1650, and the 7th character gives method 2.
		while(PubF.inStr(lTipStr,"/") > 0)
		{
			lEffectiveRU+=1;
			RunV.gGDArr=PubF.getData(lTipStr,"/");
			lTipStr=RunV.gGDArr[1];
			lResult=RunV.gGDArr[0];
			lMinDistance=(int) PubF.Val(PubF.Left(lResult,3) + "0");
			lMaxDistance=(int) PubF.Val(PubF.Mid(lResult,4,3) + "0");
			lRunningMethod=(int) PubF.Val(PubF.Mid(lResult,7,1));
			RunV.gGDArr=PubF.getData(lTipStr,"/");
			lTipStr=RunV.gGDArr[1];
			lJockeyAbility=(int) PubF.Val(RunV.gGDArr[0]);
			RunV.gGDArr=PubF.getData(lTipStr,"/");
			lTipStr=RunV.gGDArr[1];
			lCondition=(int) PubF.Val(RunV.gGDArr[0]);
			// Out-of-range values fall back to defaults. Either distance outside 1000 to 2400 sets
			// both to the race distance, a method outside 1 to 4 becomes 1, an ability outside 0
			// to 160 becomes 70, and a condition outside 0 to 100 becomes 78.
			if(lMinDistance < 1000 || lMinDistance > 2400 || lMaxDistance < 1000 || lMaxDistance > 2400)
			{
				lMinDistance=StartupF.gSRacDistance[lRacNo];
				lMaxDistance=StartupF.gSRacDistance[lRacNo];
			}
			if(lRunningMethod < 1 || lRunningMethod > 4)
				lRunningMethod=1;
			if(lJockeyAbility < 0 || lJockeyAbility > 160)
				lJockeyAbility=70;
			if(lCondition < 0 || lCondition > 100)
				lCondition=78;
			StartupF.gSRunMinDistance[lRacNo,lEffectiveRU]=lMinDistance;
			StartupF.gSRunMaxDistance[lRacNo,lEffectiveRU]=lMaxDistance;
			StartupF.gSRunRunningMethod[lRacNo,lEffectiveRU]=lRunningMethod;
			StartupF.gSRunAbility[lRacNo,lEffectiveRU]=lJockeyAbility;
			StartupF.gSRunCondition[lRacNo,lEffectiveRU]=lCondition;
			// Restarts the hint pulse in DrawTips whenever at least one runner was parsed.
			lInputHintsInterval=400;
		}
	}

	virtual public void FacebookLogin()
	{
	}

	virtual public void getFacebookFriendList()
	{
	}

	virtual public void getFacebookUserTips()
	{
	}

	/// <summary>
	/// Called each frame. From status 2 upward the bar grows by gTimeElapsed/1000, capped at 100.
	/// When the status is 2 and the bar passes 10, FriendRegisterFromServer moves the status to 3
	/// and sends the request; after that, DataArrived is called on each frame that lDataArrived is
	/// set.
	/// </summary>
	virtual public void FriendRegister()
	{
		if(lFriendRegisterStatus >= 2)
		{
			lFBLoginBar+=RunV.gTimeElapsed / 1000;
			if(lFBLoginBar>=100)
				lFBLoginBar=100;
			DrawDownloadBar(TexTP_new_select04_Registration,272,359);
		}
		if(lFriendRegisterStatus == 2 && lFBLoginBar > 10)
			FriendRegisterFromServer();
		else
			if(lFriendRegisterStatus >= 3)
			{
				if(lFBLoginBar>=100)
					lFBLoginBar=100;
				if(lDataArrived)
					DataArrived();
			}
	}

	/// <summary>
	/// Follows the same flow as FriendRegister, driven by lFriendAddFriend.
	/// </summary>
	virtual public void FriendAdd()
	{
		if(lFriendAddFriend >= 2)
		{
			lFBLoginBar+=RunV.gTimeElapsed / 1000;
			if(lFBLoginBar>=100)
				lFBLoginBar=100;
			DrawDownloadBar(TexTP_new_select04_AddFriend_loading,272,359);
		}
		if(lFriendAddFriend == 2 && lFBLoginBar > 10)
			FriendAddFromServer();
		else
			if(lFriendAddFriend >= 3)
			{
				if(lFBLoginBar>=100)
					lFBLoginBar=100;
				if(lDataArrived)
					DataArrived();
			}
	}

	/// <summary>
	/// Follows the same flow, driven by StartupF.gFriendStatus moving from 1 to 2, with a lower
	/// threshold of 5.
	/// </summary>
	virtual public void FriendLogin()
	{
		if(StartupF.gFriendStatus >= 1)
		{
			lFBLoginBar+=RunV.gTimeElapsed / 1000;
			if(lFBLoginBar>=100)
				lFBLoginBar=100;
			DrawDownloadBar(TexTP_new_select04_LoginProgram,272,359);
		}
		if(StartupF.gFriendStatus == 1 && lFBLoginBar > 5)
			FriendLoginFromServer();
		else
			if(StartupF.gFriendStatus >= 2)
			{
				if(lFBLoginBar>=100)
					lFBLoginBar=100;
				if(lDataArrived)
					DataArrived();
			}
	}

	virtual public void getFacebookPic()
	{
	}

	/// <summary>
	/// Scales the bar's width and its texture UV width by lFBLoginBar / 100, so a value of 40 shows
	/// the left 40% of the bar image without stretching it. The spinner turns at -120 degrees per
	/// second, and the angle returned by DrawTextureRotate is stored for the next frame.
	/// </summary>
	virtual public void DrawDownloadBar(Texture lTex,int lLeft,int lTop)
	{
		PubF.DrawSimpleTexture(lTex,lLeft,lTop);
		if(lFBLoginBar > 0)
		{
			Graphics.DrawTexture(new Rect(PubF.ALeft(lLeft+24),PubF.ATop(lTop+41),PubF.AWidth(TexTP_new_select03_connect_FB_bar.width) * lFBLoginBar / 100.0f,PubF.AHeight(TexTP_new_select03_connect_FB_bar.height)),TexTP_new_select03_connect_FB_bar,new Rect(0.0f,0.0f,lFBLoginBar / 100.0f,1.0f),0,0,0,0);
			lFBRotateAngle+=-120 * Time.deltaTime;
			lFBRotateAngle=PubF.DrawTextureRotate(TexTP_connect_FB_sign,lLeft+259,lTop+23,lFBRotateAngle);
		}
	}

	/// <summary>
	/// Fills lFBActID from index 1 with a display order. Slot 1 comes first, then entries for the
	/// current gStrNo that have a tip for this race and a server ID, then the other entries with a
	/// server ID, and finally entries whose server ID is 0.
	/// </summary>
	virtual public void CalFBActualID()
	{
		int lActCount=0;
		int i=0;
		if(StartupF.gFBID.Length > 0)
		{
			lFBActID=new int[StartupF.gFBID.Length];
			lActCount=1;
			lFBActID[lActCount]=1;
			for(i=2; i<StartupF.gFBID.Length; i++)
				if(StartupF.gFBStrNo[i]==StartupF.gStrNo && StartupF.gFBTipRace[i,RunV.gRacNo]!=string.Empty && StartupF.gFBServerID[i]!=0)
				{
					lActCount++;
					lFBActID[lActCount]=i;
				}
			for(i=2; i<StartupF.gFBID.Length; i++)
				if(StartupF.gFBStrNo[i]!=StartupF.gStrNo || StartupF.gFBTipRace[i,RunV.gRacNo]==string.Empty)
					if(StartupF.gFBServerID[i]!=0)
					{
						lActCount++;
						lFBActID[lActCount]=i;
					}
			for(i=2; i<StartupF.gFBID.Length; i++)
				if(StartupF.gFBServerID[i]==0)
				{
					lActCount++;
					lFBActID[lActCount]=i;
				}
		}
	}

	/// <summary>
	/// Orders friends the same way but in two groups, placing those with a tip for this race under
	/// the current gStrNo first.
	/// </summary>
	virtual public void CalFriendActualID()
	{
		int lActCount=0;
		int i=0;
		if(StartupF.gFriendCount>0)
		{
			lFriendActID=new int[StartupF.gFriendCount + 1];
			lActCount=1;
			lFriendActID[lActCount]=1;
			for(i=2; i<=StartupF.gFriendCount; i++)
				if(StartupF.gFriendStrNo[i]==StartupF.gStrNo && StartupF.gFriendTipRace[i,RunV.gRacNo]!=string.Empty)
				{
					lActCount++;
					lFriendActID[lActCount]=i;
				}
			for(i=2; i<=StartupF.gFriendCount; i++)
				if(StartupF.gFriendStrNo[i]!=StartupF.gStrNo || StartupF.gFriendTipRace[i,RunV.gRacNo]==string.Empty)
				{
					lActCount++;
					lFriendActID[lActCount]=i;
				}
		}
	}

	virtual public void getFBUserFromServer()
	{
	}

	virtual public void getFBTipsFromServer()
	{
	}

	/// <summary>
	/// Sets the status to 3 before sending, so the per-frame caller does not send again. The
	/// message joins with gSep the code "L01", the email, a device tag, model/identifier, the
	/// nickname and gInd. The tag comes from gDevice: 1 gives I1 or A1 and 2 gives I2 or A2 (each
	/// chosen by gIOSDevice), 3 gives P, 4 gives W and any other value gives P.
	/// </summary>
	virtual public void FriendRegisterFromServer()
	{
		string lTempData=null;
		lFriendRegisterStatus=3;
		lTempData="L01";
		lTempData+=RunV.gSep;
		lTempData+=lRegisterEmail;
		lTempData+=RunV.gSep;
		if(PubF.gDevice==1)
		{
			if(PubF.gIOSDevice)
				lTempData+="I1";
			else
				lTempData+="A1";
			lTempData+=RunV.gSep;
		}
		else
			if(PubF.gDevice==2)
			{
				if(PubF.gIOSDevice)
					lTempData+="I2";
				else
					lTempData+="A2";
				lTempData+=RunV.gSep;
			}
			else
				if(PubF.gDevice==3)
				{
					lTempData+="P";
					lTempData+=RunV.gSep;
				}
				else
					if(PubF.gDevice==4)
					{
						lTempData+="W";
						lTempData+=RunV.gSep;
					}
					else
					{
						lTempData+="P";
						lTempData+=RunV.gSep;
					}
		lTempData+=SystemInfo.deviceModel + "/";
		lTempData+=SystemInfo.deviceUniqueIdentifier;
		lTempData+=RunV.gSep;
		// The nickname goes through gStrToUTF8 unless CheckisEnglish accepts it.
		if(PubF.CheckisEnglish(lNickName))
			lTempData+=lNickName;
		else
			lTempData+=PubF.gStrToUTF8(lNickName);
		lTempData+=RunV.gSep;
		lTempData+=RunV.gInd;
		lSendFunc="L01";
		lLastSendData=lTempData;
		lConnectionTrial=0;
		Debug.Log("Friend Register Connecting - ");
		NetF.NetConnect(StartupF.gIPAddress3,lPortNo,lTempData,6);
		lDataArrived=true;
	}

	virtual public void FriendAddFromServer()
	{
		string lTempData=null;
		lFriendAddFriend=3;
		if(lPortNo==0)
			lPortNo=(int) (11001 + PubF.Int(UnityEngine.Random.value * 5));
		lTempData="L04";
		lTempData+=RunV.gSep;
		lTempData+=PubF.CStr(StartupF.gFriendServerID[1]);
		lTempData+=RunV.gSep;
		lTempData+=lAddEmail;
		lTempData+=RunV.gSep;
		lTempData+=RunV.gInd;
		lSendFunc="L04";
		lLastSendData=lTempData;
		lConnectionTrial=0;
		Debug.Log("Friend Add Connecting - " + lLastSendData);
		NetF.NetConnect(StartupF.gIPAddress3,lPortNo,lTempData,6);
		lDataArrived=true;
	}

	virtual public void FriendLoginFromServer()
	{
		string lTempData=null;
		StartupF.gFriendStatus=2;
		if(lPortNo==0)
			lPortNo=(int) (11001 + PubF.Int(UnityEngine.Random.value * 5));
		lTempData="L02";
		lTempData+=RunV.gSep;
		lTempData+=StartupF.gFriendLoginEmail;
		lTempData+=RunV.gSep;
		lTempData+=SystemInfo.deviceModel + "/";
		lTempData+=SystemInfo.deviceUniqueIdentifier;
		lTempData+=RunV.gSep;
		lTempData+=PubF.CStr(StartupF.gStrNo);
		lTempData+=RunV.gSep;
		lTempData+=RunV.gInd;
		lSendFunc="L02";
		lLastSendData=lTempData;
		lConnectionTrial=0;
		Debug.Log("Friend Login Connecting - ");
		NetF.NetConnect(StartupF.gIPAddress3,lPortNo,lTempData,6);
		lDataArrived=true;
	}

	/// <summary>
	/// Sets gCheckVersionStatus to 1 only when all of these hold: DateBetweenToSecond from now to
	/// gCheckVersionDateTime is 0 or less, a race is selected, lHaveDefaultTip is true,
	/// gShowHowToPlay is 0 and neither stop flag is set. Otherwise the status is left unchanged.
	/// </summary>
	virtual public void StartCheckVersion()
	{
		bool Link=true;
		if(PubF.DateBetweenToSecond(System.DateTime.Now,PubF.StrToDate(gCheckVersionDateTime)) <= 0 && RunV.gRacNo!=0 && lHaveDefaultTip == Link && StartupF.gShowHowToPlay == 0 && gStopCheckVersion==false && gNeverStopCheckVersion==false)
			gCheckVersionStatus=1;
	}

}
