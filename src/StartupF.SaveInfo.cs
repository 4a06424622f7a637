/*
 * Parses server replies and saves startup data to Unity PlayerPrefs, which are written in two
 * ways. Settings and starter details go in as separate keys. Each tip, race and runner record goes
 * in as one string under a numbered key ("SystemTip_n", "RacInfo_x", "SRunner_x_y"). In those
 * strings every field is followed by RunV.gSep, so a reader must split them in the same field
 * order used here. Chinese text goes through PubF.gStrToUTF8 before storing, and through
 * PubF.gUTF8ToStr when read back from a reply. getSystemTip handles one tip reply, saves it, and
 * then either asks for the next tip or ends the download on the main menu screen.
 */
using UnityEngine;
using System;

public partial class StartupF : MonoBehaviour
{
    /// <summary>
    /// Each PubF.getData call puts the next field in gGDArr[0] and the rest of the text in
    /// gGDArr[1]. Reassigning lData after every call moves the read position forward one field.
    /// </summary>
    public virtual void getSystemTip(string lData)
    {
        int lTipNo = 0;
        RunV.gGDArr = PubF.getData(lData, RunV.gSep);
        lData = RunV.gGDArr[1];

        // The first field is a status flag. "E" aborts the download, an empty flag means a tip
        // record follows, and any other flag skips the record but still goes on to the next-tip
        // check below.
        string lErr = RunV.gGDArr[0];

        if (lErr == "E")
        {
            // On error the starter data is cleared and the startup screen is set to 4, so no
            // further tip is requested from this reply.
            gDataArrived = false;
            ClearStarterInfo();
            gStartupScreen = 4; // Error
            lMsgNo = 2;
        }
        else
        {
            if (lErr == string.Empty)
            {
                // read no of tips
                RunV.gGDArr = PubF.getData(lData, RunV.gSep);
                lData = RunV.gGDArr[1];

                // The tip number picks the array slot and must be from 1 to Length-1, or the whole
                // record is ignored. With an array length of 11, tips 1 to 10 are stored and tip
                // 11 is dropped. Slot 0 is never written.
                lTipNo = (int)PubF.Val(RunV.gGDArr[0]);

                if (lTipNo >= 1 && lTipNo < gSysTipStrNo.Length)
                {
                    RunV.gGDArr = PubF.getData(lData, RunV.gSep);
                    lData = RunV.gGDArr[1];

                    // Fields arrive in this order: number, English name, Chinese name, twelve race
                    // values, update time. SaveSystemTips writes them in the same order.
                    gSysTipStrNo[lTipNo] = (long)PubF.Val(RunV.gGDArr[0]);

                    RunV.gGDArr = PubF.getData(lData, RunV.gSep);
                    lData = RunV.gGDArr[1];

                    gSysTipEName[lTipNo] = RunV.gGDArr[0];

                    RunV.gGDArr = PubF.getData(lData, RunV.gSep);
                    lData = RunV.gGDArr[1];

                    // Decodes the UTF-8 form made by gStrToUTF8, so the Chinese name is kept in
                    // readable form in memory.
                    gSysTipCName[lTipNo] = PubF.gUTF8ToStr(RunV.gGDArr[0]);

                    RunV.gGDArr = PubF.getData(lData, RunV.gSep);
                    lData = RunV.gGDArr[1];

                    // Race values fill columns 1 to 12; column 0 is not used.
                    gSysTipRace[lTipNo, 1] = RunV.gGDArr[0];

                    RunV.gGDArr = PubF.getData(lData, RunV.gSep);
                    lData = RunV.gGDArr[1];

                    gSysTipRace[lTipNo, 2] = RunV.gGDArr[0];

                    RunV.gGDArr = PubF.getData(lData, RunV.gSep);
                    lData = RunV.gGDArr[1];

                    gSysTipRace[lTipNo, 3] = RunV.gGDArr[0];

                    RunV.gGDArr = PubF.getData(lData, RunV.gSep);
                    lData = RunV.gGDArr[1];

                    gSysTipRace[lTipNo, 4] = RunV.gGDArr[0];

                    RunV.gGDArr = PubF.getData(lData, RunV.gSep);
                    lData = RunV.gGDArr[1];

                    gSysTipRace[lTipNo, 5] = RunV.gGDArr[0];

                    RunV.gGDArr = PubF.getData(lData, RunV.gSep);
                    lData = RunV.gGDArr[1];

                    gSysTipRace[lTipNo, 6] = RunV.gGDArr[0];

                    RunV.gGDArr = PubF.getData(lData, RunV.gSep);
                    lData = RunV.gGDArr[1];

                    gSysTipRace[lTipNo, 7] = RunV.gGDArr[0];

                    RunV.gGDArr = PubF.getData(lData, RunV.gSep);
                    lData = RunV.gGDArr[1];

                    gSysTipRace[lTipNo, 8] = RunV.gGDArr[0];

                    RunV.gGDArr = PubF.getData(lData, RunV.gSep);
                    lData = RunV.gGDArr[1];

                    gSysTipRace[lTipNo, 9] = RunV.gGDArr[0];

                    RunV.gGDArr = PubF.getData(lData, RunV.gSep);
                    lData = RunV.gGDArr[1];

                    gSysTipRace[lTipNo, 10] = RunV.gGDArr[0];

                    RunV.gGDArr = PubF.getData(lData, RunV.gSep);
                    lData = RunV.gGDArr[1];

                    gSysTipRace[lTipNo, 11] = RunV.gGDArr[0];

                    RunV.gGDArr = PubF.getData(lData, RunV.gSep);
                    lData = RunV.gGDArr[1];

                    gSysTipRace[lTipNo, 12] = RunV.gGDArr[0];


                    RunV.gGDArr = PubF.getData(lData, RunV.gSep);
                    lData = RunV.gGDArr[1];

                    gSysTipUpdateDateTime[lTipNo] = RunV.gGDArr[0];

                    // Written to PlayerPrefs now but not flushed; the flush happens once, after
                    // the last tip.
                    SaveSystemTips(lTipNo);

                }

            }

            // While lDownloadTipNoStr still contains a separator, more tips are waiting to be
            // requested.
            if (PubF.inStr(lDownloadTipNoStr, RunV.gSep) > 0)
            {
                gDataArrived = false;

                // Maps tip progress onto the top 80 to 100 of the bar. With 3 of 6 tips: 80 + 60/6
                // = 90. Multiplying before dividing keeps small fractions, so 1 of 3 gives 80 +
                // 20/3.
                lDownloadingBarPer = 80 + (20 * lDownloadCurTipNo / lDownloadNoofTipNo);

                // Keeps the bar at no more than 100 if the current count passes the total.
                if (lDownloadingBarPer >= 100)

                    lDownloadingBarPer = 100;

                getSystemTipFromServer();

            }
            else
            {
                Debug.Log("Finished Tips");

                // One flush persists every SystemTip_ entry written during the download.
                PlayerPrefs.Save();

                gDataArrived = false;
                gStartupScreen = 1; // MainMenu
            }
        }
    }

    public virtual void getDateofWeek()
    {
        // Runs only when gStrNo is nonzero and gStrDate holds text; otherwise both day-of-week
        // strings keep their old values.
        if (gStrNo != 0 && gStrDate != string.Empty && gStrDate != null)
        {
            // DateTime.Parse uses the current culture and throws FormatException if the text is
            // not a date. DayOfWeek.ToString gives the English day name, which the branches below
            // map to the Chinese label.
            gStrEngDayofWeek = System.DateTime.Parse(gStrDate).DayOfWeek.ToString();

            if (gStrEngDayofWeek == "Sunday")
            {
                gStrChiDayofWeek = "星期日";
            }
            else if (gStrEngDayofWeek == "Monday")
            {
                gStrChiDayofWeek = "星期一";
            }
            else if (gStrEngDayofWeek == "Tuesday")
            {
                gStrChiDayofWeek = "星期二";
            }
            else if (gStrEngDayofWeek == "Wednesday")
            {
                gStrChiDayofWeek = "星期三";
            }
            else if (gStrEngDayofWeek == "Thursday")
            {
                gStrChiDayofWeek = "星期四";
            }
            else if (gStrEngDayofWeek == "Friday")
            {
                gStrChiDayofWeek = "星期五";
            }
            else if (gStrEngDayofWeek == "Saturday")
            {
                gStrChiDayofWeek = "星期六";
            }
        }
    }



    /// <summary>
    /// Stores five menu settings as integers and flushes at once, so they survive a crash.
    /// </summary>
    public static void SaveMenuSetup()
    {
        PlayerPrefs.SetInt("Lang", RunV.gLang);
        PlayerPrefs.SetInt("StopSound", SoundF.gStopSound);
        PlayerPrefs.SetInt("HDSD", gHDSD);
        PlayerPrefs.SetInt("RandomJockey", gRandomJockey);
        PlayerPrefs.SetInt("InputHints", gInputHints);
        PlayerPrefs.Save();
    }

    public static void SaveDefaultHowToPlay()
    {
        PlayerPrefs.SetInt("ShowHowToPlay", gDefaultHowToPlay);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Resets race slot x in memory and also writes the blank record back, so the stored copy
    /// matches. There is no flush here.
    /// </summary>
    public virtual void ClearRace(int x)
    {
        gSRacNo[x] = 0;
        gSRacStrNo[x] = 0;
        gSRacClass[x] = string.Empty;
        gSRacEClass[x] = string.Empty;
        gSRacCClass[x] = string.Empty;
        gSRacDistance[x] = 0;
        gSRacETrack[x] = string.Empty;
        gSRacCTrack[x] = string.Empty;
        gSRacMinPoint[x] = 0;
        gSRacMaxPoint[x] = 0;
        gSRacDate[x] = string.Empty;
        gSRacTime[x] = string.Empty;
        gSRacPubDate[x] = string.Empty;

        SaveRaceInfo(x);

    }

    public virtual void ClearRunner(int x, int y)
    {
        gSRunStrNo[x, y] = 0;
        gSRunRacNo[x, y] = 0;
        gSRunNo[x, y] = 0;
        gSHorNo[x, y] = string.Empty;
        gSRunHorEName[x, y] = string.Empty;
        gSRunHorCName[x, y] = string.Empty;
        gSRunJockeyCode[x, y] = string.Empty;
        gSRunJockeyEName[x, y] = string.Empty;
        gSRunJockeyCName[x, y] = string.Empty;
        gSRunJockeyGrade[x, y] = 0;
        gSRunJockeyRM1[x, y] = 0;
        gSRunJockeyRM2[x, y] = 0;
        gSRunJockeyRM3[x, y] = 0;
        gSRunJockeyRM4[x, y] = 0;
        gSRunDraw[x, y] = 0;
        gSRunHandWeight[x, y] = 0;
        gSRunLessWeight[x, y] = 0;
        gSRunRating[x, y] = 0;
        gSRunScratch[x, y] = 0;
        gSRunMaxSpeed[x, y] = 0;
        gSRunTopPower[x, y] = 0;
        gSRunStarting[x, y] = 0;
        gSRunMinDistance[x, y] = 0;
        gSRunMinDistance1[x, y] = 0;
        gSRunMinDistance2[x, y] = 0;
        gSRunMaxDistance[x, y] = 0;
        gSRunMaxDistance1[x, y] = 0;
        gSRunMaxDistance2[x, y] = 0;
        // The running-method fields reset to 1, not 0.
        gSRunRunningMethod[x, y] = 1;
        gSRunRunningMethod1[x, y] = 1;
        gSRunRunningMethod2[x, y] = 1;
        gSRunBRunningMethod[x, y] = string.Empty;
        gSRunFirst400Pos[x, y] = 0;
        gSRunLast400Ver[x, y] = 0;
        gSRunGoodGreenDistance[x, y] = string.Empty;
        gSRunGoodDirtDistance[x, y] = string.Empty;
        gSRunGreen[x, y] = 0;
        gSRunDirt[x, y] = 0;
        gSRunRain[x, y] = 0;
        gSRunHR[x, y] = 0;
        gSRunHair[x, y] = 0;
        gSRunAbility[x, y] = 0;
        gSRunAbility1[x, y] = 0;
        gSRunAbility2[x, y] = 0;
        gSRunCondition[x, y] = 0;
        gSRunCondition1[x, y] = 0;
        gSRunCondition2[x, y] = 0;
        gSRunBodyStyle[x, y] = 0;
        gSRunBodyColour0[x, y] = 0;
        gSRunBodyColour1[x, y] = 0;
        gSRunBodyColour2[x, y] = 0;
        gSRunSleeveStyle[x, y] = 0;
        gSRunSleeveColour0[x, y] = 0;
        gSRunSleeveColour1[x, y] = 0;
        gSRunSleeveColour2[x, y] = 0;
        gSRunCapStyle[x, y] = 0;
        gSRunCapColour0[x, y] = 0;
        gSRunCapColour1[x, y] = 0;
        gSRunCapColour2[x, y] = 0;
        gSRunPubdate[x, y] = string.Empty;

        // All the ...1 fields are zero at this point, so SaveRunnerInfo copies the ...2 values
        // over them before storing.
        SaveRunnerInfo(x, y);
    }

    /// <summary>
    /// Covers races 1 to lDownloadMaxRace and runners 1 to 14. In memory only the two number fields
    /// are zeroed, and other runner arrays keep their values. The stored strings are blanked but
    /// not flushed.
    /// </summary>
    public virtual void ClearAllHorseInfo()
    {
        int a = 0;
        int b = 0;

        for (a = 1; a <= lDownloadMaxRace; a++)
        {
            for (b = 1; b <= 14; b++)
            {
                gSRunStrNo[a, b] = 0;
                gSRunNo[a, b] = 0;
                PlayerPrefs.SetString("SRunner_" + a + "_" + b, string.Empty);

            }
        }

        Debug.Log("Clear All Horse Info");


    }

    public virtual void SaveStarterInfo()
    {
        // The Chinese venue, track and course are encoded before storing; the other values are
        // stored as they are.
        PlayerPrefs.SetString("StrDate", gStrDate);
        PlayerPrefs.SetString("StrEngDayofWeek", gStrEngDayofWeek);
        PlayerPrefs.SetString("StrEngVenue", gStrEngVenue);
        PlayerPrefs.SetString("StrChiVenue", PubF.gStrToUTF8(gStrChiVenue));
        PlayerPrefs.SetString("StrEngTrack", gStrEngTrack);
        PlayerPrefs.SetString("StrChiTrack", PubF.gStrToUTF8(gStrChiTrack));
        PlayerPrefs.SetString("StrEngCourse", gStrEngCourse);
        PlayerPrefs.SetString("StrChiCourse", PubF.gStrToUTF8(gStrChiCourse));
        PlayerPrefs.SetString("StrRaceStr", gStrRaceStr);
        PlayerPrefs.SetInt("StrNo", gStrNo);
        PlayerPrefs.SetString("StrPubDate", gStrPubDate);
        PlayerPrefs.Save();

        // Set after the flush, so these show what was last persisted. The same-named
        // gStrNo/gStrPubDate can be compared against them later.
        gOldStrNo = gStrNo; // remember saved no of race
        gOldStrPubDate = gStrPubDate;

    }

    public virtual void SaveRaceInfo(int x)
    {
        // Builds 13 fields, indices 0 to 12, and every field ends with a separator, including the
        // last. Not flushed here.
        string lSSS = null;


        lSSS = string.Empty;

        lSSS += PubF.CStr(gSRacNo[x]) + RunV.gSep; //0
        lSSS += PubF.CStr(gSRacStrNo[x]) + RunV.gSep;
        lSSS += gSRacClass[x] + RunV.gSep;
        lSSS += gSRacEClass[x] + RunV.gSep;
        lSSS += PubF.gStrToUTF8(gSRacCClass[x]) + RunV.gSep;
        lSSS += PubF.CStr(gSRacDistance[x]) + RunV.gSep;
        lSSS += gSRacETrack[x] + RunV.gSep;
        lSSS += PubF.gStrToUTF8(gSRacCTrack[x]) + RunV.gSep;
        lSSS += PubF.CStr(gSRacMinPoint[x]) + RunV.gSep;
        lSSS += PubF.CStr(gSRacMaxPoint[x]) + RunV.gSep;
        lSSS += gSRacDate[x] + RunV.gSep; //10
        lSSS += gSRacTime[x] + RunV.gSep;
        lSSS += gSRacPubDate[x] + RunV.gSep;

        PlayerPrefs.SetString("RacInfo_" + x, lSSS);



    }

    public virtual void SaveRunnerInfo(int x, int y)
    {

        // If any of the four ...1 values is zero, all five ...1 values are replaced by their ...2
        // values, including RunningMethod1, which is not tested. For example, Ability1 = 0 and
        // Condition1 = 5 means Condition1 is still overwritten by Condition2. This changes the
        // arrays in memory, not just the stored copy.
        if (gSRunAbility1[x, y] == 0 || gSRunCondition1[x, y] == 0 || gSRunMinDistance1[x, y] == 0 || gSRunMaxDistance1[x, y] == 0)
        {

            gSRunAbility1[x, y] = gSRunAbility2[x, y];
            gSRunCondition1[x, y] = gSRunCondition2[x, y];
            gSRunMinDistance1[x, y] = gSRunMinDistance2[x, y];
            gSRunMaxDistance1[x, y] = gSRunMaxDistance2[x, y];
            gSRunRunningMethod1[x, y] = gSRunRunningMethod2[x, y];

        }

        string lSSS = null;

        lSSS = string.Empty;
        // 53 fields, indices 0 to 52. MaxSpeed, TopPower and the unsuffixed Ability, Condition,
        // Min/MaxDistance and RunningMethod are not part of this record.
        lSSS += PubF.CStr(gSRunStrNo[x, y]) + RunV.gSep; // 0
        lSSS += PubF.CStr(gSRunRacNo[x, y]) + RunV.gSep;
        lSSS += PubF.CStr(gSRunNo[x, y]) + RunV.gSep;
        lSSS += gSHorNo[x, y] + RunV.gSep;
        lSSS += gSRunHorEName[x, y] + RunV.gSep;
        lSSS += PubF.gStrToUTF8(gSRunHorCName[x, y]) + RunV.gSep;
        lSSS += gSRunJockeyCode[x, y] + RunV.gSep;
        lSSS += gSRunJockeyEName[x, y] + RunV.gSep;
        lSSS += PubF.gStrToUTF8(gSRunJockeyCName[x, y]) + RunV.gSep;
        lSSS += PubF.CStr(gSRunJockeyGrade[x, y]) + RunV.gSep;
        lSSS += PubF.CStr(gSRunJockeyRM1[x, y]) + RunV.gSep; // 10
        lSSS += PubF.CStr(gSRunJockeyRM2[x, y]) + RunV.gSep;
        lSSS += PubF.CStr(gSRunJockeyRM3[x, y]) + RunV.gSep;
        lSSS += PubF.CStr(gSRunJockeyRM4[x, y]) + RunV.gSep;
        lSSS += PubF.CStr(gSRunDraw[x, y]) + RunV.gSep;
        lSSS += PubF.CStr(gSRunHandWeight[x, y]) + RunV.gSep;
        lSSS += PubF.CStr(gSRunLessWeight[x, y]) + RunV.gSep;
        lSSS += PubF.CStr(gSRunRating[x, y]) + RunV.gSep;
        lSSS += PubF.CStr(gSRunScratch[x, y]) + RunV.gSep;
        lSSS += PubF.CStr(gSRunStarting[x, y]) + RunV.gSep;
        lSSS += PubF.CStr(gSRunMinDistance1[x, y]) + RunV.gSep; // 20
        lSSS += PubF.CStr(gSRunMinDistance2[x, y]) + RunV.gSep;
        lSSS += PubF.CStr(gSRunMaxDistance1[x, y]) + RunV.gSep;
        lSSS += PubF.CStr(gSRunMaxDistance2[x, y]) + RunV.gSep;
        lSSS += PubF.CStr(gSRunRunningMethod1[x, y]) + RunV.gSep;
        lSSS += PubF.CStr(gSRunRunningMethod2[x, y]) + RunV.gSep;
        lSSS += gSRunBRunningMethod[x, y] + RunV.gSep;
        lSSS += PubF.CStr(gSRunFirst400Pos[x, y]) + RunV.gSep;
        lSSS += PubF.CStr(gSRunLast400Ver[x, y]) + RunV.gSep;
        lSSS += gSRunGoodGreenDistance[x, y] + RunV.gSep;
        lSSS += gSRunGoodDirtDistance[x, y] + RunV.gSep; // 30
        lSSS += PubF.CStr(gSRunGreen[x, y]) + RunV.gSep;
        lSSS += PubF.CStr(gSRunDirt[x, y]) + RunV.gSep;
        lSSS += PubF.CStr(gSRunRain[x, y]) + RunV.gSep;
        lSSS += PubF.CStr(gSRunHR[x, y]) + RunV.gSep;
        lSSS += PubF.CStr(gSRunHair[x, y]) + RunV.gSep;
        lSSS += PubF.CStr(gSRunAbility1[x, y]) + RunV.gSep;
        lSSS += PubF.CStr(gSRunAbility2[x, y]) + RunV.gSep;
        lSSS += PubF.CStr(gSRunCondition1[x, y]) + RunV.gSep;
        lSSS += PubF.CStr(gSRunCondition2[x, y]) + RunV.gSep;
        lSSS += PubF.CStr(gSRunBodyStyle[x, y]) + RunV.gSep; // 40
        lSSS += PubF.CStr(gSRunBodyColour0[x, y]) + RunV.gSep;
        lSSS += PubF.CStr(gSRunBodyColour1[x, y]) + RunV.gSep;
        lSSS += PubF.CStr(gSRunBodyColour2[x, y]) + RunV.gSep;
        lSSS += PubF.CStr(gSRunSleeveStyle[x, y]) + RunV.gSep;
        lSSS += PubF.CStr(gSRunSleeveColour0[x, y]) + RunV.gSep;
        lSSS += PubF.CStr(gSRunSleeveColour1[x, y]) + RunV.gSep;
        lSSS += PubF.CStr(gSRunSleeveColour2[x, y]) + RunV.gSep;
        lSSS += PubF.CStr(gSRunCapStyle[x, y]) + RunV.gSep;
        lSSS += PubF.CStr(gSRunCapColour0[x, y]) + RunV.gSep;
        lSSS += PubF.CStr(gSRunCapColour1[x, y]) + RunV.gSep; // 50
        lSSS += PubF.CStr(gSRunCapColour2[x, y]) + RunV.gSep;
        lSSS += gSRunPubdate[x, y] + RunV.gSep;


        PlayerPrefs.SetString("SRunner_" + x + "_" + y, lSSS);


    }

    /// <summary>
    /// Static, so it can be called without an instance. It writes 16 fields in the order
    /// getSystemTip reads them and does no bounds check on lTipNo. Not flushed here.
    /// </summary>
    public static void SaveSystemTips(int lTipNo)
    {
        string lSSS = null;



        lSSS = string.Empty;


        lSSS += PubF.CStr(gSysTipStrNo[lTipNo]) + RunV.gSep;
        lSSS += gSysTipEName[lTipNo] + RunV.gSep;
        lSSS += PubF.gStrToUTF8(gSysTipCName[lTipNo]) + RunV.gSep;
        lSSS += gSysTipRace[lTipNo, 1] + RunV.gSep;
        lSSS += gSysTipRace[lTipNo, 2] + RunV.gSep;
        lSSS += gSysTipRace[lTipNo, 3] + RunV.gSep;
        lSSS += gSysTipRace[lTipNo, 4] + RunV.gSep;
        lSSS += gSysTipRace[lTipNo, 5] + RunV.gSep;
        lSSS += gSysTipRace[lTipNo, 6] + RunV.gSep;
        lSSS += gSysTipRace[lTipNo, 7] + RunV.gSep;
        lSSS += gSysTipRace[lTipNo, 8] + RunV.gSep;
        lSSS += gSysTipRace[lTipNo, 9] + RunV.gSep;
        lSSS += gSysTipRace[lTipNo, 10] + RunV.gSep;
        lSSS += gSysTipRace[lTipNo, 11] + RunV.gSep;
        lSSS += gSysTipRace[lTipNo, 12] + RunV.gSep;
        lSSS += gSysTipUpdateDateTime[lTipNo] + RunV.gSep;


        PlayerPrefs.SetString("SystemTip_" + lTipNo, lSSS);


    }

}
