/*
 * Drives the race each frame and places horses on the track. CalHorsePos treats RunV.gRacMode and
 * RunV.gRacStatus as a state machine. In modes 6 and 7 it calls getReplayRunningValue on a timer.
 * In mode 8 it steps through status 4, 6, 7, 8 and 9: it times the gate delay and countdown, then
 * runs StartCalRunning, RunF.CalRacTime, getPace and RunF.SortHorse every 45 units until status 9
 * shows the result. CalActualHorPosition turns a track distance and lateral offset into a world
 * position and heading on the grass or dirt course, then eases lean, sway and yaw using
 * RunV.gTimeElapsed. Both share MainF fields such as lProgramClose, the timers and the per-horse
 * rotation arrays.
 */
using UnityEngine;

public partial class MainF : MonoBehaviour
{
    /// <summary>
    /// Each call advances at most one state change or one timed simulation step, except the skip
    /// paths, which loop inside a single call. trueFlag is always true, so comparing with it is a
    /// plain test of the flag.
    /// </summary>
    public void CalHorsePos()
    {
        bool trueFlag = true;
        // Modes 6 and 7 act only at status 8; any other status does nothing here.
        int mode = RunV.gRacMode;
        if (mode == 6 || mode == 7)
        {
            int status = RunV.gRacStatus;
            // With lProgramClose set, the replay no longer advances and only the result screen
            // flag is raised.
            if (status == 8)
                if (lProgramClose == trueFlag)
                    lResultScreen = true;
                else
                {
                    // Elapsed time builds up until it reaches lRunReplyInterval.
                    lRunInterval = lRunInterval + RunV.gTimeElapsed;

                    if (!(lRunInterval < lRunReplyInterval))
                    {
                        // Subtracting instead of zeroing carries the excess forward: with a 45
                        // interval, 30 stored and 20 elapsed give 50, one step runs and 5 is kept.
                        // Only one step runs per call even if several intervals have built up.
                        lRunInterval = lRunInterval - lRunReplyInterval;
                        getReplayRunningValue();
                        // Whatever the first wait was, every later read uses 45, the same step as
                        // the live race.
                        lRunReplyInterval = 45;
                        RunF.SortHorse();
                    }
                } // end gRacStatus = 8
        } // end gRacMode = 6 / 7
        else if (mode == 8)
        {
            // Mode 8 walks status 4, 6, 7, 8 and 9 in order; status 4 moves straight to 6.
            int raceStatus = RunV.gRacStatus;
            if (raceStatus == 4)
                RunV.gRacStatus = 6; // blink camera ready to close
            else if (raceStatus == 6)
                if (lProgramClose == trueFlag) // blink camera closed
                    RunV.gRacStatus = 7;
                else
                {
                    // The start voice waits until 4000 units of elapsed time have built up;
                    // lProgramClose skips both the wait and the voice.
                    lGateDelateCount = lGateDelateCount + RunV.gTimeElapsed;
                    if (!(lGateDelateCount < 4000))
                    {
                        SoundF.SoundPlay(0, SoundF.AudRacingStart, 0.5f, false); // racing start voice
                        RunV.gRacStatus = 7;
                        SoundF.gSpeaking = trueFlag;
                        SoundF.gSpeakNo = 1;
                    }
                } // gRacStatus = 6
                else if (raceStatus == 7)
                if (lProgramClose == trueFlag) // auto skip count down
                    RunV.gRacStatus = 8;
                else
                {
                    // The countdown adds elapsed time, truncated to an int, until it reaches 500;
                    // the gate animation is stopped before OpenGate is played.
                    lRunCountDownFlag = (int)(lRunCountDownFlag + RunV.gTimeElapsed);
                    if (lRunCountDownFlag >= 500)
                    {
                        lGateDelateOK = trueFlag;
                        gGateObject.GetComponent<Animation>().Stop();
                        gGateObject.GetComponent<Animation>().Play("OpenGate");
                        RunV.gRacStatus = 8;
                    }
                } // end gRacStatus = 7
                else if (raceStatus == 8)
            {
                // The gate flag is raised on the first status 8 call. lGetOnlineValue is cleared
                // on every call and set again only when a simulation step runs.
                if (!RunV.gGateOpen)
                    RunV.gGateOpen = trueFlag;
                lGetOnlineValue = false;
                if (lProgramClose == trueFlag)
                { // start manual or auto skip
                    // The loop never sets gRacStatus itself; it ends only when one of the called
                    // steps sets it to 9.
                    while (RunV.gRacStatus != 9)
                    {
                        StartCalRunning();
                        lGetOnlineValue = trueFlag;
                        RunF.CalRacTime(0);
                        getPace();
                        RunF.SortHorse();
                    }
                }
                else if (lLast200 == trueFlag && !(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] <= 0) && !(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] >= RunV.gRacLastDistance[2]))
                {
                    // Steps run back to back within this call until the horse in slot 1 of
                    // gRacRunSortHor reaches gRacLastDistance[2]. SortHorse runs at the end of
                    // each step, so the test follows whichever horse it puts in slot 1.
                    while (RunV.gRacRunHor[RunV.gRacRunSortHor[1]] < RunV.gRacLastDistance[2])
                    {
                        StartCalRunning();
                        lGetOnlineValue = trueFlag;
                        RunF.CalRacTime(0);
                        getPace();
                        RunF.SortHorse();
                    }
                }
                else
                {
                    // One step per 45 units of elapsed time, with the remainder carried over as in
                    // the replay branch.
                    lRunInterval = lRunInterval + RunV.gTimeElapsed;
                    if (!(lRunInterval < 45))
                    {
                        lRunInterval = lRunInterval - 45;
                        // A replay record is stored before the step, only once the slot-1 horse is
                        // beyond gRacLastDistance[2], and only on this timed path; the skip and
                        // fast-forward loops store none.
                        if (!(RunV.gRacRunHor[RunV.gRacRunSortHor[1]] <= RunV.gRacLastDistance[2]))
                            RunF.StoreReplayStr();
                        StartCalRunning();
                        lGetOnlineValue = trueFlag;
                        RunF.CalRacTime(0);
                        getPace();
                        RunF.SortHorse();
                    }
                }
            } // end gRacStatus = 8
            else if (raceStatus == 9)
            {
                // Sound stops and the result is prepared every time this branch is reached.
                SoundF.StopAllSound();
                RacingResult_Start();
                if (lProgramClose == trueFlag)
                    lResultScreen = trueFlag;
                else
                {
                    // Mode 6 sends the next calls to the replay branch. With lProgramClose set,
                    // mode stays 8 and this branch repeats on later calls.
                    RunV.gRacMode = 6;
                    ReadyReplay();
                }
            }
        } // end RunV.gRacMode = 8	
    }

    /// <summary>
    /// There are three input modes. lCamOnly takes lHorseHor as the distance plus a horse's lateral
    /// offset; lCalPosOnly takes lPosHor and lPosVer as given; otherwise the horse's own race state
    /// is used. Only the third writes the horse's position and heading, lCalPosOnly writes
    /// lCCNewLookAt, and lCamOnly writes no position. The lean, sway and yaw easing at the end runs
    /// for lHorse in every mode.
    /// </summary>
    public void CalActualHorPosition(int lHorse, bool lCamOnly, float lHorseHor, float lHorseVer, bool lCalPosOnly, float lPosHor, float lPosVer)
    {
        bool trueFlag = true;
        Vector3 pos = new Vector3();
        float angle = default(float),
            arc = default(float),
            radius = default(float),
            deg = default(float),
            part = default(float),
            hor = default(float),
            ver = default(float);
        int lean = default(int), idx = default(int);

        // lean 0 means no lean, 1 is the curve lean and 2 the return on straights. Camera-only
        // calls keep it at 0, so they reset that horse's z lean.
        lean = 0;


        if (lCamOnly == trueFlag)
        {
            hor = lHorseHor;
            // lHorse 0 picks the first horse, counting from index 1, whose gRacRunStandNo is 7. If
            // none matches, ver stays 0. The chosen ver is raised by half the horse height.
            if (lHorse == 0)
            {
                idx = 1;
                while (idx <= RunV.gNoofRacingHorse)
                {
                    if (RunV.gRacRunStandNo[idx] == 7)
                    {
                        ver = (float)(RunV.gRacRunVer[idx] + RunV.gRunHorseActualHeight / 2f);
                        break;
                    }

                    idx++;
                }
            }
            else
                ver = (float)(RunV.gRacRunVer[lHorse] + RunV.gRunHorseActualHeight / 2f);
        }
        else if (lCalPosOnly == trueFlag)
        {
            hor = lPosHor;
            ver = lPosVer;
        }
        else
        {
            // Distances are held times 100, so a 1200 race has a threshold of (1200-10)*100 =
            // 119000. Before it the drawn distance is gRacRunHor less 215; after it
            // gRacRunActualHor is used.
            if (!(RunV.gRacRunHor[lHorse] >= (RunV.gRacDistance - 10) * 100)) // last 10(1000m)
                hor = (float)(RunV.gRacRunHor[lHorse] - 215f);
            else
                hor = RunV.gRacRunActualHor[lHorse];
            ver = (float)(RunV.gRacRunVer[lHorse] + RunV.gRunHorseActualHeight / 2f);
        }

        // gRacLand 1 is handled below and 3 further down; any other value leaves pos at zero and
        // angle at 0.
        if (RunV.gRacLand == 1) // grass land
            if (!(hor <= RunV.gRacDistance * 100 + 5000)) // 3F line, 500m*100
            {
                // Past the finish plus 5000 units the horse is on the run-out, and the gate is
                // hidden; this method only ever sets lGateHide to true.
                lGateHide = true;
                if (!(hor > RunV.gRacDistance * 100 + 5000 + RunV.gRunGrassHalfRoundLenght)) // turn right angle
                {
                    // The distance into the turn is stretched by (half-round +
                    // ver*gPI)/half-round, because an outer lane of offset ver adds ver*pi to a
                    // half circle. The angle is arc/(2*pi*radius)*360 degrees, wrapped below 360
                    // while keeping its fraction. radius is the distance from the lane's entry
                    // point to lOrigin2.
                    arc = (hor - (RunV.gRacDistance * 100 + 5000)) * (RunV.gRunGrassHalfRoundLenght + ver * RunV.gPI) / RunV.gRunGrassHalfRoundLenght; // ver = move actual downside, so longer the half round
                    deg = 0;
                    radius = Vector2.Distance(new Vector2(31782.4f + ver, (float)105000), new Vector2(lOrigin2.x, lOrigin2.z));
                    part = arc / (2 * RunV.gPI * radius) * 360;
                    deg += part;
                    part = deg - PubF.Int(deg);
                    deg = (PubF.Int(deg) % 360) + part;
                    // At deg 0, sin(90°) is 1 and cos(90°) is 0, so the point is lOrigin2.x -
                    // radius on x and lOrigin2.z on z; larger deg swings it round the origin. The
                    // heading is deg + 180.
                    pos.x = lOrigin2.x - radius * Mathf.Sin(((deg + 90)) / 180f * RunV.gPI);
                    pos.z = lOrigin2.z - radius * Mathf.Cos(((deg + 90)) / 180f * RunV.gPI);
                    angle = deg + 180;
                    if (!(lCamOnly))
                        lean = 1;
                }
                else
                {
                    // After the run-out turn the horse runs a straight at fixed x, with z falling
                    // as hor grows. At the turn's end z is 55000 + 50000 = 105000.
                    pos.x = 31782.4f + ver;
                    pos.y = 0;
                    pos.z = 55000 + (RunV.gRacDistance * 100 + 5000 + RunV.gRunGrassHalfRoundLenght + 50000 - hor);
                    angle = 0;
                    if (!(lCamOnly))
                        lean = 2;
                }
                    
            }
            else
                switch (RunV.gRacDistance)
                {
                    // Only the listed distances place the horse. A 1000 race is one straight where
                    // z equals hor and x is 2980 less ver.
                    case 1000:
                        pos.x = 2980 - ver;
                        pos.y = 0;
                        pos.z = hor;
                        angle = 180;
                        break;
                    case 1200:
                    case 1400:
                    case 1600:
                    case 1800:
                    case 2000:
                    case 2200:
                    case 2400:
                        // gRacRoundDistance[1] to [4] split the course. Before [1] is a straight
                        // ending at z 105000, [1] to [2] the turn round lOrigin2, [2] to [3] the
                        // far straight at x 31782.4 + ver, and [3] to [4] the turn round lOrigin1.
                        // Past [4] is the home straight from z 55000 with heading 180.
                        if (!(hor <= RunV.gRacRoundDistance[4])) // if stop at last turn point
                        {
                            pos.x = 2980 - ver;
                            pos.y = 0;
                            pos.z = 55000 + (hor - RunV.gRacRoundDistance[4]);
                            angle = 180;
                            if (!(lCamOnly))
                                lean = 2;
                        }
                        else if (!(hor >= RunV.gRacRoundDistance[3])) // if stop at first turn point
                            if (!(RunV.gRacDistance < 2000) && !(hor >= RunV.gRacRoundDistance[1])) // if stop before start turn point
                            {
                                pos.x = 2980 - ver;
                                pos.y = 0;
                                // z reaches 105000 exactly when hor reaches [1], where the turn
                                // begins.
                                pos.z = 105000 - (RunV.gRacRoundDistance[1] - hor);
                                angle = 180;
                            }
                            else if (!(RunV.gRacDistance < 2000) && !(hor > RunV.gRacRoundDistance[2])) // if start to stop at start turn point 
                            {
                                arc = (hor - RunV.gRacRoundDistance[1]) * (RunV.gRunGrassHalfRoundLenght + ver * RunV.gPI) / RunV.gRunGrassHalfRoundLenght; // ver = move actual downside, so longer the half round
                                deg = 0;
                                radius = Vector2.Distance(new Vector2(31782.4f + ver, (float)105000), new Vector2(lOrigin2.x, lOrigin2.z));
                                part = arc / (2 * RunV.gPI * radius) * 360;
                                deg += part;
                                part = deg - PubF.Int(deg);
                                deg = (PubF.Int(deg) % 360) + part;
                                pos.x = lOrigin2.x - radius * Mathf.Sin(((deg + 90)) / 180f * RunV.gPI);
                                pos.z = lOrigin2.z - radius * Mathf.Cos(((deg + 90)) / 180f * RunV.gPI);
                                pos.y = 0;
                                angle = deg + 180;
                                if (!(lCamOnly))
                                    lean = 1;
                            }
                            else // if pass start turn point
                            {
                                // Reached for hor from [2] to [3], and for any hor below [3] in
                                // races under 2000, which skip the first straight and turn. z is
                                // exactly 55000 at [3], where the second turn starts.
                                pos.x = 31782.4f + ver;
                                pos.y = 0;
                                pos.z = 55000 + (RunV.gRacRoundDistance[3] - hor);
                                angle = 0;
                                if (!(lCamOnly))
                                    lean = 2;
                            }
                        else if (!(hor < RunV.gRacRoundDistance[3]) && !(hor > RunV.gRacRoundDistance[4])) // between 2 turn point
                        {
                            // This uses the same arc method round lOrigin1, but with deg - 90. At
                            // deg 0, sin(-90°) is -1, so x is lOrigin1.x + radius. The heading is
                            // deg itself.
                            arc = (hor - RunV.gRacRoundDistance[3]) * (RunV.gRunGrassHalfRoundLenght + ver * RunV.gPI) / RunV.gRunGrassHalfRoundLenght; // ver = move actual downside, so longer the half round
                            deg = 0;
                            radius = Vector2.Distance(new Vector2(31782.4f + ver, (float)55000), new Vector2(lOrigin1.x, lOrigin1.z));
                            part = arc / (2 * RunV.gPI * radius) * 360;
                            deg += part;
                            part = deg - PubF.Int(deg);
                            deg = (PubF.Int(deg) % 360) + part;
                            pos.x = lOrigin1.x - radius * Mathf.Sin(((deg - 90)) / 180f * RunV.gPI);
                            pos.z = lOrigin1.z - radius * Mathf.Cos(((deg - 90)) / 180f * RunV.gPI);
                            pos.y = 0;
                            angle = deg;
                            if (!(lCamOnly))
                                lean = 1;
                        }
                        // Other race distances match no case and keep the zero pos.
                        break;
                }
        else // dirt land
        if (RunV.gRacLand == 3)
            if (!(hor <= RunV.gRacDistance * 100 + 4500)) // 4.5round + lenght, 450m*100
            {
                // The dirt run-out starts 4500 units past the finish and turns round lOrigin4. The
                // straight after it has z = 55500 + 49000 = 104500 at the turn's end.
                lGateHide = true;
                if (!(hor > RunV.gRacDistance * 100 + 4500 + RunV.gRunDirtHalfRoundLenght)) // turn right angle
                {
                    arc = (hor - (RunV.gRacDistance * 100 + 4500)) * (RunV.gRunDirtHalfRoundLenght + ver * RunV.gPI) / RunV.gRunDirtHalfRoundLenght; // ver = move actual downside, so longer the half round
                    deg = 0;
                    radius = Vector2.Distance(new Vector2(27625 + ver, (float)104500), new Vector2(lOrigin4.x, lOrigin4.z));
                    part = arc / (2 * RunV.gPI * radius) * 360;
                    deg += part;
                    part = deg - PubF.Int(deg);
                    deg = (PubF.Int(deg) % 360) + part;
                    pos.x = lOrigin4.x - radius * Mathf.Sin(((deg + 90)) / 180f * RunV.gPI);
                    pos.z = lOrigin4.z - radius * Mathf.Cos(((deg + 90)) / 180f * RunV.gPI);
                    pos.y = 0;
                    angle = deg + 180;
                    if (!(lCamOnly))
                        lean = 1;
                }
                else
                {
                    pos.x = 27625 + ver;
                    pos.y = 0;
                    pos.z = 55500 + (RunV.gRacDistance * 100 + 4500 + RunV.gRunDirtHalfRoundLenght + 49000 - hor);
                    angle = 0;
                    if (!(lCamOnly))
                        lean = 2;
                }
            }
            else
            if (!(hor <= RunV.gRacRoundDistance[4])) // if stop at last turn point
            {
                // Dirt uses the same [1] to [4] layout, with x at 7137 or 27625 + ver and z bases
                // 55500 and 104500. Here the first straight and turn apply to every distance.
                pos.x = 7137 - ver;
                pos.y = 0;
                pos.z = 55500 + (hor - RunV.gRacRoundDistance[4]);
                angle = 180;
                if (!(lCamOnly))
                    lean = 2;
            }
            else if (!(hor >= RunV.gRacRoundDistance[3])) // if stop at first turn point 
                if (!(hor >= RunV.gRacRoundDistance[1])) // if stop before start turn point
                {
                    pos.x = 7137 - ver;
                    pos.y = 0;
                    pos.z = 104500 - (RunV.gRacRoundDistance[1] - hor);
                    angle = 180;
                }
                else
                if (!(hor > RunV.gRacRoundDistance[2])) // if start to stop at start turn point
                {
                    arc = (hor - RunV.gRacRoundDistance[1]) * (RunV.gRunDirtHalfRoundLenght + ver * RunV.gPI) / RunV.gRunDirtHalfRoundLenght; // ver = move actual downside, so longer the half round
                    deg = 0;
                    radius = Vector2.Distance(new Vector2(27625 + ver, (float)104500), new Vector2(lOrigin4.x, lOrigin4.z));
                    part = arc / (2 * RunV.gPI * radius) * 360;
                    deg += part;
                    part = deg - PubF.Int(deg);
                    deg = (PubF.Int(deg) % 360) + part;
                    pos.x = lOrigin4.x - radius * Mathf.Sin(((deg + 90)) / 180f * RunV.gPI);
                    pos.z = lOrigin4.z - radius * Mathf.Cos(((deg + 90)) / 180f * RunV.gPI);
                    pos.y = 0;
                    angle = deg + 180;
                    if (!(lCamOnly))
                        lean = 1;
                }
                else // if pass start turn point
                {
                    pos.x = 27625 + ver;
                    pos.y = 0;
                    pos.z = 55500 + (RunV.gRacRoundDistance[3] - hor);
                    angle = 0;
                    if (!(lCamOnly))
                        lean = 2;
                }
            else if (!(hor < RunV.gRacRoundDistance[3]) && !(hor > RunV.gRacRoundDistance[4])) // between 2 turn point
            {
                // Second dirt turn, round lOrigin3, with deg - 90 as on grass.
                arc = (hor - RunV.gRacRoundDistance[3]) * (RunV.gRunDirtHalfRoundLenght + ver * RunV.gPI) / RunV.gRunDirtHalfRoundLenght; // ver = move actual downside, so longer the half round
                deg = 0;
                radius = Vector2.Distance(new Vector2(27625 + ver, (float)55500), new Vector2(lOrigin3.x, lOrigin3.z));
                part = arc / (2 * RunV.gPI * radius) * 360;
                deg += part;
                part = deg - PubF.Int(deg);
                deg = (PubF.Int(deg) % 360) + part;
                pos.x = lOrigin3.x - radius * Mathf.Sin(((deg - 90)) / 180f * RunV.gPI);
                pos.z = lOrigin3.z - radius * Mathf.Cos(((deg - 90)) / 180f * RunV.gPI);
                pos.y = 0;
                angle = deg;
                if (!(lCamOnly))
                    lean = 1;
            }
        // Camera-only calls write no position here.
        if (lCamOnly == trueFlag)
        {
        }
        else if (lCalPosOnly == trueFlag)
        {
            lCCNewLookAt.x = pos.x;
            lCCNewLookAt.y = pos.y;
            lCCNewLookAt.z = pos.z;
        }
        else
        {
            // lHorseCamRot is copied before the lean and wobble below change lHorseRot. Its y is
            // therefore the plain track heading, while x and z are whatever lHorseRot held before.
            lHorsePos[lHorse].x = pos.x;
            lHorsePos[lHorse].y = pos.y;
            lHorsePos[lHorse].z = pos.z;
            lHorseRot[lHorse].y = angle;
            lHorseCamRot[lHorse].x = lHorseRot[lHorse].x;
            lHorseCamRot[lHorse].y = lHorseRot[lHorse].y;
            lHorseCamRot[lHorse].z = lHorseRot[lHorse].z;
        } // lCalPosonly Else
        // On curves the z lean rises by 10 per 1000 units of elapsed time, capped at 4. With 16
        // elapsed that is 0.16 per call, so 0 to 4 takes 25 calls.
        if (lean == 1)
        { // move to left
            if (!(lHorseLRRotZ[lHorse] >= 4))
            {
                lHorseLRRotZ[lHorse] = lHorseLRRotZ[lHorse] + (10 * RunV.gTimeElapsed * 0.001f);
                if (!(lHorseLRRotZ[lHorse] <= 4))
                    lHorseLRRotZ[lHorse] = 4;
            }
        }
        else if (lean == 2)
        { // move to right
            // On straights it eases back at the same rate and stops at 0; any other lean value
            // resets it to 0 at once.
            if (!(lHorseLRRotZ[lHorse] <= 0))
            {
                lHorseLRRotZ[lHorse] = lHorseLRRotZ[lHorse] - (10 * RunV.gTimeElapsed * 0.001f);
                if (!(lHorseLRRotZ[lHorse] >= 0))
                    lHorseLRRotZ[lHorse] = 0;
            }
        }
        else
            lHorseLRRotZ[lHorse] = 0;
        // Each boom count is one half-swing. z moves from 0 to 1 for left or 0 to -1 for right at
        // 40 per 1000 units, then back to 0, and each half takes 1 off the count, so a count of 2
        // gives one full swing. Left is served before right. With no count the swing snaps to 0,
        // but lHorseLRBoomMoveZ keeps its value, so a swing left unfinished makes the next one
        // start in its return phase.
        if (RunV.gRacRunLeftBoom[lHorse] > 0)
        {
            if (lHorseLRBoomMoveZ[lHorse] == 0)
            {
                lHorseLRBoomZ[lHorse] = lHorseLRBoomZ[lHorse] + (40 * RunV.gTimeElapsed * 0.001f);
                if (!(lHorseLRBoomZ[lHorse] <= 1))
                {
                    lHorseLRBoomZ[lHorse] = 1;
                    lHorseLRBoomMoveZ[lHorse] = 1; // turn right
                    RunV.gRacRunLeftBoom[lHorse] = RunV.gRacRunLeftBoom[lHorse] - 1;
                }
            }
            else if (lHorseLRBoomMoveZ[lHorse] == 1)
            {
                lHorseLRBoomZ[lHorse] = lHorseLRBoomZ[lHorse] - (40 * RunV.gTimeElapsed * 0.001f);
                if (!(lHorseLRBoomZ[lHorse] >= 0))
                {
                    lHorseLRBoomZ[lHorse] = 0;
                    lHorseLRBoomMoveZ[lHorse] = 0; // end turn
                    RunV.gRacRunLeftBoom[lHorse] = RunV.gRacRunLeftBoom[lHorse] - 1;
                }
            }
        }
        else if (RunV.gRacRunRightBoom[lHorse] > 0)
        {
            if (lHorseLRBoomMoveZ[lHorse] == 0)
            {
                lHorseLRBoomZ[lHorse] = lHorseLRBoomZ[lHorse] - (40 * RunV.gTimeElapsed * 0.001f);
                if (!(lHorseLRBoomZ[lHorse] >= -1))
                {
                    lHorseLRBoomZ[lHorse] = -1;
                    lHorseLRBoomMoveZ[lHorse] = 1; // turn back
                    RunV.gRacRunRightBoom[lHorse] = RunV.gRacRunRightBoom[lHorse] - 1;
                }
            }
            else if (lHorseLRBoomMoveZ[lHorse] == 1)
            {
                lHorseLRBoomZ[lHorse] = lHorseLRBoomZ[lHorse] + (40 * RunV.gTimeElapsed * 0.001f);
                if (!(lHorseLRBoomZ[lHorse] <= 0))
                {
                    lHorseLRBoomZ[lHorse] = 0;
                    lHorseLRBoomMoveZ[lHorse] = 0; // end turn
                    RunV.gRacRunRightBoom[lHorse] = RunV.gRacRunRightBoom[lHorse] - 1;
                }
            }
        }
        else
            lHorseLRBoomZ[lHorse] = 0;
        // combine 2 variables together
        lHorseRot[lHorse].z = lHorseLRRotZ[lHorse] + lHorseLRBoomZ[lHorse];
        // When the stored offset gRacRunTempVer is above gRacRunVer, the yaw wobble grows at 20
        // per 1000 units up to 2; when it is below, the wobble falls toward -2. The stored offset
        // is then updated.
        if (!(RunV.gRacRunTempVer[lHorse] <= RunV.gRacRunVer[lHorse]))
        { // north
            lHorseLRRotY[lHorse] = lHorseLRRotY[lHorse] + (20 * RunV.gTimeElapsed * 0.001f);
            if (!(lHorseLRRotY[lHorse] <= 2))
                lHorseLRRotY[lHorse] = 2;
            RunV.gRacRunTempVer[lHorse] = (float)RunV.gRacRunVer[lHorse];
        } // north
        else if (!(RunV.gRacRunTempVer[lHorse] >= RunV.gRacRunVer[lHorse]))
        { // south
            lHorseLRRotY[lHorse] = lHorseLRRotY[lHorse] - (20 * RunV.gTimeElapsed * 0.001f);
            if (!(lHorseLRRotY[lHorse] >= -2))
                lHorseLRRotY[lHorse] = -2;
            RunV.gRacRunTempVer[lHorse] = (float)RunV.gRacRunVer[lHorse];
        } // south
        else if (RunV.gRacRunTempHor[lHorse] != RunV.gRacRunHor[lHorse])
        {
            // With no sideways change but a change in hor, the wobble eases back toward 0 from
            // either side, and gRacRunTempHor is updated only on this path. If neither value
            // changed, the wobble keeps its value.
            if (!(lHorseLRRotY[lHorse] <= 0))
            {
                lHorseLRRotY[lHorse] = lHorseLRRotY[lHorse] - (20 * RunV.gTimeElapsed * 0.001f);
                if (!(lHorseLRRotY[lHorse] >= 0))
                    lHorseLRRotY[lHorse] = 0;
            }
            else if (!(lHorseLRRotY[lHorse] >= 0))
            {
                lHorseLRRotY[lHorse] = lHorseLRRotY[lHorse] + (20 * RunV.gTimeElapsed * 0.001f);
                if (!(lHorseLRRotY[lHorse] <= 0))
                    lHorseLRRotY[lHorse] = 0;
            }
            RunV.gRacRunTempHor[lHorse] = (float)RunV.gRacRunHor[lHorse];
        }
        // In the full-position path lHorseRot.y was just set to angle, so the final yaw is the
        // track heading plus the wobble.
        lHorseRot[lHorse].y = lHorseRot[lHorse].y + lHorseLRRotY[lHorse];
    }

}
