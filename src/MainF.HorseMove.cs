/*
 * Advances one horse of a race by one step, working in cycles. When the horse's counter in
 * RunV.gRacRunRemindCount is zero, getHorsePosition starts a new cycle: it turns the queued player
 * or computer action into speed, power and sideways changes, clamps the speed, and splits the
 * forward and sideways totals into per-step shares. Every call, including the one that starts a
 * cycle, then moves the horse by one share and counts the cycle down, so each total is spread over
 * gRacRunCount calls. All state lives in the per-horse arrays of RunV, and most speed, power and
 * position changes go through RunF helpers. While this horse leads, the pack adjustments also
 * change other horses' entries.
 */
using UnityEngine;

// This object is a 'class' ~ basically a variable type, except like an object.
// It inherets from MonoBehaviour, which automatically gives it lots of useful functions
public partial class MainF : MonoBehaviour {
/// <summary>
/// Called once per step for the horse at index lHorseNo, which must be a valid index into every
/// RunV per-horse array. lisRound is recomputed on every call, including the calls in the middle of
/// a cycle, and is used both by the computer control and by CalFrontMove on the last step of a
/// cycle.
/// </summary>
public virtual void getHorsePosition(int lHorseNo)	{
		
			float lFrontMove;
			float lSideMove, lSpeedLimit, lHoldRatio, lOldMaxSpeed, lAvgSpeed, lHoldDistance;
			int z;

			// Turn detection: gRacLand 2 asks RunF.CheckisRound. Other courses compare the
			// position against gRacRoundDistance windows, and a 1000 distance on those courses
			// never counts as a turn.
			lisRound = false;
			if (RunV.gRacLand == 2) {
				if(RunF.CheckisRound(RunV.gRacRunHor[lHorseNo])>0) lisRound = true;
			}
			else if (RunV.gRacDistance != 1000) {
				// Distances from 2000 up to but not including 2400 have two turn windows, [1]..[2]
				// and [3]..[4]. Every other distance only checks [3]..[4], and both ends of each
				// window count as inside.
				if ((RunV.gRacDistance >= 2000 && RunV.gRacDistance < 2400)) {
					// 2200M 比其它成绩多设一个转弯区域
					if ((RunV.gRacRunHor[lHorseNo] >= RunV.gRacRoundDistance[1] && RunV.gRacRunHor[lHorseNo] <= RunV.gRacRoundDistance[2])) {
						lisRound = true;
					}
					else if ((RunV.gRacRunHor[lHorseNo] >= RunV.gRacRoundDistance[3] && RunV.gRacRunHor[lHorseNo] <= RunV.gRacRoundDistance[4])) {
						lisRound = true;
					}
				} else if ((RunV.gRacRunHor[lHorseNo] >= RunV.gRacRoundDistance[3] && RunV.gRacRunHor[lHorseNo] <= RunV.gRacRoundDistance[4])) {
					lisRound = true;
				}
			}		
			// A zero counter means the previous cycle's shares are used up, so a new cycle is
			// planned here before the shared movement code below runs on this same call.
			if (RunV.gRacRunRemindCount[lHorseNo] == 0) {
				// 新一次计算
				RunV.gRacRunRemindCount[lHorseNo] = RunV.gRacRunCount;
				// Sideways totals restart at zero, and the action handling below builds them up
				// again for this cycle.
				RunV.gRacRunRemindLeft[lHorseNo] = 0;
				RunV.gRacRunRemindRight[lHorseNo] = 0;
				
				
				RunV.gRacUserActionLRClick[lHorseNo] = 0;
				// gRacUserActionStopLR counts down once per cycle and never goes below 0.
				RunV.gRacUserActionStopLR[lHorseNo] = RunV.gRacUserActionStopLR[lHorseNo] - 1;
				if (RunV.gRacUserActionStopLR[lHorseNo] < 0) RunV.gRacUserActionStopLR[lHorseNo] = 0;
				
				RunV.gRacRunLeftBoom[lHorseNo] = 0;
				RunV.gRacRunRightBoom[lHorseNo] = 0;
				// Positions are in hundredths of the race distance, so a 1200 race ends at
				// position 120000. Actions are only processed before the finish, while the
				// slowing, clamping and movement steps further down still run after it.
				if (RunV.gRacRunHor[lHorseNo] < RunV.gRacDistance*100) {	
					
					// gRacLand 2 uses its own computer-control variant. Both variants get the turn
					// flag and the horse's computer-control setting, and may write the queued
					// action that is read next.
					if (RunV.gRacLand == 2) {
						RunF.ComputerControl_HV(lHorseNo,lisRound,RunV.gRacComputerControl[lHorseNo]);
					} else {
						RunF.ComputerControl(lHorseNo,lisRound,RunV.gRacComputerControl[lHorseNo]);
					}	
					// The queued action is cut down with PubF.Right(..., 2), so at most two
					// presses take part in this cycle.
					RunV.gRacUserAction[lHorseNo] = PubF.Right(RunV.gRacUserAction[lHorseNo],2);
					RunV.gRacRunImageNo[lHorseNo] = RunV.gRacUserImageNext[lHorseNo];
					// A queued image is used for one cycle only and is then cleared, but only when
					// it is positive.
					if (RunV.gRacUserImageNext[lHorseNo] > 0) RunV.gRacUserImageNext[lHorseNo] = 0;
					string lAction = PubF.Left(RunV.gRacUserAction[lHorseNo],1);
					if (lAction == string.Empty) {
						// A space, not an empty string, is stored for no input, so the prefix it
						// adds to the next action can never complete a doubled code such as "11".
						RunV.gRacUserActionPrev[lHorseNo] = " ";
					}
					else if (lAction == "1") {
						// lTempAction : 本次与上次的action结合 避免重复动作
						lTempAction = RunV.gRacUserActionPrev[lHorseNo] + RunV.gRacUserAction[lHorseNo] as string;
						// lSpeedLimit is set 80 below the current max speed up to gRacRunDistance[4] and 50
						// below it after that.
						if (RunV.gRacRunHor[lHorseNo] <= RunV.gRacRunDistance[4]) lSpeedLimit = RunV.gRacRunCurMaxSpeed[lHorseNo] - 80;
						else lSpeedLimit = RunV.gRacRunCurMaxSpeed[lHorseNo] - 50;
						// From gRacRunDistance[4] onward every "1" press gets the strong push,
						// even when it is not doubled.
						if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacRunDistance[4]) {
							RunV.gRacRunImageNo[lHorseNo] = 3;
							// Random Support Begin
							if (StartupF.gRandomJockey == 0 || StartupF.gMode == 2) RunF.AddSpeed(lHorseNo, 20, lSpeedLimit);
							else RunF.AddSpeed(lHorseNo, 19+PubF.Int(Random.value*4), lSpeedLimit);
							// Random Support End
							RunF.ReduceTopPower(lHorseNo,3);
							// Storing "11" means the next single "1" still forms "11" with it, so
							// pressing repeatedly keeps the strong push going.
							RunV.gRacUserActionPrev[lHorseNo] = "11";
						} else {
							if (PubF.Right(lTempAction,2) == "11") {
								RunV.gRacRunImageNo[lHorseNo] = 3;
								// Random Support Begin
								if (StartupF.gRandomJockey == 0 || StartupF.gMode == 2) RunF.AddSpeed(lHorseNo, 20, lSpeedLimit);
								else RunF.AddSpeed(lHorseNo, 19+PubF.Int(Random.value*4), lSpeedLimit);
								// Random Support End
								RunF.ReduceTopPower(lHorseNo,3);
								RunV.gRacUserActionPrev[lHorseNo] = "11";
							}
							else {
								RunV.gRacRunImageNo[lHorseNo] = 2;
								// A single press before gRacFirstDistance[1] pushes as hard as a
								// doubled one. After that point it only adds 5 and costs one unit
								// of top power instead of three.
								if (RunV.gRacRunHor[lHorseNo] < RunV.gRacFirstDistance[1]) {
									// Random Support Begin
									if (StartupF.gRandomJockey == 0 || StartupF.gMode == 2) RunF.AddSpeed(lHorseNo, 20, lSpeedLimit);
									else RunF.AddSpeed(lHorseNo, 19+PubF.Int(Random.value*4), lSpeedLimit);
									// Random Support End
									RunF.ReduceTopPower(lHorseNo,3);
								} else {
									// Random Support Begin
									if (StartupF.gRandomJockey == 0 || StartupF.gMode == 2) RunF.AddSpeed(lHorseNo, 5, lSpeedLimit);
									else RunF.AddSpeed(lHorseNo, 4+PubF.Int(Random.value*3), lSpeedLimit);
									// Random Support End
									RunF.ReduceTopPower(lHorseNo,1);
								}
								// Clearing the previous action means one more single press is
								// needed before a doubled push can form.
								RunV.gRacUserActionPrev[lHorseNo] = string.Empty;
							}
						}
					}
					else if (lAction == "2") {
						// lTempAction : 本次与上次的action结合 避免重复动作
						lTempAction = RunV.gRacUserActionPrev[lHorseNo] + RunV.gRacUserAction[lHorseNo] as string;
						if (PubF.Right(lTempAction,2) == "22") {
							// A pose from the same pair (5 or 6) that is still counting down is
							// not restarted. The pose is set again only once
							// gRacUserLeftImageCount reaches 0 or a different pose was shown last.
							if (RunV.gRacUserLeftImageCount[lHorseNo] == 0 || 
								RunV.gRacUserImagePrev[lHorseNo] != 6 &&  RunV.gRacUserImagePrev[lHorseNo] != 5) {
								RunV.gRacRunImageNo[lHorseNo] = 6;
								RunV.gRacUserLeftImageCount[lHorseNo] = 5;
								RunV.gRacUserImagePrev[lHorseNo] = 6;
							}
							// From gRacRoundDistance[4] on, a doubled left press moves a flat 100.
							// Inside the control zone the amount is built from the lane and the
							// speed, and anywhere else it is 80.
							if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacRoundDistance[4]) lSideMove = 100;
							else if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart && RunV.gRacRunHor[lHorseNo] <= RunV.gRacControlLFEnd) {
								lSideMove = 30;
								// 根据当前所处跑道编号 跑道越靠里lSideMove越大
								lSideMove = lSideMove + PubF.Int((100 - RunV.gRacHORTurnRound[lHorseNo])/2f);
								// 根据当前总速度, 设置减速度
								if (RunV.gRacRunCurSpeed[lHorseNo] > RunV.gRacRunCurMaxSpeed[lHorseNo] - 50) lSideMove = lSideMove + 60;
								else if (RunV.gRacRunCurSpeed[lHorseNo] > RunV.gRacRunCurMaxSpeed[lHorseNo] - 100) lSideMove = lSideMove + 50;
								else lSideMove = lSideMove + 40;
								RunF.ReduceTopPower(lHorseNo,1);
							}
							else lSideMove = 80;
							RunV.gRacUserActionPrev[lHorseNo] = string.Empty;
						}
						else {
							if (RunV.gRacUserLeftImageCount[lHorseNo] == 0 || 
								RunV.gRacUserImagePrev[lHorseNo] != 5 && RunV.gRacUserImagePrev[lHorseNo] != 6) {
								RunV.gRacRunImageNo[lHorseNo] = 5;
								RunV.gRacUserLeftImageCount[lHorseNo] = 3;
								RunV.gRacUserImagePrev[lHorseNo] = 5;
							}
							// A single left press uses smaller amounts: 80 late, 60 plus the lane
							// term in the control zone, and 40 elsewhere.
							if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacRoundDistance[4]) lSideMove = 80;
							else if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart && RunV.gRacRunHor[lHorseNo] <= RunV.gRacControlLFEnd) {
								lSideMove = 60;
								lSideMove = lSideMove + PubF.Int((100 - RunV.gRacHORTurnRound[lHorseNo])/2f);
								RunF.ReduceTopPower(lHorseNo,0.5f);
							}
							else lSideMove = 40;
							RunV.gRacUserActionPrev[lHorseNo] = string.Empty;
						}
						// The move is added to the cycle's left total rather than applied at once.
						// It is later split into per-step shares, or cancelled against a right
						// total.
						RunV.gRacRunRemindLeft[lHorseNo] = RunV.gRacRunRemindLeft[lHorseNo] + lSideMove;
						// The part of lSideMove that CheckLeftHorse does not return is grouped into bands
						// 0, 2, 4 and 6. A value on a boundary such as 20 or 40 takes the lower
						// band, because the earlier test matches first. Anything under 10,
						// including negatives, gives 0.
						RunV.gRacRunLeftBoom[lHorseNo] = (int)(lSideMove - RunF.CheckLeftHorse(lHorseNo,lSideMove));
						if (RunV.gRacRunLeftBoom[lHorseNo] >= 10  && RunV.gRacRunLeftBoom[lHorseNo] <= 20) RunV.gRacRunLeftBoom[lHorseNo] = 2;
						else if (RunV.gRacRunLeftBoom[lHorseNo] >= 20 && RunV.gRacRunLeftBoom[lHorseNo] <= 40) RunV.gRacRunLeftBoom[lHorseNo] = 4;
						else if (RunV.gRacRunLeftBoom[lHorseNo] >= 40 && RunV.gRacRunLeftBoom[lHorseNo] <= 60) RunV.gRacRunLeftBoom[lHorseNo] = 6;
						else if (RunV.gRacRunLeftBoom[lHorseNo] >= 60) RunV.gRacRunLeftBoom[lHorseNo] = 6;
						else RunV.gRacRunLeftBoom[lHorseNo] = 0;
					}
					else if (lAction == "3") {
						// lTempAction : 本次与上次的action结合 避免重复动作
						lTempAction = RunV.gRacUserActionPrev[lHorseNo] + RunV.gRacUserAction[lHorseNo] as string;
						// The right side mirrors the left one, with the same doubled and single
						// pose handling (8 and 7), but its control-zone amounts have no lane term.
						if (PubF.Right(lTempAction,2) == "33") {
							if (RunV.gRacUserLeftImageCount[lHorseNo] == 0 || 
								RunV.gRacUserImagePrev[lHorseNo] != 8 &&  RunV.gRacUserImagePrev[lHorseNo] != 7) {
								RunV.gRacRunImageNo[lHorseNo] = 8;
								RunV.gRacUserLeftImageCount[lHorseNo] = 5;
								RunV.gRacUserImagePrev[lHorseNo] = 8;
							}
							if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacRoundDistance[4]) lSideMove = 100;
							else if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart && RunV.gRacRunHor[lHorseNo] <= RunV.gRacControlLFEnd) {
								lSideMove = 40;
								RunF.ReduceTopPower(lHorseNo,1);
							}
							else lSideMove = 80;
							RunV.gRacUserActionPrev[lHorseNo] = string.Empty;
						}
						else {
							if (RunV.gRacUserLeftImageCount[lHorseNo] == 0 || 
								RunV.gRacUserImagePrev[lHorseNo] != 7 &&  RunV.gRacUserImagePrev[lHorseNo] != 8) {
								RunV.gRacRunImageNo[lHorseNo] = 7;
								RunV.gRacUserLeftImageCount[lHorseNo] = 3;
								RunV.gRacUserImagePrev[lHorseNo] = 7;
							}
							if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacRoundDistance[4]) lSideMove = 80;
							else if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart && RunV.gRacRunHor[lHorseNo] <= RunV.gRacControlLFEnd) {
								lSideMove = 20;
								RunF.ReduceTopPower(lHorseNo,0.5f);
							}
							else lSideMove = 40;
							RunV.gRacUserActionPrev[lHorseNo] = string.Empty;
						}
						RunV.gRacRunRemindRight[lHorseNo] = RunV.gRacRunRemindRight[lHorseNo] + lSideMove;
						// The right overlap value uses the same bands and the same boundary rules
						// as the left one above.
						RunV.gRacRunRightBoom[lHorseNo] = (int)(lSideMove - RunF.CheckRightHorse(lHorseNo,lSideMove));
						if (RunV.gRacRunRightBoom[lHorseNo] >= 10  && RunV.gRacRunRightBoom[lHorseNo] <= 20) RunV.gRacRunRightBoom[lHorseNo] = 2;
						else if (RunV.gRacRunRightBoom[lHorseNo] >= 20 && RunV.gRacRunRightBoom[lHorseNo] <= 40) RunV.gRacRunRightBoom[lHorseNo] = 4;
						else if (RunV.gRacRunRightBoom[lHorseNo] >= 40 && RunV.gRacRunRightBoom[lHorseNo] <= 60) RunV.gRacRunRightBoom[lHorseNo] = 6;
						else if (RunV.gRacRunRightBoom[lHorseNo] >= 60) RunV.gRacRunRightBoom[lHorseNo] = 6;
						else RunV.gRacRunRightBoom[lHorseNo] = 0;
					}
					else if (lAction == "4") {
						// lWinAction marks a finishing flourish, and no slowing is applied when it
						// is set.
						lWinAction = false;
						// lTempAction : 本次与上次的action结合 避免重复动作
						lTempAction = RunV.gRacUserActionPrev[lHorseNo] + RunV.gRacUserAction[lHorseNo] as string;
						
						// The flourish only applies from gRacLastDistance[1] on, and only when
						// RunF.SortHorseHOR returns 1 for this horse. The pose depends on the
						// previous action: two right whips, two left whips or a doubled push.
						if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacLastDistance[1] && RunF.SortHorseHOR(lHorseNo) == 1) {
							if (RunV.gRacUserActionPrev[lHorseNo] == "55") {
								// 两下右鞭 收缰
								RunV.gRacRunImageNo[lHorseNo] = 20;
								lWinAction = true;
							} else if (RunV.gRacUserActionPrev[lHorseNo] == "66") {
								// 两下左鞭 收缰
								RunV.gRacRunImageNo[lHorseNo] = 21;
								lWinAction = true;
							} else if (RunV.gRacUserActionPrev[lHorseNo] == "11") {
								// A doubled push shows image 22 only from 9000 to 10000 past
								// gRacLastDistance[1], and image 19 otherwise.
								if (RunV.gRacRunHor[lHorseNo] >= (RunV.gRacLastDistance[1] + (9000)) && RunV.gRacRunHor[lHorseNo] <= (RunV.gRacLastDistance[1] + (10000))) RunV.gRacRunImageNo[lHorseNo] = 22;
								else RunV.gRacRunImageNo[lHorseNo] = 19;
								lWinAction = true;
							}
						}
						// The else below belongs to the inner if. When lWinAction is true, neither
						// branch runs, so gRacUserActionPrev keeps "55", "66" or "11" and no speed
						// is taken off.
						if (!lWinAction) if (PubF.Right(lTempAction,2) == "44") {
							RunV.gRacRunImageNo[lHorseNo] = 4;
							RunV.gRacUserLeftImageCount[lHorseNo] = 3;
							RunV.gRacUserImagePrev[lHorseNo] = 4;
							// A doubled rein takes off 4 in the control zone up to
							// gRacRunDistance[4], and 9 (or a random amount starting at 8) up to
							// gRacRunDistance[3]. On gRacLand 2 it takes off 8 between
							// gRacRunDistance[3] and the control zone. It always costs three units
							// of top power.
							if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart && RunV.gRacRunHor[lHorseNo] <= RunV.gRacRunDistance[4]) {
								RunF.ReduceSpeed(lHorseNo,4, 0);
							}
							else if (RunV.gRacRunHor[lHorseNo] <= RunV.gRacRunDistance[3]) {
								// Random Support Begin
								if (StartupF.gRandomJockey == 0 || StartupF.gMode == 2) RunF.ReduceSpeed(lHorseNo,9, 0);
								else RunF.ReduceSpeed(lHorseNo,8+PubF.Int(Random.value*3), 0);
								// Random Support End
							}
							else if (RunV.gRacLand == 2 && RunV.gRacRunHor[lHorseNo] > RunV.gRacRunDistance[3]&& RunV.gRacRunHor[lHorseNo] < RunV.gRacControlLFStart) RunF.ReduceSpeed(lHorseNo,8, 0);
							RunF.ReduceTopPower(lHorseNo,3);
							RunV.gRacUserActionPrev[lHorseNo] = string.Empty;
						}
						else {
							// A single rein slows less. On gRacLand 2 it takes off 8 anywhere
							// before the control zone, and on other courses it takes off 2 in the
							// control zone and 4 up to gRacRunDistance[3]. Past gRacRunDistance[4]
							// it has no effect.
							if (RunV.gRacLand == 2 && RunV.gRacRunHor[lHorseNo] > RunV.gRacRunDistance[3]&& RunV.gRacRunHor[lHorseNo] < RunV.gRacControlLFStart) RunF.ReduceSpeed(lHorseNo,8, 0);	
							else if (RunV.gRacLand == 2 && RunV.gRacRunHor[lHorseNo] <= RunV.gRacRunDistance[3]) RunF.ReduceSpeed(lHorseNo,8, 0);	
							else if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart && RunV.gRacRunHor[lHorseNo] <= RunV.gRacRunDistance[4]) RunF.ReduceSpeed(lHorseNo,2, 0);
							else if (RunV.gRacRunHor[lHorseNo] <= RunV.gRacRunDistance[3]) RunF.ReduceSpeed(lHorseNo,4, 0);
							RunV.gRacUserActionPrev[lHorseNo] = string.Empty;
						}
					}
					else if (lAction == "5") {
						// lTempAction : 本次与上次的action结合 避免重复动作
						lTempAction = RunV.gRacUserActionPrev[lHorseNo] + RunV.gRacUserAction[lHorseNo] as string;
						// A second right whip, or a right whip straight after a left one, counts
						// as strong. It passes the full click value to HorseClick and costs 5
						// units of top power.
						if (PubF.Right(lTempAction,2) == "55" || PubF.Right(RunV.gRacUserActionPrev[lHorseNo],1) == "6") {
							RunV.gRacRunImageNo[lHorseNo] = 10;
							RunF.HorseClick(lHorseNo,RunV.gRacUserActionClickFlag[lHorseNo],2,2);
							RunF.ReduceTopPower(lHorseNo,5);
							RunV.gRacUserActionPrev[lHorseNo] = "55";
						}
						else {
							RunV.gRacRunImageNo[lHorseNo] = 9;
							// A lone whip passes only a third of gRacUserActionClickFlag and costs
							// 3 units of top power. It stores "5" so that a following "5" or "6"
							// makes a strong whip.
							RunF.HorseClick(lHorseNo,PubF.Int(RunV.gRacUserActionClickFlag[lHorseNo]/3f),2,1);
							RunF.ReduceTopPower(lHorseNo,3);
							RunV.gRacUserActionPrev[lHorseNo] = "5";
						}
					}
					else if (lAction == "6") {
						// lTempAction : 本次与上次的action结合 避免重复动作
						lTempAction = RunV.gRacUserActionPrev[lHorseNo] + RunV.gRacUserAction[lHorseNo] as string;
						// Mirrors the right whip: a doubled left whip, or one right after a right
						// whip, is the strong form.
						if (PubF.Right(lTempAction,2) == "66" || PubF.Right(RunV.gRacUserActionPrev[lHorseNo],1) == "5") {
							RunV.gRacRunImageNo[lHorseNo] = 12;
							RunF.HorseClick(lHorseNo,RunV.gRacUserActionClickFlag[lHorseNo],1,2);
							RunF.ReduceTopPower(lHorseNo,5);
							RunV.gRacUserActionPrev[lHorseNo] = "66";
						}
						else {
							RunV.gRacRunImageNo[lHorseNo] = 11;
							RunF.HorseClick(lHorseNo,PubF.Int(RunV.gRacUserActionClickFlag[lHorseNo]/3f),1,1);
							RunF.ReduceTopPower(lHorseNo,3);
							RunV.gRacUserActionPrev[lHorseNo] = "6";
						}
					}
					// The stored previous action is appended to a short click history, and
					// PubF.Right(..., 3) cuts that history down to three characters.
					RunV.gRacUserActionClick[lHorseNo] += RunV.gRacUserActionPrev[lHorseNo] as string;
					RunV.gRacUserActionClick[lHorseNo] = PubF.Right(RunV.gRacUserActionClick[lHorseNo],3);
					
					// This is the same test as lAction, because gRacUserAction has not changed
					// since. The pack adjustments below apply only in a cycle with no action.
					string lUserAction = PubF.Left(RunV.gRacUserAction[lHorseNo],1);
					if (lUserAction == string.Empty) {
						// Slot 1 of gRacRunSortHor is treated as furthest ahead. If it leads slot
						// 3 by 300 or more between the control start and 2000 before
						// gRacLastDistance[10], the top three horses lose running addition (down
						// to -10) and top power.
						if (RunV.gRacRunHor[RunV.gRacRunSortHor[1]] - RunV.gRacRunHor[RunV.gRacRunSortHor[3]] >= 300) {
							if (RunV.gRacRunHor[RunV.gRacRunSortHor[1]] <= RunV.gRacLastDistance[10] - 2000 && RunV.gRacRunHor[RunV.gRacRunSortHor[1]] >= RunV.gRacControlLFStart) {
								if (lHorseNo == RunV.gRacRunSortHor[1] || lHorseNo == RunV.gRacRunSortHor[2] || lHorseNo == RunV.gRacRunSortHor[3]) {
									RunV.gRacHorRunningAdditionAdj[lHorseNo] = RunV.gRacHorRunningAdditionAdj[lHorseNo] - 0.2f;
									if (RunV.gRacHorRunningAdditionAdj[lHorseNo] < -10) RunV.gRacHorRunningAdditionAdj[lHorseNo] = -10;
									// boom
									RunV.gRacRunReduceTopPowerCur[lHorseNo] = RunV.gRacRunReduceTopPowerCur[lHorseNo] + 0.7f;
								}
							}
						} else if (RunV.gRacRunHor[RunV.gRacRunSortHor[1]] - RunV.gRacRunHor[RunV.gRacRunSortHor[2]] >= 200) {
							if (RunV.gRacRunHor[RunV.gRacRunSortHor[1]] <= RunV.gRacLastDistance[10] - 2000 && RunV.gRacRunHor[RunV.gRacRunSortHor[1]] >= RunV.gRacControlLFStart) {
								if (lHorseNo == RunV.gRacRunSortHor[1] || lHorseNo == RunV.gRacRunSortHor[2]) {
									RunV.gRacHorRunningAdditionAdj[lHorseNo] = RunV.gRacHorRunningAdditionAdj[lHorseNo] - 0.1f;
									if (RunV.gRacHorRunningAdditionAdj[lHorseNo] < -5) RunV.gRacHorRunningAdditionAdj[lHorseNo] = -5;
									// boom
									RunV.gRacRunReduceTopPowerCur[lHorseNo] = RunV.gRacRunReduceTopPowerCur[lHorseNo] + 0.4f;
								}
							}
						} else if (RunV.gRacRunHor[RunV.gRacRunSortHor[1]] - RunV.gRacRunHor[RunV.gRacRunSortHor[2]] <= 320 && RunV.gRacRunHor[RunV.gRacRunSortHor[1]] > RunV.gRacLastDistance[10] - 4000 && RunV.gRacRunHor[RunV.gRacRunSortHor[1]] < RunV.gRacControlLFEnd) {
							// Late in the race with a close leader, the leader's own cycle lifts
							// ranks 2 through 14 by 5 addition each, capped at 15, plus cover
							// power. This happens once per leader cycle.
							if (lHorseNo == RunV.gRacRunSortHor[1]) {
								for(z=2;z<=14;z++) 
								{
									RunV.gRacHorRunningAdditionAdj[RunV.gRacRunSortHor[z]] = RunV.gRacHorRunningAdditionAdj[RunV.gRacRunSortHor[z]] + 5;
									RunV.gRacRunAddCoverTopPowerCur[RunV.gRacRunSortHor[z]] = RunV.gRacRunAddCoverTopPowerCur[RunV.gRacRunSortHor[z]] + 0.2f;
									if (RunV.gRacHorRunningAdditionAdj[RunV.gRacRunSortHor[z]] > 15) RunV.gRacHorRunningAdditionAdj[RunV.gRacRunSortHor[z]] = 15;
								}
							}
						}
						// Early in the race, a horse within 640 of the horse in front gains cover
						// power by running method: 0.1, 0.2 or 0.3 for methods 2, 3 and 4, and
						// nothing for method 1.
						if (RunV.gRacRunHor[lHorseNo] <= RunV.gRacFirstDistance[2] && RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart) {
							if (RunF.CheckFrontHorseDistance(lHorseNo) < 640) {
								var RunningMethod = RunV.gRacHORRunningMethod[lHorseNo];
								if (RunningMethod == 2) RunV.gRacRunAddCoverTopPowerCur[lHorseNo] = RunV.gRacRunAddCoverTopPowerCur[lHorseNo] + 0.1f;
								else if (RunningMethod == 3) RunV.gRacRunAddCoverTopPowerCur[lHorseNo] = RunV.gRacRunAddCoverTopPowerCur[lHorseNo] + 0.2f;
								else if (RunningMethod == 4) RunV.gRacRunAddCoverTopPowerCur[lHorseNo] = RunV.gRacRunAddCoverTopPowerCur[lHorseNo] + 0.3f;
							}
						}
					}									
					// Clearing the queue means each queued action affects only one cycle.
					RunV.gRacUserAction[lHorseNo] = string.Empty;
				}
				// 收缰时主角的速度下降50, 使过终点后的运动过渡为合理人类顺序
				if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacDistance*100 + 5000) RunF.ReduceSpeed(lHorseNo,50, 0);
				// gRacRunWind is set to 1 once the horse is 10000 past the finish, twice as far as
				// the point where the slowing above begins.
				if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacDistance*100 + 10000) RunV.gRacRunWind[lHorseNo] = 1;

				// 马出界判定 - 对结果判定有影响
				RunF.BallOut(lHorseNo);
				
				// lOldMaxSpeed keeps the max speed from before the power updates and clamping, so the current
				// speed can be moved by the same amount afterwards.
				lOldMaxSpeed = RunV.gRacRunCurMaxSpeed[lHorseNo];
				// Top power is only adjusted from the current speed from gRacRunDistance[4]
				// onward, while the max speed is always re-derived from top power.
				if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacRunDistance[4]) RunF.ChangeTopPowerDependonSpeed(lHorseNo);					
				// 根据当前最高电平T重新赋值 当前最高速度 (如果未加速到最高 则最大速度也低)
				RunF.ChangeMaxSpeedDependonTopPower(lHorseNo);
				// Running out of either power takes off 50 in every cycle until it recovers.
				if (RunV.gRacRunCurPower[lHorseNo] <= 0 || RunV.gRacRunCurTopPower[lHorseNo] <= 0) RunF.ReduceSpeed(lHorseNo,50, 0);
				
				// The value passed on is the current speed, but never less than max minus 30, and
				// exactly max minus 30 from gRacLastDistance[4] on. Example: max 1500 with speed
				// 1400 passes 1470.
				if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacLastDistance[4]) lAvgSpeed = RunV.gRacRunCurMaxSpeed[lHorseNo] - 30;
				else if (RunV.gRacRunCurSpeed[lHorseNo] <= RunV.gRacRunCurMaxSpeed[lHorseNo] - 30) lAvgSpeed = RunV.gRacRunCurMaxSpeed[lHorseNo] - 30;
				else lAvgSpeed = RunV.gRacRunCurSpeed[lHorseNo];
				
				CalHorseRunAvgSpeed(lHorseNo,lAvgSpeed);
				
				// The max speed is kept between gRacHORMaxSpeed-500 and gRacHORMaxSpeed. Example:
				// with a horse max of 1500, 1600 becomes 1500 and 900 becomes 1000.
				if (RunV.gRacRunCurMaxSpeed[lHorseNo] > RunV.gRacHORMaxSpeed[lHorseNo]) RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo];
				else if(RunV.gRacRunCurMaxSpeed[lHorseNo] <= RunV.gRacHORMaxSpeed[lHorseNo]-500) RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo]- 500;

				// The difference is passed as is. Example: old 1600 clamped to 1500 passes 100,
				// while a max raised from 900 to 1000 passes -100.
				if (lOldMaxSpeed != RunV.gRacRunCurMaxSpeed[lHorseNo]) RunF.ReduceSpeed(lHorseNo,lOldMaxSpeed- RunV.gRacRunCurMaxSpeed[lHorseNo], 0);
				
				// gRacRunRemindSpeed is the forward distance planned for this whole cycle. It
				// starts from the current speed, capped at the max and then adjusted for turns.
				RunV.gRacRunRemindSpeed[lHorseNo] = RunV.gRacRunCurSpeed[lHorseNo];
				
				// 当前速度大于最大速度的话赋最大速度
				if (RunV.gRacRunRemindSpeed[lHorseNo] > RunV.gRacRunCurMaxSpeed[lHorseNo]) RunV.gRacRunRemindSpeed[lHorseNo] = RunV.gRacRunCurMaxSpeed[lHorseNo];
				// 在弯道部分重新计算速度
				RunV.gRacRunRemindSpeed[lHorseNo] = RunF.ReduceSpeedRound(lHorseNo,RunV.gRacRunRemindSpeed[lHorseNo]);
				// 防止出界处理
				if (RunV.gRacDistance != 1000 || (RunV.gRacLand == 2 && RunV.gRacDistance == 1000)) {
					// Only the stretch from 2000 to gRacFirstDistance[2] gets the boost. Example
					// for 1200: a right total of 20 becomes 70, while 50 or more is left
					// unchanged. A 1000 race reaches this switch only on gRacLand 2, and its case
					// adds nothing.
					if (((RunV.gRacRunHor[lHorseNo] >= 2000 && RunV.gRacRunHor[lHorseNo] <= RunV.gRacFirstDistance[2]))) {
	    				switch ((int)RunV.gRacDistance){
							case 1200:
								if (RunV.gRacRunRemindRight[lHorseNo] < 50) RunV.gRacRunRemindRight[lHorseNo] = RunV.gRacRunRemindRight[lHorseNo] + 50;
								break; 
							case 1650:
							case 2000:
				    				if (RunV.gRacRunRemindRight[lHorseNo] < 60) RunV.gRacRunRemindRight[lHorseNo] = RunV.gRacRunRemindRight[lHorseNo] + 60;
								break; 
							case 1000: 
								break;
							default:
									if (RunV.gRacRunRemindRight[lHorseNo] < 10) RunV.gRacRunRemindRight[lHorseNo] = RunV.gRacRunRemindRight[lHorseNo] + 10;
							break;
						}
					}
				} 
				else if (RunV.gRacLand == 1 && RunV.gRacDistance == 1000) {
					// ST 1000m 多一点 400m才进入弯道
					if (RunV.gRacRunHor[lHorseNo] >= 2000 && RunV.gRacRunHor[lHorseNo] <= RunV.gRacFirstDistance[1]) {
						// On gRacLand 1 with a 1000 distance, the boost goes left instead, and
						// only up to gRacFirstDistance[1].
						if (RunV.gRacRunRemindLeft[lHorseNo] < 50) RunV.gRacRunRemindLeft[lHorseNo] = RunV.gRacRunRemindLeft[lHorseNo] + 50;
					}
				}
				// 真正降速 会妨碍前面的处理 所以在其后
				RunF.ReduceCurPower(lHorseNo,RunV.gRacRunRemindSpeed[lHorseNo]);
				
				// The pose countdown ticks once per cycle, so a count of 5 holds a pose for five
				// cycles unless it is replaced.
				if (RunV.gRacUserLeftImageCount[lHorseNo] > 0) RunV.gRacUserLeftImageCount[lHorseNo] = RunV.gRacUserLeftImageCount[lHorseNo] - 1;

				// The right and left totals are passed to CalRightMove and CalLeftMove before the
				// Next values are merged below.
				RunF.CalRightMove(lHorseNo,RunV.gRacRunRemindRight[lHorseNo], false, false);
				RunF.CalLeftMove(lHorseNo,RunV.gRacRunRemindLeft[lHorseNo], false, false);
				
				if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacRunDistance[4]) {
					// In the final part, a pending left Next wins: the right Next is dropped when
					// both are set.
					if (RunV.gRacRunRemindLeftNext[lHorseNo] > 0 && RunV.gRacRunRemindRightNext[lHorseNo] > 0) {
						RunV.gRacRunRemindRightNext[lHorseNo] = 0;
					}
				}
				// Before gRacRunDistance[4], a pending forward bonus is added once and cleared.
				// From then on it is neither added nor cleared.
				if (RunV.gRacRunRemindFrontNext[lHorseNo] > 0 && RunV.gRacRunHor[lHorseNo] <= RunV.gRacRunDistance[4]) {
					RunV.gRacRunRemindSpeed[lHorseNo] = RunV.gRacRunRemindSpeed[lHorseNo] + RunV.gRacRunRemindFrontNext[lHorseNo];
					RunV.gRacRunRemindFrontNext[lHorseNo] = 0;
				}

				// The start is held back by running style. lHoldRatio goes from 1 at position 0 down to 0
				// at lHoldDistance, which blends the speed toward HORMaxSpeed-500. For example, with lHoldDistance=10000,
				// position 2500, speed 1200 and max 1500: lHoldRatio=0.75 and speed = 1200-(1200-1000)*0.75
				// = 1050. Later styles use a larger lHoldDistance, so they are held back for longer.
				if (RunV.gRacRunHor[lHorseNo] <= RunV.gRacRunDistance[1]) {
					switch(RunV.gRacHORRunningMethod[lHorseNo]){
						case 1: // IN-GO
							lHoldDistance = RunV.gRacFirstDistance[1];
							if (RunV.gRacRunHor[lHorseNo] < lHoldDistance) {
								lHoldRatio = (float)((lHoldDistance - RunV.gRacRunHor[lHorseNo])/lHoldDistance);
								RunV.gRacRunRemindSpeed[lHorseNo]=RunV.gRacRunRemindSpeed[lHorseNo] - (RunV.gRacRunRemindSpeed[lHorseNo] - (RunV.gRacHORMaxSpeed[lHorseNo] - 500)) * lHoldRatio;
							}
			        			break; 
						case 2: // OUT-GO
							lHoldDistance = RunV.gRacFirstDistance[1] + 3000f;
							if (RunV.gRacRunHor[lHorseNo] < lHoldDistance) {
								lHoldRatio = (float)((lHoldDistance - RunV.gRacRunHor[lHorseNo])/lHoldDistance);
								RunV.gRacRunRemindSpeed[lHorseNo]=RunV.gRacRunRemindSpeed[lHorseNo] - (RunV.gRacRunRemindSpeed[lHorseNo] - (RunV.gRacHORMaxSpeed[lHorseNo] - 500)) * lHoldRatio;
							}
							break; 
						case 3: // OUT-OUT-GO				
							lHoldDistance = RunV.gRacFirstDistance[1] + 6000f;
							if (RunV.gRacRunHor[lHorseNo] < lHoldDistance) {
								lHoldRatio = (float)((lHoldDistance - RunV.gRacRunHor[lHorseNo])/lHoldDistance);
								RunV.gRacRunRemindSpeed[lHorseNo]=RunV.gRacRunRemindSpeed[lHorseNo] - (RunV.gRacRunRemindSpeed[lHorseNo] - (RunV.gRacHORMaxSpeed[lHorseNo] - 500)) * lHoldRatio;
							}
							break; 
						case 4: // IN-CITE
							lHoldDistance = RunV.gRacFirstDistance[1] + 9000f;
							if (RunV.gRacRunHor[lHorseNo] < lHoldDistance) {
								lHoldRatio = (float)((lHoldDistance - RunV.gRacRunHor[lHorseNo])/lHoldDistance);
								RunV.gRacRunRemindSpeed[lHorseNo]=RunV.gRacRunRemindSpeed[lHorseNo] - (RunV.gRacRunRemindSpeed[lHorseNo] - (RunV.gRacHORMaxSpeed[lHorseNo] - 500)) * lHoldRatio;
							}
							break; 
					}
				}
				//
				// RALLELIA FineTune
				//
				RALLELIA_FineTune(lHorseNo);
				

				// The cycle's distance is split into a quotient and a remainder. Example: 1003
				// over 10 steps gives shares of 100, and the remainder 3 adds one unit to each of
				// the first three steps.
				if (RunV.gRacRunRemindSpeed[lHorseNo] > 0) {
					RunV.gRacRunRemindSpeedFlag[lHorseNo] = PubF.Int(RunV.gRacRunRemindSpeed[lHorseNo]/RunV.gRacRunRemindCount[lHorseNo]);
					RunV.gRacRunRemindSpeedMod[lHorseNo] = RunV.gRacRunRemindSpeed[lHorseNo] % RunV.gRacRunRemindCount[lHorseNo];
				} 
				else {
					RunV.gRacRunRemindSpeedFlag[lHorseNo] = 0;
					RunV.gRacRunRemindSpeedMod[lHorseNo] = 0;
				}

				// A pending Next amount replaces the total only when it is larger, and it is
				// cleared either way.
				if (RunV.gRacRunRemindLeftNext[lHorseNo] > RunV.gRacRunRemindLeft[lHorseNo]) RunV.gRacRunRemindLeft[lHorseNo] = RunV.gRacRunRemindLeftNext[lHorseNo];
				RunV.gRacRunRemindLeftNext[lHorseNo] = 0;
				if (RunV.gRacRunRemindRightNext[lHorseNo] > RunV.gRacRunRemindRight[lHorseNo]) RunV.gRacRunRemindRight[lHorseNo] = RunV.gRacRunRemindRightNext[lHorseNo];
				RunV.gRacRunRemindRightNext[lHorseNo] = 0;
				// Opposite totals cancel. Example: left 80 with right 30 leaves left 50 and right
				// 0. Equal totals are both kept, and left then moves first.
				if (RunV.gRacRunRemindLeft[lHorseNo] > 0 && RunV.gRacRunRemindRight[lHorseNo] > 0) {
					if (RunV.gRacRunRemindLeft[lHorseNo] > RunV.gRacRunRemindRight[lHorseNo]) {
						RunV.gRacRunRemindLeft[lHorseNo] = RunV.gRacRunRemindLeft[lHorseNo] - RunV.gRacRunRemindRight[lHorseNo];
						RunV.gRacRunRemindRight[lHorseNo] = 0;
					}
					else if (RunV.gRacRunRemindRight[lHorseNo] > RunV.gRacRunRemindLeft[lHorseNo]) {
						RunV.gRacRunRemindRight[lHorseNo] = RunV.gRacRunRemindRight[lHorseNo] - RunV.gRacRunRemindLeft[lHorseNo];
						RunV.gRacRunRemindLeft[lHorseNo] = 0;
					}
				}
				// Left and right totals are split into per-step shares the same way as the speed.
				if (RunV.gRacRunRemindLeft[lHorseNo] > 0) {
					RunV.gRacRunRemindLeftFlag[lHorseNo] = PubF.Int(RunV.gRacRunRemindLeft[lHorseNo]/RunV.gRacRunRemindCount[lHorseNo]);
					RunV.gRacRunRemindLeftMod[lHorseNo] = RunV.gRacRunRemindLeft[lHorseNo] % RunV.gRacRunRemindCount[lHorseNo];
				}
				else {
					RunV.gRacRunRemindLeftFlag[lHorseNo] = 0;
					RunV.gRacRunRemindLeftMod[lHorseNo] = 0;
				}
				if (RunV.gRacRunRemindRight[lHorseNo] > 0) {
					RunV.gRacRunRemindRightFlag[lHorseNo] = PubF.Int(RunV.gRacRunRemindRight[lHorseNo]/RunV.gRacRunRemindCount[lHorseNo]);
					RunV.gRacRunRemindRightMod[lHorseNo] = RunV.gRacRunRemindRight[lHorseNo] % RunV.gRacRunRemindCount[lHorseNo];
				}
				else {
					RunV.gRacRunRemindRightFlag[lHorseNo] = 0;
					RunV.gRacRunRemindRightMod[lHorseNo] = 0;
				}
				//  find the fastest horse
				RunV.gRacRunTheFastestHorseNo = RunF.FindTheFastestHorseNo();
			}

			// At most one direction moves per call, and left goes first, so a right total waits
			// until the left one is used up.
			if (RunV.gRacRunRemindLeft[lHorseNo] > 0) {
				lSideMove = RunV.gRacRunRemindLeftFlag[lHorseNo];
				if (RunV.gRacRunRemindLeftMod[lHorseNo] > 0) {
					lSideMove = lSideMove + 1;
					RunV.gRacRunRemindLeftMod[lHorseNo] = RunV.gRacRunRemindLeftMod[lHorseNo] - 1;
				}
				// The total shrinks by each share, and no call is made when the share is 0.
				RunV.gRacRunRemindLeft[lHorseNo] = RunV.gRacRunRemindLeft[lHorseNo] - lSideMove;
				if (lSideMove > 0) RunF.HorseLeftMove(lHorseNo,lSideMove, false);
			}
			else if (RunV.gRacRunRemindRight[lHorseNo] > 0) {
				lSideMove = RunV.gRacRunRemindRightFlag[lHorseNo];
				if (RunV.gRacRunRemindRightMod[lHorseNo] > 0) {
					lSideMove = lSideMove + 1;
					RunV.gRacRunRemindRightMod[lHorseNo] = RunV.gRacRunRemindRightMod[lHorseNo] - 1;
				}
				RunV.gRacRunRemindRight[lHorseNo] = RunV.gRacRunRemindRight[lHorseNo] - lSideMove;
				if (lSideMove > 0) RunF.HorseRightMove(lHorseNo,lSideMove, false);
			}
			// Each call moves forward by one speed share, plus 1 while any remainder is left.
			lFrontMove = RunV.gRacRunRemindSpeedFlag[lHorseNo];
			if (RunV.gRacRunRemindSpeedMod[lHorseNo] > 0) {
				lFrontMove = lFrontMove + 1;
				RunV.gRacRunRemindSpeedMod[lHorseNo] = RunV.gRacRunRemindSpeedMod[lHorseNo] - 1;
			}
			RunV.gRacRunRemindSpeed[lHorseNo] = RunV.gRacRunRemindSpeed[lHorseNo] - lFrontMove;
			// A counter of 1 marks the last step of the cycle, so CalFrontMove runs once per
			// cycle, just before the final forward move.
			if (RunV.gRacRunRemindCount[lHorseNo] == 1) RunF.CalFrontMove(lHorseNo,lFrontMove,lisRound);
			// lFrontMove为每次最后移动的像素
			RunF.HorseFrontMove(lHorseNo,lFrontMove);
			// When the counter reaches zero, the next call plans a new cycle.
			RunV.gRacRunRemindCount[lHorseNo] = RunV.gRacRunRemindCount[lHorseNo] - 1;
			// Head sway offsets are reset on every call.
			gHorseHeadMoveLeftRight[lHorseNo] = 0;
			gJockeyHeadMoveLeftRight[lHorseNo] = 0;
		}
}
