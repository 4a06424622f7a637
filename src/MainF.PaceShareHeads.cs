/*
 * Computes an early-race pace verdict from sectional times, builds a tips string, handles a server
 * reply with retries, draws the share progress bar, eases each horse's and jockey's head pose
 * toward randomly chosen targets, and clones foot-print objects, all as part of MainF. getPace
 * classifies the summed opening section times with getPaceShatinGreen against per-class bounds and
 * stores the 1/2/3 verdict in lPace. Only then does it call getPaceStr, which reads lPace to build
 * the text kept in lSanTime. A reply passes from DataArrived to TCPSocketProcess to
 * TCPResult_ShareTips through NetF.gNetReceiveStr and the shared RunV.gGDArr split buffer, and the
 * outcome is reported through lDataArrived, lShareStatus, lShareBar, lMsgNo and
 * RaceCard.gDisplayErrMsg. The Prepare_ methods seed the per-horse head arrays and animator
 * parameters that HorseHeadMove and JockeyHeadMove then update on each call, and all those arrays
 * are used from index 1 to RunV.gNoofRacingHorse.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public partial class MainF : MonoBehaviour
{
    /// <summary>
    /// Acts only while lPace is still 0, so once a verdict is stored, later calls leave lPace and
    /// lSanTime unchanged. RunV.gRacLand and RunV.gRacDistance pick the branch, and a land or
    /// distance not listed produces no verdict. Within a branch, the leader's position must first
    /// reach the chosen RunV.gRacLastDistance entry. The leader's position is RunV.gRacRunHor at
    /// the index held in RunV.gRacRunSortHor[1]. The summed RunV.gRacTime sections are then
    /// formatted by DispRacTime2, parsed by PubF.Val and classified.
    /// </summary>
    public virtual void getPace()
    {
        if (RunV.gRacLand == 1)
        {
            if (RunV.gRacDistance == 1000)
            {
                // The negated less-than passes once the leader is at or past the entry. The 1000
                // and 1200 branches use index 4, and most longer branches use index 8.
                if ((lPace == 0 && !(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] < RunV.gRacLastDistance[4])))
                {
                    // The fourteen numbers are seven start/end pairs in the order
                    // getPaceShatinGreen expects: G-grade, classes 1 to 5, then the GRIFFIN pair.
                    // Worked case for class "3": a parsed time of 33.5 is below 33.68 and gives 3.
                    // A time of 34.6 is above 34.5 and gives 2. Anything from 33.68 to 34.5
                    // inclusive gives 1.
                    lPace = getPaceShatinGreen(StartupF.gSRacClass[RunV.gRacNo].ToUpper(), (float)PubF.Val(DispRacTime2(RunV.gRacTime[1] + RunV.gRacTime[2], 2
                    )), 33.88f, 34.7f, 33.58f, 34.39f, 33.73f, 34.55f, 33.68f, 34.5f, 33.97f, 34.8f, 34.32f, 35.16f, 33.92f, 34.75f);
                    // Must come after the lPace assignment, because getPaceStr reads lPace rather
                    // than taking it as an argument. The 600 only appears as the distance quoted
                    // in the text.
                    lSanTime = getPaceStr(600, 1);
                }
            }
            else if (RunV.gRacDistance == 1200)
            {
                if ((lPace == 0 && !(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] < RunV.gRacLastDistance[4])))
                {
                    lPace = getPaceShatinGreen(StartupF.gSRacClass[RunV.gRacNo].ToUpper(), (float)PubF.Val(DispRacTime2(RunV.gRacTime[1] + RunV.gRacTime[2], 2
                    )), 45.48f, 46.59f, 45.73f, 46.84f, 45.93f, 47.04f, 46.18f, 47.3f, 46.4f, 47.4f, 46.7f, 47.6f, 47.1f, 47.65f);
                    lSanTime = getPaceStr(800, 1);
                }
            }
            else if (RunV.gRacDistance == 1400)
            {
                if ((lPace == 0 && !(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] < RunV.gRacLastDistance[8])))
                {
                    lPace = getPaceShatinGreen(StartupF.gSRacClass[RunV.gRacNo].ToUpper(), (float)PubF.Val(DispRacTime2(RunV.gRacTime[1] + RunV.gRacTime[2], 2
                    )), 34.72f, 35.56f, 34.92f, 35.77f, 35.07f, 35.92f, 35.07f, 35.92f, 35.12f, 35.97f, 35.26f, 36.12f, 35.76f, 36.55f);
                    lSanTime = getPaceStr(600, 1);
                }
            }
            else if (RunV.gRacDistance == 1600)
            {
                if ((lPace == 0 && !(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] < RunV.gRacLastDistance[8])))
                {
                    lPace = getPaceShatinGreen(StartupF.gSRacClass[RunV.gRacNo].ToUpper(), (float)PubF.Val(DispRacTime2(RunV.gRacTime[1] + RunV.gRacTime[2], 2
                    )), 47.37f, 48.35f, 47.61f, 48.55f, 47.61f, 48.65f, 47.47f, 48.62f, 47.42f, 48.57f, 47.32f, 48.47f, 47.32f, 48.47f);
                    lSanTime = getPaceStr(800, 1);
                }
            }
            else if (RunV.gRacDistance == 1800)
            {
                if ((lPace == 0 && !(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] < RunV.gRacLastDistance[8])))
                {
                    // From this distance the sum grows to three sections, and at 2200 and 2400 to
                    // four. Each branch's bound pairs are compared against whichever sum that
                    // branch builds.
                    lPace = getPaceShatinGreen(StartupF.gSRacClass[RunV.gRacNo].ToUpper(), (float)PubF.Val(DispRacTime2(RunV.gRacTime[1] + RunV.gRacTime[2] + RunV.gRacTime[3], 
                    2)), 60, 61.22f, 60, 61.22f, 60.06f, 61.05f, 59.8f, 61.2f, 60, 61.25f, 60.05f, 61.37f, 59.92f, 61.37f);
                    lSanTime = getPaceStr(1000, 1);
                }
            }
            else if (RunV.gRacDistance == 2000)
            {
                if ((lPace == 0 && !(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] < RunV.gRacLastDistance[8])))
                {
                    lPace = getPaceShatinGreen(StartupF.gSRacClass[RunV.gRacNo].ToUpper(), (float)PubF.Val(DispRacTime2(RunV.gRacTime[1] + RunV.gRacTime[2] + RunV.gRacTime[3], 
                    2)), 74.95f, 76.05f, 75.05f, 76.25f, 75.45f, 76.65f, 74.59f, 75.7f, 75.3f, 76.5f, 74.15f, 75.35f, 74.2f, 76);
                    lSanTime = getPaceStr(1200, 1);
                }
            }
            else if (RunV.gRacDistance == 2200)
            {
                if ((lPace == 0 && !(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] < RunV.gRacLastDistance[8])))
                {
                    lPace = getPaceShatinGreen(StartupF.gSRacClass[RunV.gRacNo].ToUpper(), (float)PubF.Val(DispRacTime2(RunV.gRacTime[1] + RunV.gRacTime[2] + RunV.gRacTime[3] + 
                    RunV.gRacTime[4], 2)), 86.8f, 88.2f, 86.8f, 88.2f, 86.8f, 88.2f, 87.15f, 88.55f, 88.65f, 89.85f, 88.8f, 90.2f, 88.15f, 89.55f);
                    lSanTime = getPaceStr(1400, 1);
                }
            }
            else if (RunV.gRacDistance == 2400)
            {
                // Here the leader must reach RunV.gRacLastDistance[10] plus 20000, rather than a
                // plain table entry, before the verdict is taken.
                if (((lPace == 0 && !(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] < RunV.gRacLastDistance[10] + 20000))))
                {
                    lPace = getPaceShatinGreen(StartupF.gSRacClass[RunV.gRacNo].ToUpper(), (float)PubF.Val(DispRacTime2(RunV.gRacTime[1] + RunV.gRacTime[2] + RunV.gRacTime[3] + 
                    RunV.gRacTime[4], 2)), 99.45f, 100.65f, 99.45f, 100.85f, 99.15f, 100.85f, 99.15f, 100.85f, 99.15f, 100.85f, 99.15f, 100.85f, 99.15f, 100.85f);
                    lSanTime = getPaceStr(1600, 1);
                }
            }
        }
        else if (RunV.gRacLand == 2)
        {
            // Land 2 repeats the same pattern with its own distances (1000, 1200, 1650, 1800,
            // 2200) and bounds. Its 1650 branch sums three sections and quotes 850 in the text.
            if (RunV.gRacDistance == 1000)
            {
                if ((lPace == 0 && !(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] < RunV.gRacLastDistance[4])))
                {
                    lPace = getPaceShatinGreen(StartupF.gSRacClass[RunV.gRacNo].ToUpper(), (float)PubF.Val(DispRacTime2(RunV.gRacTime[1] + RunV.gRacTime[2], 2
                    )), 33.48f, 34.29f, 33.48f, 34.29f, 33.63f, 34.45f, 33.73f, 34.55f, 33.83f, 34.65f, 34.07f, 34.9f, 34.07f, 34.9f);
                    lSanTime = getPaceStr(600, 1);
                }
            }
            else if (RunV.gRacDistance == 1200)
            {
                if ((lPace == 0 && !(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] < RunV.gRacLastDistance[4])))
                {
                    lPace = getPaceShatinGreen(StartupF.gSRacClass[RunV.gRacNo].ToUpper(), (float)PubF.Val(DispRacTime2(RunV.gRacTime[1] + RunV.gRacTime[2], 2
                    )), 45.58f, 46.69f, 45.58f, 46.69f, 45.68f, 46.79f, 46.18f, 47.2f, 46.23f, 47.35f, 46.47f, 47.4f, 46.47f, 47.6f);
                    lSanTime = getPaceStr(800, 1);
                }
            }
            else if (RunV.gRacDistance == 1650)
            {
                if ((lPace == 0 && !(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] < RunV.gRacLastDistance[8])))
                {
                    lPace = getPaceShatinGreen(StartupF.gSRacClass[RunV.gRacNo].ToUpper(), (float)PubF.Val(DispRacTime2(RunV.gRacTime[1] + RunV.gRacTime[2] + RunV.gRacTime[3], 
                    2)), 50.34f, 51.57f, 50.34f, 51.57f, 50.84f, 52.4f, 51.28f, 52.5f, 51.38f, 52.63f, 51.53f, 52.78f, 51.53f, 52.78f);
                    lSanTime = getPaceStr(850, 1);
                }
            }
            else if (RunV.gRacDistance == 1800)
            {
                if ((lPace == 0 && !(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] < RunV.gRacLastDistance[8])))
                {
                    lPace = getPaceShatinGreen(StartupF.gSRacClass[RunV.gRacNo].ToUpper(), (float)PubF.Val(DispRacTime2(RunV.gRacTime[1] + RunV.gRacTime[2] + RunV.gRacTime[3], 
                    2)), 60.9f, 62.03f, 60.9f, 62.03f, 60.06f, 61.32f, 60.9f, 61.98f, 60.91f, 62, 60.9f, 62, 60.76f, 62.23f);
                    lSanTime = getPaceStr(1000, 1);
                    // Writes the same formatted time that was just classified to the Unity
                    // console, and changes no state.
                    UnityEngine.Debug.Log(DispRacTime2(RunV.gRacTime[1] + RunV.gRacTime[2] + RunV.gRacTime[3], 2));
                }
            }
            else if (RunV.gRacDistance == 2200)
            {
                if (((lPace == 0 && !(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] < RunV.gRacLastDistance[8])))
                )
                {
                    lPace = getPaceShatinGreen(StartupF.gSRacClass[RunV.gRacNo].ToUpper(), (float)PubF.Val(DispRacTime2(RunV.gRacTime[1] + RunV.gRacTime[2] + RunV.gRacTime[3] + 
                    RunV.gRacTime[4], 2)), 86.8f, 88.2f, 86.8f, 88.2f, 86.8f, 88f, 87.15f, 88.35f, 88.15f, 89.35f, 88.8f, 90f, 88.15f, 89.55f);
                    lSanTime = getPaceStr(1400, 1);
                }
            }
        }
        else if (RunV.gRacLand == 3)
        {
            // Land 3 covers only 1200, 1650 and 1800.
            if (RunV.gRacDistance == 1200)
            {
                if ((lPace == 0 && !(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] < RunV.gRacLastDistance[4])))
                {
                    lPace = getPaceShatinGreen(StartupF.gSRacClass[RunV.gRacNo].ToUpper(), (float)PubF.Val(DispRacTime2(RunV.gRacTime[1] + RunV.gRacTime[2], 2
                    )), 44.79f, 45.88f, 44.79f, 45.88f, 44.8f, 45.8f, 45.35f, 46.28f, 45.58f, 46.6f, 45.63f, 46.74f, 45.63f, 46.74f);
                    lSanTime = getPaceStr(800, 1);
                }
            }
            else if (RunV.gRacDistance == 1650)
            {
                if ((lPace == 0 && !(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] < RunV.gRacLastDistance[8])))
                {
                    lPace = getPaceShatinGreen(StartupF.gSRacClass[RunV.gRacNo].ToUpper(), (float)PubF.Val(DispRacTime2(RunV.gRacTime[1] + RunV.gRacTime[2] + RunV.gRacTime[3], 
                    2)), 50.64f, 51.8f, 50.64f, 51.7f, 50.95f, 52.05f, 50.85f, 52.05f, 50.65f, 51.75f, 51.19f, 52.3f, 51.19f, 52.43f);
                    lSanTime = getPaceStr(850, 1);
                }
            }
            else if (RunV.gRacDistance == 1800)
            {
                if ((lPace == 0 && !(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] < RunV.gRacLastDistance[8])))
                {
                    lPace = getPaceShatinGreen(StartupF.gSRacClass[RunV.gRacNo].ToUpper(), (float)PubF.Val(DispRacTime2(RunV.gRacTime[1] + RunV.gRacTime[2] + RunV.gRacTime[3], 
                    2)), 59.67f, 61.12f, 59.67f, 61.12f, 59.67f, 61.12f, 59.75f, 60.95f, 59.82f, 60.9f, 60.15f, 61.35f, 60.41f, 61.88f);
                    lSanTime = getPaceStr(1000, 1);
                }
            }
        }
    }

    /// <summary>
    /// Returns 3 when lLast400 is below the start bound of the matching pair, 2 when it is above
    /// the end bound, and 1 when it lies between them, both ends inclusive. The comparisons are
    /// written as negations, so a NaN time fails the first test and yields 3.
    /// </summary>
    public virtual Int32 getPaceShatinGreen(String lClass, float lLast400, float lGStart, float lGEnd, float lC1Start, float lC1End, float lC2Start, 
        float lC2End, float lC3Start, float lC3End, float lC4Start, float lC4End, float lC5Start, float lC5End, float lNStart, float lNEnd)
    {
        Int32 rtn;
        rtn = 0;
        // The class compared comes from StartupF.gSRacClass for race RunV.gRacNo, upper-cased, so
        // lower-case codes such as "griff" still match.
        var runnerClass = StartupF.gSRacClass[RunV.gRacNo].ToUpper();
        // Codes G1 to G3 and HKG1 to HKG3 share the lGStart/lGEnd pair. Each class test is
        // followed directly by its own three-way if/else, and the else after that chain binds to
        // the class test. The tests therefore run in order and the first match wins.
        if ((runnerClass == "G1" || runnerClass == "G2" || runnerClass == "G3" || runnerClass == "HKG1" || runnerClass == "HKG2" || runnerClass == "HKG3")
            ) if ((!((double)lLast400 >= (double)lGStart)))
        {
            rtn = 3;
        }
        else if ((!((double)lLast400 <= (double)lGEnd)))
        {
            rtn = 2;
        }
        else
        {
            rtn = 1;
        }
        else if (runnerClass == "1") if ((!((double)lLast400 >= (double)lC1Start)))
        {
            rtn = 3;
        }
        else if ((!((double)lLast400 <= (double)lC1End)))
        {
            rtn = 2;
        }
        else
        {
            rtn = 1;
        }
        else if (runnerClass == "2") if ((!((double)lLast400 >= (double)lC2Start)))
        {
            rtn = 3;
        }
        else if ((!((double)lLast400 <= (double)lC2End)))
        {
            rtn = 2;
        }
        else
        {
            rtn = 1;
        }
        else if (runnerClass == "3") if ((!((double)lLast400 >= (double)lC3Start)))
        {
            rtn = 3;
        }
        else if ((!((double)lLast400 <= (double)lC3End)))
        {
            rtn = 2;
        }
        else
        {
            rtn = 1;
        }
        else if (runnerClass == "4") if ((!((double)lLast400 >= (double)lC4Start)))
        {
            rtn = 3;
        }
        else if ((!((double)lLast400 <= (double)lC4End)))
        {
            rtn = 2;
        }
        else
        {
            rtn = 1;
        }
        else if (runnerClass == "5") if ((!((double)lLast400 >= (double)lC5Start)))
        {
            rtn = 3;
        }
        else if ((!((double)lLast400 <= (double)lC5End)))
        {
            rtn = 2;
        }
        else
        {
            rtn = 1;
        }
        else if (runnerClass == "GRIFFIN" || runnerClass == "GRIFF") if ((!((double)lLast400 >= (double)lNStart)))
        {
            rtn = 3;
        }
        else if ((!((double)lLast400 <= (double)lNEnd)))
        {
            rtn = 2;
        }
        else
        {
            rtn = 1;
        }
        else if ((!((double)lLast400 >= (double)lC4Start)))
        {
            rtn = 3;
        }
        else if ((!((double)lLast400 <= (double)lC4End)))
        {
            rtn = 2;
        }
        else
        {
            rtn = 1;
        }
        // rtn starts at 0, but every path above assigns 1, 2 or 3, so 0 is never returned.
        return rtn;
    }

    /// <summary>
    /// Builds the text for the verdict already stored in lPace: 1 normal, 2 slow, 3 fast.
    /// RunV.gLang equal to 1 selects English, and any other value selects the Chinese texts.
    /// lLongStr equal to 1 adds the distance, and any other value gives the short phrase. With
    /// lPace 2, gLang 1, lDistance 800 and lLongStr 1, the result is "Slow pace for the first
    /// 800M". Any lPace outside 1 to 3, including 0, returns null.
    /// </summary>
    public virtual String getPaceStr(Int32 lDistance, Int32 lLongStr)
    {
        String rtn = null;
        // These are nested ifs without braces, and each else pairs with the nearest open if. The
        // language test therefore sits inside the lPace test, and the length test inside the
        // language test.
        if (lPace == 1) if (RunV.gLang == 1) if (lLongStr == 1)
        {
            // Boo's RuntimeServices.op_Addition joins the pieces, with the distance converted by
            // PubF.CStr.
            rtn = RuntimeServices.op_Addition((RuntimeServices.op_Addition(("Normal pace for the first "),
                (PubF.CStr(lDistance)))), "M");
        }
        else
        {
            rtn = "Normal pace";
        }
        else if (lLongStr == 1)
        {
            rtn = RuntimeServices.op_Addition((RuntimeServices.op_Addition(("前"), (PubF.CStr(lDistance)))),
                "米步速正常");
        }
        else
        {
            rtn = "步速正常";
        }
        else if (lPace == 2) if (RunV.gLang == 1) if (lLongStr == 1)
        {
            rtn = RuntimeServices.op_Addition((RuntimeServices.op_Addition(("Slow pace for the first "),
                (PubF.CStr(lDistance)))), "M");
        }
        else
        {
            rtn = "Slow pace";
        }
        else if (lLongStr == 1)
        {
            rtn = RuntimeServices.op_Addition((RuntimeServices.op_Addition(("前"), (PubF.CStr(lDistance)))),
                "米步速偏慢");
        }
        else
        {
            rtn = "步速偏慢";
        }
        else if (lPace == 3) if (RunV.gLang == 1) if (lLongStr == 1)
        {
            rtn = RuntimeServices.op_Addition((RuntimeServices.op_Addition(("Fast pace for the first "),
                (PubF.CStr(lDistance)))), "M");
        }
        else
        {
            rtn = ("Fast pace");
        }
        else if (lLongStr == 1)
        {
            rtn = RuntimeServices.op_Addition((RuntimeServices.op_Addition(("前"), (PubF.CStr(lDistance)))),
                "米步速偏快");
        }
        else
        {
            rtn = "步速偏快";
        }
        return rtn;
    }

    public virtual void Result_Share()
    {
    }

    public virtual void ShareTips()
    {
    }

    /// <summary>
    /// Builds one string for the current race: the first three RunV.gRacRunResult entries joined by
    /// '-' and closed by '/', then one block per horse from 1 to RunV.gNoofRacingHorse. For results
    /// 5, 2 and 9 the string starts "5-2-9/". The string is returned and not stored here.
    /// </summary>
    public virtual String getTipsStr()
    {
        String lTipList=null;
        Int32 i;
        i = default(Int32);
        lTipList = String.Empty;
        lTipList = RuntimeServices.op_Addition((RuntimeServices.op_Addition(lTipList, (PubF.CStr(RunV.gRacRunResult[
                                                                                         1])))), "-");
        lTipList = RuntimeServices.op_Addition((RuntimeServices.op_Addition(lTipList, (PubF.CStr(RunV.gRacRunResult[
                                                                                        2])))), "-");
        lTipList = RuntimeServices.op_Addition((RuntimeServices.op_Addition(lTipList, (PubF.CStr(RunV.gRacRunResult[
                                                                                        3])))), "/");
        for (i = 1; i <= RunV.gNoofRacingHorse; i++)
        {
            // Each horse block has four parts. First come the min and max distance fields with no
            // separator between them. Then come the first character of the running method, the
            // ability and the condition, each of those three closed by '/'. Appending "000" before
            // PubF.Left keeps three characters, so a value shorter than that is filled out with
            // zeros on its right.
            lTipList = RuntimeServices.op_Addition((lTipList),
                (PubF.Left(RuntimeServices.op_Addition((PubF.CStr(StartupF.gSRunMinDistance[RunV.gRacNo, i])),
                    "000"), 3)));
            lTipList = RuntimeServices.op_Addition((lTipList),
                (PubF.Left(RuntimeServices.op_Addition((PubF.CStr(StartupF.gSRunMaxDistance[RunV.gRacNo, i])),
                    "000"), 3)));
            lTipList = RuntimeServices.op_Addition(
                (RuntimeServices.op_Addition(lTipList, (PubF.Left(
                    PubF.CStr(StartupF.gSRunRunningMethod[RunV.gRacNo, i]), 1)))), "/");
            lTipList = RuntimeServices.op_Addition(
                (RuntimeServices.op_Addition(lTipList, (PubF.CStr(StartupF.gSRunAbility[RunV.gRacNo, i])))),
                "/");
            lTipList = RuntimeServices.op_Addition(
                (RuntimeServices.op_Addition(lTipList, (PubF.CStr(StartupF.gSRunCondition[RunV.gRacNo, i])))),
                "/");
        }
        return lTipList;
    }

    /// <summary>
    /// On a network error it counts a trial and may reconnect with the same lLastSendData. With no
    /// error, it hands over only once the status is 0, the transfer has finished and the reply
    /// contains RunV.gInd. Otherwise it does nothing and waits for a later call. This method only
    /// ever increments lConnectionTrial.
    /// </summary>
    public virtual void DataArrived()
    {
        if (NetF.gNetError > 0)
        {
            lConnectionTrial ++;

            UnityEngine.Debug.Log(RuntimeServices.op_Addition("Trail:", lConnectionTrial.ToString()));
            // The check comes after the increment, so trials 1 and 2 reconnect and trial 3 gives
            // up with error message 1.
            if ((lConnectionTrial < 3))
            {
                NetF.NetConnect(StartupF.gDefaultIPAddress, RaceCard.lPortNo, lLastSendData, 6
                );
                // lDataArrived stays true while a retry is under way, and every give-up path sets
                // it false.
                lDataArrived = true;
            }
            else
            {
                // This is the same five-field failure reset used by TCPSocketProcess and
                // TCPResult_ShareTips. A change to one copy needs the same change in the others.
                lDataArrived = false;
                lShareStatus = 0;
                lShareBar = 0;
                RaceCard.gDisplayErrMsg = true;
                lMsgNo = 1;
            }
        }
        else if ((NetF.gNetStatus == 0 && NetF.gNetFinish && PubF.inStr(NetF.gNetReceiveStr, RunV.gInd) > 0)
            )
        {
            TCPSocketProcess();
        }
    }

    /// <summary>
    /// Cuts the reply at RunV.gInd and keeps element 0, then splits that on RunV.gSep. Element 0 of
    /// the second split is the command code. Element 1 is the payload, written back into
    /// NetF.gNetReceiveStr, so the raw reply is replaced. Only "U02" is forwarded, and any other
    /// code or a reply without RunV.gInd ends in the shared failure reset.
    /// </summary>
    public virtual void TCPSocketProcess()
    {
        if (PubF.inStr(NetF.gNetReceiveStr, RunV.gInd) > 0)
        {
            // RunV.gGDArr is a shared buffer that each PubF.getData call here replaces, so its
            // elements must be read before the next split.
            RunV.gGDArr = PubF.getData(NetF.gNetReceiveStr, RunV.gInd);
            NetF.gNetReceiveStr = RunV.gGDArr[0];
            RunV.gGDArr = PubF.getData(NetF.gNetReceiveStr, RunV.gSep);
            NetF.gNetReceiveStr = RunV.gGDArr[1];
            switch (RunV.gGDArr[0])
            {
                case "U02":
                    TCPResult_ShareTips(NetF.gNetReceiveStr);
                    break;
                default:
                    UnityEngine.Debug.Log("Error 1");
                    lDataArrived = false;
                    lShareStatus = 0;
                    lShareBar = 0;
                    RaceCard.gDisplayErrMsg = true;
                    lMsgNo = 1;
                    break;
            }
        }
        else
        {
            UnityEngine.Debug.Log("Error 2");
            lDataArrived = false;
            lShareStatus = 0;
            lShareBar = 0;
            RaceCard.gDisplayErrMsg = true;
            lMsgNo = 1;
        }
    }

    /// <summary>
    /// Reads the first RunV.gSep field of the payload as a status. "E" gives the failure reset. An
    /// empty status counts as success. Any other status matches no case and leaves the share fields
    /// as they were.
    /// </summary>
    public virtual void TCPResult_ShareTips(String lData)
    {
        RunV.gGDArr = PubF.getData(lData, RunV.gSep);
        lData = RunV.gGDArr[1];
        switch (RunV.gGDArr[0])
        {
            case "E":
                lDataArrived = false;
                lShareStatus = 0;
                lShareBar = 0;
                RaceCard.gDisplayErrMsg = true;
                lMsgNo = 1;
                break;
            case "":
                // When lShareType is nonzero, it stores the current gStrNo and this race's
                // lShareTipStr in slot 1 of the FB arrays. It then writes that slot with
                // SaveFBSingleTips(1) and persists with PrefsSave, in that order, so the saved
                // slot matches the arrays.
                if ((lShareType != 0))
                {
                    StartupF.gFBStrNo[1] = StartupF.gStrNo;
                    StartupF.gFBTipRace[1, RunV.gRacNo] = lShareTipStr;
                    StartupF.SaveFBSingleTips(1);
                    StartupF.PrefsSave();
                }
                lDataArrived = false;
                // lShareStatus 7 marks success, against 0 on every failure path.
                lShareStatus = 7;
                lShareBar = 0;
                break;
        }
    }

    public virtual void ShareToFacebook()
    { 
    }

    /// <summary>
    /// Always draws lTex at the given position. The bar and the spinning sign are drawn only while
    /// lShareBar is above 0.
    /// </summary>
    public virtual void DrawDownloadBar(Texture lTex, Int32 lLeft, Int32 lTop)
    {
        PubF.DrawSimpleTexture(lTex, lLeft, lTop);
        if ((lShareBar > 0))
        {
            // The drawn width is the PubF.AWidth of the bar texture times lShareBar over 100, so
            // lShareBar works as a percentage: 50 gives half the width and 100 the full width.
            UnityEngine.Graphics.DrawTexture(new Rect(PubF.ALeft(lLeft + 24), PubF.ATop(lTop + 41), PubF.AWidth(
                                                          TexTP_new_select03_connect_FB_bar.width) * lShareBar / 100,
                PubF.AHeight(TexTP_new_select03_connect_FB_bar.height)), TexTP_new_select03_connect_FB_bar, new Rect(0, 0, lShareBar / 100, 1
                ), 0, 0, 0, 0);
            // The angle falls by 120 per second of Time.deltaTime. The value returned by
            // PubF.DrawTextureRotate is stored back, so the rotation carries across frames.
            lShareRotateAngle = lShareRotateAngle + -120 * UnityEngine.Time.deltaTime;
            lShareRotateAngle = PubF.DrawTextureRotate(TexTP_connect_FB_sign, lLeft + 259, lTop + 23, 
                lShareRotateAngle);
        }
    }

    /// <summary>
    /// Resets every horse's head state before HorseHeadMove runs. The default, target and current
    /// up-down and left-right values are all 0. Current equals target, so HorseHeadMove has nothing
    /// to ease at first. gRunHorseAnimator must be filled for indices 1 to RunV.gNoofRacingHorse.
    /// </summary>
    public virtual void Prepare_HorseDefaultHead()
    {
        Int32 i;
        i = default(Int32);
        for (i = 1; i <= RunV.gNoofRacingHorse; i++)
        {
            gHorseHeadMoveDefaultUD[i] = 0;
            gHorseHeadMoveDefaultLR[i] = 0;
            gHorseHeadMoveLeftRight[i] = 0;
            // Random.value lies between 0 and 1, so the first countdown is 500 to 1500.
            gHorseHeadRandomMoveInterval[i] = ((float)(500 + (UnityEngine.Random.value * 1000)));
            gHorseHeadMoveUD[i] = gHorseHeadMoveDefaultUD[i];
            gHorseHeadMoveLR[i] = 0;
            gHorseHeadMoveUDCur[i] = ((float)gHorseHeadMoveUD[i]);
            gHorseHeadMoveLRCur[i] = ((float)gHorseHeadMoveLR[i]);
            gRunHorseAnimator[i].SetFloat("HeadLR", ((float)0));
            gRunHorseAnimator[i].SetFloat("HeadUpDown", ((float)gHorseHeadMoveDefaultUD[i]));
        }
    }

    /// <summary>
    /// Performs the same reset for jockeys, except that each default up-down is random from 0 to
    /// 2.2 and the first countdown is 1000 to 4000. RiderHeadUpDn is set at once to that default,
    /// so no easing is pending.
    /// </summary>
    public virtual void Prepare_JockeyDefaultHead()
    {
        Int32 i;
        i = default(Int32);
        for (i = 1; i <= RunV.gNoofRacingHorse; i++)
        {
            gJockeyHeadMoveDefaultUD[i] = UnityEngine.Random.value * 2.2f;
            gJockeyHeadMoveDefaultLR[i] = 0;
            gJockeyHeadMoveLeftRight[i] = 0;
            gJockeyHeadMoveInterval[i] = 0;
            gJockeyHeadRandomMoveInterval[i] = ((float)(1000 + (UnityEngine.Random.value * 3000)));
            gJockeyHeadMoveUD[i] = gJockeyHeadMoveDefaultUD[i];
            gJockeyHeadMoveLR[i] = 0;
            gJockeyHeadMoveUDCur[i] = ((float)gJockeyHeadMoveUD[i]);
            gJockeyHeadMoveLRCur[i] = ((float)gJockeyHeadMoveLR[i]);
            gRunJockeyAnimator[i].SetFloat("RiderHeadLR", ((float)0));
            gRunJockeyAnimator[i].SetFloat("RiderHeadUpDn", ((float)gJockeyHeadMoveDefaultUD[i]));
        }
    }

    /// <summary>
    /// For each horse, counts the countdown down by RunV.gTimeElapsed. When it has run out, it
    /// picks a new left-right default and a new countdown of 1000 to 3000. The target is the
    /// default plus any nonzero gHorseHeadMoveLeftRight offset, and the current value then steps
    /// toward it.
    /// </summary>
    public virtual void HorseHeadMove()
    {
        Int32 i;
        i = default(Int32);
        for (i = 1; i <= RunV.gNoofRacingHorse; i++)
        {
            // When RunF.CheckisRound returns a positive value for the horse's position, the new
            // left-right default is from -1.3 to -0.3, always to the same side. The later else
            // belongs to this outer test.
            if (RunF.CheckisRound(RunV.gRacRunHor[i]) > 0)
                if ((!(gHorseHeadRandomMoveInterval[i] > 0)))
                {
                    gHorseHeadMoveDefaultLR[i] = -0.3f - UnityEngine.Random.value;
                    gHorseHeadRandomMoveInterval[i] = ((float)(1000 + (UnityEngine.Random.value * 2000)));
                }
                else
                {
                    gHorseHeadRandomMoveInterval[i] = ((float)(gHorseHeadRandomMoveInterval[i] - RunV.gTimeElapsed
                    ));
                }
            else if ((!(gHorseHeadRandomMoveInterval[i] > 0)))
                if ((!(RunV.gRacRunHor[i] >= RunV.gRacRunDistance[4])))
                {
                    // Before the horse reaches RunV.gRacRunDistance[4], the head swings from -0.3
                    // to 0.3. From then on the range narrows to -0.2 to 0.2.
                    gHorseHeadMoveDefaultLR[i] = -0.3f + UnityEngine.Random.value * 0.6f;
                    gHorseHeadRandomMoveInterval[i] = ((float)(1000 + (UnityEngine.Random.value * 2000)));
                }
                else
                {
                    gHorseHeadMoveDefaultLR[i] = -0.2f + UnityEngine.Random.value * 0.4f;
                    gHorseHeadRandomMoveInterval[i] = ((float)(1000 + (UnityEngine.Random.value * 2000)));
                }
            else
            {
                // The countdown may go below 0, and the next call then picks a new default.
                gHorseHeadRandomMoveInterval[i] = ((float)(gHorseHeadRandomMoveInterval[i] - RunV.gTimeElapsed
                ));
            }
            // This method never changes gHorseHeadMoveDefaultUD, so the up-down target stays at
            // whatever default was last set.
            gHorseHeadMoveUD[i] = gHorseHeadMoveDefaultUD[i];
            gHorseHeadMoveLR[i] = gHorseHeadMoveDefaultLR[i];
            if (gHorseHeadMoveLeftRight[i] != 0)
                gHorseHeadMoveLR[i] = ((float)(gHorseHeadMoveLR[i] + gHorseHeadMoveLeftRight[i]));
            // Eases at 2.5 per 1000 units of RunV.gTimeElapsed and clamps on arrival, so it never
            // overshoots. Moving from 0 toward 0.12 with gTimeElapsed 20, the steps give 0.05,
            // 0.10, then 0.15, which is clamped to 0.12. The animator is written only while a
            // change is pending.
            if (gHorseHeadMoveUDCur[i] != gHorseHeadMoveUD[i])
            {
                if ((!(gHorseHeadMoveUDCur[i] >= gHorseHeadMoveUD[i])))
                {
                    gHorseHeadMoveUDCur[i] = gHorseHeadMoveUDCur[i] + 2.5f * RunV.gTimeElapsed / 1000;
                    if ((!(gHorseHeadMoveUDCur[i] <= gHorseHeadMoveUD[i])))
                        gHorseHeadMoveUDCur[i] = gHorseHeadMoveUD[i];
                }
                else if ((!(gHorseHeadMoveUDCur[i] <= gHorseHeadMoveUD[i])))
                {
                    gHorseHeadMoveUDCur[i] = gHorseHeadMoveUDCur[i] - 2.5f * RunV.gTimeElapsed / 1000;
                    if ((!(gHorseHeadMoveUDCur[i] >= gHorseHeadMoveUD[i])))
                        gHorseHeadMoveUDCur[i] = gHorseHeadMoveUD[i];
                }
                gRunHorseAnimator[i].SetFloat("HeadUpDown", ((float)gHorseHeadMoveUDCur[i]));
            }
            // Left-right follows the same easing and clamping as up-down, at the same rate.
            if (gHorseHeadMoveLRCur[i] != gHorseHeadMoveLR[i])
            {
                if ((!(gHorseHeadMoveLRCur[i] >= gHorseHeadMoveLR[i])))
                {
                    gHorseHeadMoveLRCur[i] = gHorseHeadMoveLRCur[i] + 2.5f * RunV.gTimeElapsed / 1000;
                    if ((!(gHorseHeadMoveLRCur[i] <= gHorseHeadMoveLR[i])))
                        gHorseHeadMoveLRCur[i] = gHorseHeadMoveLR[i];
                }
                else if ((!(gHorseHeadMoveLRCur[i] <= gHorseHeadMoveLR[i])))
                {
                    gHorseHeadMoveLRCur[i] = gHorseHeadMoveLRCur[i] - 2.5f * RunV.gTimeElapsed / 1000;
                    if ((!(gHorseHeadMoveLRCur[i] >= gHorseHeadMoveLR[i])))
                        gHorseHeadMoveLRCur[i] = gHorseHeadMoveLR[i];
                }
                gRunHorseAnimator[i].SetFloat("HeadLR", ((float)gHorseHeadMoveLRCur[i]));
            }
        }
    }

    /// <summary>
    /// Jockeys use the same countdown and easing as horses, but with three differences. The random
    /// choice is of up-down rather than left-right, there is no CheckisRound branch, and new
    /// countdowns run from 500 to 1500.
    /// </summary>
    public virtual void JockeyHeadMove()
    {
        Int32 i;
        i = default(Int32);
        for (i = 1; i <= RunV.gNoofRacingHorse; i++)
        {
            if ((!(gJockeyHeadRandomMoveInterval[i] > 0)))
                if ((!(RunV.gRacRunHor[i] >= RunV.gRacRunDistance[4])))
                {
                    // Before RunV.gRacRunDistance[4] the up-down default is 0.5 to 3.0, and after
                    // it 0 to 1.5.
                    gJockeyHeadMoveDefaultUD[i] = 0.5f + (UnityEngine.Random.value * 2.5f);
                    gJockeyHeadRandomMoveInterval[i] = ((float)(500 + (UnityEngine.Random.value * 1000)));
                }
                else
                {
                    gJockeyHeadMoveDefaultUD[i] = UnityEngine.Random.value * 1.5f;
                    gJockeyHeadRandomMoveInterval[i] = ((float)(500 + (UnityEngine.Random.value * 1000)));
                }
            else
            {
                gJockeyHeadRandomMoveInterval[i] = ((float)(gJockeyHeadRandomMoveInterval[i] - RunV.gTimeElapsed
                ));
            }
            gJockeyHeadMoveUD[i] = gJockeyHeadMoveDefaultUD[i];
            // The left-right default is never changed in this method, so the left-right target
            // moves only through gJockeyHeadMoveLeftRight.
            gJockeyHeadMoveLR[i] = gJockeyHeadMoveDefaultLR[i];
            if (gJockeyHeadMoveLeftRight[i] != 0)
                gJockeyHeadMoveLR[i] = ((float)(gJockeyHeadMoveLR[i] + gJockeyHeadMoveLeftRight[i]));
            // Uses the same easing as for horses: 2.5 per 1000 units of gTimeElapsed, clamped at
            // the target, with the animator written only when a change is pending.
            if (gJockeyHeadMoveUDCur[i] != gJockeyHeadMoveUD[i])
            {
                if ((!(gJockeyHeadMoveUDCur[i] >= gJockeyHeadMoveUD[i])))
                {
                    gJockeyHeadMoveUDCur[i] = gJockeyHeadMoveUDCur[i] + 2.5f * RunV.gTimeElapsed / 1000;
                    if ((!(gJockeyHeadMoveUDCur[i] <= gJockeyHeadMoveUD[i])))
                        gJockeyHeadMoveUDCur[i] = gJockeyHeadMoveUD[i];
                }
                else if ((!(gJockeyHeadMoveUDCur[i] <= gJockeyHeadMoveUD[i])))
                {
                    gJockeyHeadMoveUDCur[i] = gJockeyHeadMoveUDCur[i] - 2.5f * RunV.gTimeElapsed / 1000;
                    if ((!(gJockeyHeadMoveUDCur[i] >= gJockeyHeadMoveUD[i])))
                        gJockeyHeadMoveUDCur[i] = gJockeyHeadMoveUD[i];
                }
                gRunJockeyAnimator[i].SetFloat("RiderHeadUpDn", ((float)gJockeyHeadMoveUDCur[i]));
            }
            if (gJockeyHeadMoveLRCur[i] != gJockeyHeadMoveLR[i])
            {
                if ((!(gJockeyHeadMoveLRCur[i] >= gJockeyHeadMoveLR[i])))
                {
                    gJockeyHeadMoveLRCur[i] = gJockeyHeadMoveLRCur[i] + 2.5f * RunV.gTimeElapsed / 1000;
                    if ((!(gJockeyHeadMoveLRCur[i] <= gJockeyHeadMoveLR[i])))
                        gJockeyHeadMoveLRCur[i] = gJockeyHeadMoveLR[i];
                }
                else if ((!(gJockeyHeadMoveLRCur[i] <= gJockeyHeadMoveLR[i])))
                {
                    gJockeyHeadMoveLRCur[i] = gJockeyHeadMoveLRCur[i] - 2.5f * RunV.gTimeElapsed / 1000;
                    if ((!(gJockeyHeadMoveLRCur[i] >= gJockeyHeadMoveLR[i])))
                        gJockeyHeadMoveLRCur[i] = gJockeyHeadMoveLR[i];
                }
                gRunJockeyAnimator[i].SetFloat("RiderHeadLR", ((float)gJockeyHeadMoveLRCur[i]));
            }
        }
    }

    /// <summary>
    /// Slot 0 holds the scene object named FootPrint, so that object must exist in the scene before
    /// this runs. The length of ObjFootPrint sets how many clones are made.
    /// </summary>
    public virtual void Prepare_FootPrint()
    {
        ObjFootPrint[0] = UnityEngine.GameObject.Find("FootPrint");
        // Starts at 1, so slot 0 keeps the found object as the template that every later slot is
        // cloned from.
        for (Int32 i = 1; i < Extensions.get_length(ObjFootPrint); i++)
            ObjFootPrint[i] = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(ObjFootPrint[0]);
    }
}
