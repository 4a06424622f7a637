/*
 * Loads the race-day data saved in PlayerPrefs into StartupF's shared fields, clears it again,
 * counts the races that were loaded and draws a hover tag after a delay. Each stored record is a
 * single string of fields joined by RunV.gSep. The loaders peel fields off the front with
 * PubF.getData and reuse RunV.gGDArr as scratch space, so the field order in storage must match
 * the read order exactly. getRaceInfoFromPP reads the meeting header, then each race and its 14
 * runner slots, and then updates the gOld fields, gNoofRace and the day of week. ClearStarterInfo
 * blanks the header and tips.
 */
using System;

public partial class StartupF : UnityEngine.MonoBehaviour
{

	/// <summary>
	/// Fills the header fields, every race slot and every runner slot from PlayerPrefs. Missing
	/// keys give 0 or an empty string, and those empty strings still go through the same parsing.
	/// </summary>
	public virtual void  getRaceInfoFromPP (){
		int lR;
		int lN;
		string lStr = null;
		
		gStrNo = UnityEngine.PlayerPrefs.GetInt("StrNo", 0);
		gStrDate = UnityEngine.PlayerPrefs.GetString("StrDate", string.Empty);
		gStrEngDayofWeek = UnityEngine.PlayerPrefs.GetString("StrEngDayofWeek", string.Empty);
		gStrEngVenue = UnityEngine.PlayerPrefs.GetString("StrEngVenue", string.Empty);
		// The values stored for the Chi fields are passed through PubF.gUTF8ToStr before they are
		// kept. The other string keys are kept exactly as stored.
		gStrChiVenue = PubF.gUTF8ToStr(UnityEngine.PlayerPrefs.GetString("StrChiVenue", string.Empty));
		gStrEngTrack = UnityEngine.PlayerPrefs.GetString("StrEngTrack", string.Empty);
		gStrChiTrack = PubF.gUTF8ToStr(UnityEngine.PlayerPrefs.GetString("StrChiTrack", string.Empty));
		gStrEngCourse = UnityEngine.PlayerPrefs.GetString("StrEngCourse", string.Empty);
		gStrChiCourse = PubF.gUTF8ToStr(UnityEngine.PlayerPrefs.GetString("StrChiCourse", string.Empty));
		gStrRaceStr = UnityEngine.PlayerPrefs.GetString("StrRaceStr", string.Empty);
		gStrPubDate = UnityEngine.PlayerPrefs.GetString("StrPubDate", string.Empty);
		
		// Index 0 is never filled. With gSRacNo.Length 13 the keys read are RacInfo_1 to
		// RacInfo_12, so every race array written below needs at least gSRacNo.Length elements.
		for (lR = 1; lR < gSRacNo.Length; lR++ ){
			lStr = UnityEngine.PlayerPrefs.GetString(((("RacInfo_") + (lR)).ToString()), string.Empty);
			// Each getData call puts the first field in gGDArr[0] and the remainder in gGDArr[1].
			// For a record A<sep>B<sep>C, the first call gives A and B<sep>C. lStr then takes the
			// remainder before the head is stored, so each later call sees the next field. A race
			// record holds 13 fields in the order read here.
			RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
			lStr = RunV.gGDArr[1];
			// The race number comes from PubF.Val cast to int. CheckNoofRace later counts a slot
			// as a race only when this value is above 0.
			gSRacNo[lR] = (int)(PubF.Val(RunV.gGDArr[0]));
			RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
			lStr = RunV.gGDArr[1];
			gSRacStrNo[lR] = (int)(PubF.Val(RunV.gGDArr[0]));
			RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
			lStr = RunV.gGDArr[1];
			gSRacClass[lR] = RunV.gGDArr[0];
			RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
			lStr = RunV.gGDArr[1];
			gSRacEClass[lR] = RunV.gGDArr[0];
			RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
			lStr = RunV.gGDArr[1];
			gSRacCClass[lR] = PubF.gUTF8ToStr(RunV.gGDArr[0]);
			RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
			lStr = RunV.gGDArr[1];
			gSRacDistance[lR] = (int)(PubF.Val(RunV.gGDArr[0]));
			RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
			lStr = RunV.gGDArr[1];
			gSRacETrack[lR] = RunV.gGDArr[0];
			RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
			lStr = RunV.gGDArr[1];
			gSRacCTrack[lR] = PubF.gUTF8ToStr(RunV.gGDArr[0]);
			RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
			lStr = RunV.gGDArr[1];
			gSRacMinPoint[lR] = (int)(PubF.Val(RunV.gGDArr[0]));
			RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
			lStr = RunV.gGDArr[1];
			gSRacMaxPoint[lR] = (int)(PubF.Val(RunV.gGDArr[0]));
			RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
			lStr = RunV.gGDArr[1];
			gSRacDate[lR] = RunV.gGDArr[0];
			RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
			lStr = RunV.gGDArr[1];
			gSRacTime[lR] = RunV.gGDArr[0];
			RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
			lStr = RunV.gGDArr[1];
			gSRacPubDate[lR] = RunV.gGDArr[0];
			
			// Runner slots run from 1 to 14 whatever the race holds, so each runner array's second
			// dimension must be at least 15. Keys look like SRunner_3_14, and each runner record
			// holds 53 fields.
			for (lN = 1; lN <= 14; lN++){
				lStr = UnityEngine.PlayerPrefs.GetString(((((("SRunner_")+(lR))+("_"))+(lN)).ToString()), string.Empty);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				// The runner's StrNo is read with PubF.ValLong, while the race's StrNo above is
				// read with Val and cast to int.
				gSRunStrNo[lR, lN] = PubF.ValLong(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunRacNo[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunNo[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSHorNo[lR, lN] = (RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunHorEName[lR, lN] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunHorCName[lR, lN] = PubF.gUTF8ToStr(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunJockeyCode[lR, lN] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunJockeyEName[lR, lN] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunJockeyCName[lR, lN] = PubF.gUTF8ToStr(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunJockeyGrade[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunJockeyRM1[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunJockeyRM2[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunJockeyRM3[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunJockeyRM4[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunDraw[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunHandWeight[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunLessWeight[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunRating[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunScratch[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunStarting[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunMinDistance1[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunMinDistance2[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunMaxDistance1[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunMaxDistance2[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunRunningMethod1[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunRunningMethod2[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				// This field and the two GoodDistance fields further down are kept as raw strings.
				// The other runner fields, apart from the number, names and codes, are converted
				// with ValInt.
				gSRunBRunningMethod[lR, lN] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunFirst400Pos[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunLast400Ver[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunGoodGreenDistance[lR, lN] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunGoodDirtDistance[lR, lN] = RunV.gGDArr[0];
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunGreen[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunDirt[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunRain[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunHR[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunHair[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunAbility1[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunAbility2[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunCondition1[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunCondition2[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunBodyStyle[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunBodyColour0[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunBodyColour1[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunBodyColour2[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunSleeveStyle[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunSleeveColour0[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunSleeveColour1[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunSleeveColour2[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunCapStyle[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunCapColour0[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunCapColour1[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				gSRunCapColour2[lR, lN] = PubF.ValInt(RunV.gGDArr[0]);
				RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
				lStr = RunV.gGDArr[1];
				// This is the last field read. Anything still left in lStr after it is ignored.
				gSRunPubdate[lR, lN] = RunV.gGDArr[0];
			}
		}
		// The loaded number and publish date are copied into the gOld fields, and ClearStarterInfo
		// does the same copy after it blanks them.
		gOldStrNo = gStrNo;
		gOldStrPubDate = gStrPubDate;
		// This has to run after the loop because it counts the gSRacNo values that the loop has
		// just filled.
		gNoofRace = CheckNoofRace();
		getDateofWeek();
	}
	
	/// <summary>
	/// Reads tips SystemTip_1 to SystemTip_(gSysTipStrNo.Length-1), and index 0 is left alone. Each
	/// record holds 16 fields: number, two names, 12 race entries and an update time, in that
	/// order.
	/// </summary>
	public virtual void  getSystemTipsFromPP (){
		int iLoop;
		string lStr=null;
		
		for (iLoop = 1; iLoop < gSysTipStrNo.Length; iLoop++ ){
			lStr = UnityEngine.PlayerPrefs.GetString(((("SystemTip_") + (iLoop)).ToString()), string.Empty);
			RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
			lStr = RunV.gGDArr[1];
			// PubF.Val's result is cast to long here, unlike the int cast used for race numbers.
			gSysTipStrNo[iLoop] = (long)PubF.Val(RunV.gGDArr[0]);
			RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
			lStr = RunV.gGDArr[1];
			gSysTipEName[iLoop] = RunV.gGDArr[0];
			RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
			lStr = RunV.gGDArr[1];
			gSysTipCName[iLoop] = PubF.gUTF8ToStr(RunV.gGDArr[0]);
			RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
			lStr = RunV.gGDArr[1];
			// The 12 race entries go into columns 1 to 12, so gSysTipRace's second dimension must
			// be at least 13. They are stored as strings with no conversion.
			gSysTipRace[iLoop, 1] = (RunV.gGDArr[0]);
			RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
			lStr = RunV.gGDArr[1];
			gSysTipRace[iLoop, 2] = (RunV.gGDArr[0]);
			RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
			lStr = RunV.gGDArr[1];
			gSysTipRace[iLoop, 3] = (RunV.gGDArr[0]);
			RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
			lStr = RunV.gGDArr[1];
			gSysTipRace[iLoop, 4] = (RunV.gGDArr[0]);
			RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
			lStr = RunV.gGDArr[1];
			gSysTipRace[iLoop, 5] = (RunV.gGDArr[0]);
			RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
			lStr = RunV.gGDArr[1];
			gSysTipRace[iLoop, 6] = (RunV.gGDArr[0]);
			RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
			lStr = RunV.gGDArr[1];
			gSysTipRace[iLoop, 7] = (RunV.gGDArr[0]);
			RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
			lStr = RunV.gGDArr[1];
			gSysTipRace[iLoop, 8] = (RunV.gGDArr[0]);
			RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
			lStr = RunV.gGDArr[1];
			gSysTipRace[iLoop, 9] = (RunV.gGDArr[0]);
			RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
			lStr = RunV.gGDArr[1];
			gSysTipRace[iLoop, 10] = (RunV.gGDArr[0]);
			RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
			lStr = RunV.gGDArr[1];
			gSysTipRace[iLoop, 11] = (RunV.gGDArr[0]);
			RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
			lStr = RunV.gGDArr[1];
			gSysTipRace[iLoop, 12] = (RunV.gGDArr[0]);
			RunV.gGDArr = PubF.getData(lStr, RunV.gSep);
			lStr = RunV.gGDArr[1];
			gSysTipUpdateDateTime[iLoop] = (RunV.gGDArr[0]);
		}
	}
	
	/// <summary>
	/// Resets the header to a zero number and empty strings, then clears the tips. Race and runner
	/// arrays and gNoofRace keep whatever they already hold.
	/// </summary>
	public virtual void  ClearStarterInfo (){
		
		gStrNo = 0;
		gStrPubDate = string.Empty;
		gStrDate = string.Empty;
		gStrEngDayofWeek = string.Empty;
		gStrEngVenue = string.Empty;
		gStrChiVenue = string.Empty;
		gStrEngTrack = string.Empty;
		gStrChiTrack = string.Empty;
		gStrEngCourse = string.Empty;
		gStrChiCourse = string.Empty;
		gStrRaceStr = string.Empty;
		
		// Copying after the blanking leaves gOldStrNo at 0 and gOldStrPubDate empty, which matches
		// the cleared header.
		gOldStrNo = gStrNo;
		gOldStrPubDate = gStrPubDate;
		ClearTips();
		
	}
	
	/// <summary>
	/// Uses the same index ranges as getSystemTipsFromPP, rows 1 to Length-1 and columns 1 to 12,
	/// so index 0 and column 0 keep their values.
	/// </summary>
	public virtual void  ClearTips (){
		int iLoop;
		for (iLoop = 1; iLoop < gSysTipStrNo.Length; iLoop++){
			gSysTipStrNo[iLoop] = 0;
			gSysTipEName[iLoop] = string.Empty;
			gSysTipCName[iLoop] = string.Empty;
			gSysTipRace[iLoop, 1] = string.Empty;
			gSysTipRace[iLoop, 2] = string.Empty;
			gSysTipRace[iLoop, 3] = string.Empty;
			gSysTipRace[iLoop, 4] = string.Empty;
			gSysTipRace[iLoop, 5] = string.Empty;
			gSysTipRace[iLoop, 6] = string.Empty;
			gSysTipRace[iLoop, 7] = string.Empty;
			gSysTipRace[iLoop, 8] = string.Empty;
			gSysTipRace[iLoop, 9] = string.Empty;
			gSysTipRace[iLoop, 10] = string.Empty;
			gSysTipRace[iLoop, 11] = string.Empty;
			gSysTipRace[iLoop, 12] = string.Empty;
			gSysTipUpdateDateTime[iLoop] = string.Empty;
		}
	}
	
	/// <summary>
	/// Counts every slot from 1 onward whose race number is positive, without stopping at a gap.
	/// For gSRacNo {x, 3, 0, 7} the result is 2, and slot 0 is never looked at.
	/// </summary>
	public virtual int  CheckNoofRace (){
		int iR;
		int lCount;
		lCount = 0;
		for (iR = 1; iR < gSRacNo.Length; iR++){
			if (StartupF.gSRacNo [iR] > 0) lCount += 1;
		}
		return lCount;
	}
	
	/// <summary>
	/// Draws a boxed tag left of x at height y, in the text for the current language, but only once
	/// PopMenuMouseOverInterval has built up to at least 1000. It is static and works only on
	/// static fields.
	/// </summary>
	public static void  DrawTagMouseOver (int x, int y, string lETag, string lCTag){
		bool lDraw;
		lDraw = true;
		// The call that pushes the interval past 1000 still draws nothing, because lDraw is already
		// false. With a step of 20 per call, calls 1 to 50 only add time and call 51 is the first
		// to draw.
		if  (!(PopMenuMouseOverInterval >= 1000) ){
			// This method never resets the counter, so after it reaches 1000 every later call
			// draws straight away.
			PopMenuMouseOverInterval += RunV.gTimeElapsed;
			lDraw = false;
		}
		
		// GUI.color is forced to white for the box and text and then restored to lDefaultColor at
		// the end, so later GUI drawing is not tinted.
		UnityEngine.GUI.color = UnityEngine.Color.white;
		if  (lDraw) {
			UnityEngine.Debug.Log(("y=") + (y));
			// Clamps y so the tag cannot sit below the scaled 672 mark. If PubF.ATop(672) returns
			// 600 and y is 650, y becomes 600.
			if  (!(y <= PubF.ATop(672)) ) y = (int)PubF.ATop(672);
			// The box starts PubF.ALeft(texture width + 50) left of x, is AWidth of that same
			// amount wide and is ATop(texture height) tall. The texture is stretched to fill it
			// with alpha blending on.
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(x-PubF.ALeft(Texlabel_box.width + 50), y-PubF.ATop(0), PubF.AWidth(Texlabel_box.width + 50),PubF.ATop(Texlabel_box.height)),  Texlabel_box, UnityEngine.ScaleMode.StretchToFill, true);
			// When RunV.gLang is 1 the tag shows lETag, and any other value shows lCTag. Both
			// texts are drawn in yellow into the same rectangle as the box.
			if  (RunV.gLang == 1) PubF.DrawText2(lETag, (int)(x-PubF.ALeft(Texlabel_box.width + 50)),
			                                     (int)(y-PubF.ATop(0)), (int)PubF.AWidth(Texlabel_box.width + 50), 
			                                     (int)PubF.ATop(Texlabel_box.height), PubF.ALeft(1.3f), PubF.ATop(1.3f), UnityEngine.Color.yellow, StartupF.lDefaultColor, 4);
			else PubF.DrawText2(lCTag,  (int)(x-PubF.ALeft(Texlabel_box.width + 50)),
			                                     (int)(y-PubF.ATop(0)), (int)PubF.AWidth(Texlabel_box.width + 50), 
			                                     (int)PubF.ATop(Texlabel_box.height), PubF.ALeft(1.3f), PubF.ATop(1.3f), UnityEngine.Color.yellow, StartupF.lDefaultColor, 4);
			/*End of If else(RunV.gLang == 1)*/
		}/*End of If (lDraw)*/
		
		// Restores the shared default colour even when nothing was drawn.
		UnityEngine.GUI.color = lDefaultColor;
	}
	
	
}
