/*
 * Sets up and advances the race simulation for one race. StartRun copies each runner's data from
 * the StartupF tables, indexed [race, horse] with horses numbered from 1, into the RunV per-horse
 * arrays. It adjusts top power and maximum speed for condition, weight, distance range, surface,
 * running style and jockey, then derives a field-wide pacing ratio before
 * RunF.CalHorseRunningValue is run for each horse. Each call of StartCalRunning is one simulation
 * step: it moves gates, positions and clocks forward and ranks the horses that cross the line
 * within that step by interpolated time. Once the race is over by distance or by time limit, it
 * fills the remaining places, splits some ties and sets gRacStatus to 9.
 */
using UnityEngine;

public partial class MainF : MonoBehaviour
{

	
	
	/// <summary>
	/// Fills every per-horse RunV array for race gRacNo. It reads gRacDistance, gRacLand,
	/// gRacWeather and gNoofRacingHorse, so those must already be set when it is called.
	/// </summary>
	public static void StartRun ()
	{

		int lNo=0, lTemp=0;
		
		PrepareReplayMusic ();
		
		RunV.gRacGroup = 0;
		// Group 1 covers the graded classes, with or without the HKG prefix. Class "1" gives group
		// 2, and any other class string leaves group 0.
		if (StartupF.gSRacClass [RunV.gRacNo] == "G1" || StartupF.gSRacClass [RunV.gRacNo] == "G2" || StartupF.gSRacClass [RunV.gRacNo] == "G3" || StartupF.gSRacClass [RunV.gRacNo] == "HKG1" || StartupF.gSRacClass [RunV.gRacNo] == "HKG2" || StartupF.gSRacClass [RunV.gRacNo] == "HKG3")
			RunV.gRacGroup = 1;
		else if (StartupF.gSRacClass [RunV.gRacNo] == "1")
			RunV.gRacGroup = 2;
		
		RunV.gRacType = 1;
		
		RunV.gRacFastRecord = 0;                        // A Fast Record Hit
		RunV.gRacUserControlHorse = 0;                  // User Control Horse No
		
		RunV.gRacControlView = false;                   // User Select View Status
		
		// The time limit used later by StartCalRunning to end the race once three horses have
		// finished.
		RunV.gRacLastTime = RunF.getRacLastTime (RunV.gRacDistance, RunV.gRacWeather);
		
		RunF.PrepareDistance ();
		RunV.gRacNoofScratch = 0;
		// Horse slots run from 1 to gNoofRacingHorse inclusive, so index 0 of each array is never
		// filled here.
		for (lNo=1;lNo<=RunV.gNoofRacingHorse;lNo++) {
			
			RunF.getComputerHorse (lNo, RunV.gRacClass, (int)RunV.gRacDistance);
			RunV.gRacRunStandNo [lNo] = StartupF.gSRunDraw [RunV.gRacNo, lNo];
			
			if (RunV.gLang == 1)
				RunV.gRacUserJockeyName [lNo] = StartupF.gSRunJockeyEName [RunV.gRacNo, lNo];
			else
				RunV.gRacUserJockeyName [lNo] = StartupF.gSRunJockeyCName [RunV.gRacNo, lNo];
			
			RunV.gRacUserLeftImageCount [lNo] = 0;
			RunV.gRacUserImagePrev [lNo] = 0;
			
			RunV.gRacHORRunningMethod [lNo] = StartupF.gSRunRunningMethod [RunV.gRacNo, lNo];
			
			RunV.gRacHORDistance [lNo] = RunV.gRacDistance;
			RunV.gRacHORMaxPower [lNo] = RunF.getDefaultMaxPower (RunV.gRacDistance);	
			
			
			StartupF.AbilitytoSpeedTopPower (RunV.gRacNo, lNo, RunV.gRacLand, (int)RunV.gRacDistance);
			
			RunV.gRacHORMaxSpeed [lNo] = StartupF.gSRunMaxSpeed [RunV.gRacNo, lNo];
			RunV.gRacHORTopPower [lNo] = StartupF.gSRunTopPower [RunV.gRacNo, lNo];
			
			
			// Below 85 condition, top power loses 50 minus half the condition. For example,
			// condition 60 gives 50 - 30 = 20 less top power.
			if (StartupF.gSRunCondition [RunV.gRacNo, lNo] < 85)
				RunV.gRacHORTopPower [lNo] = RunV.gRacHORTopPower [lNo] - (50 - 50 * StartupF.gSRunCondition [RunV.gRacNo, lNo] / 100);
			

			
			// Carried weight is hand weight minus the allowance, measured against 126. Each unit
			// over costs 3 top power and each unit under adds 1. For example, 130 - 2 = 128 gives
			// -6, and 120 - 0 = 120 gives +6.
			if (StartupF.gSRunHandWeight [RunV.gRacNo, lNo] - StartupF.gSRunLessWeight [RunV.gRacNo, lNo] > 126)
				RunV.gRacHORTopPower [lNo] = RunV.gRacHORTopPower [lNo] - ((StartupF.gSRunHandWeight [RunV.gRacNo, lNo] - StartupF.gSRunLessWeight [RunV.gRacNo, lNo] - 126) * 3);
			else if (StartupF.gSRunHandWeight [RunV.gRacNo, lNo] - StartupF.gSRunLessWeight [RunV.gRacNo, lNo] < 126)
				RunV.gRacHORTopPower [lNo] = RunV.gRacHORTopPower [lNo] + (126 - (StartupF.gSRunHandWeight [RunV.gRacNo, lNo] - StartupF.gSRunLessWeight [RunV.gRacNo, lNo]));
			
			
			
			// A race shorter than the horse's minimum distance costs one speed point per 100 of
			// shortfall. For example, a minimum of 1600 in a 1200 race gives -4.
			if (StartupF.gSRunMinDistance [RunV.gRacNo, lNo] > RunV.gRacDistance)
				RunV.gRacHORMaxSpeed [lNo] = (int)(RunV.gRacHORMaxSpeed [lNo] - ((StartupF.gSRunMinDistance [RunV.gRacNo, lNo] - RunV.gRacDistance) / 100));			
			
			
			// The penalty is the gap between the race distance and the horse's minimum distance,
			// divided by 20 and capped at 40. For example, 2000 - 1400 gives 30, while 2000 - 1000
			// gives 50, which is cut to 40.
			if (StartupF.gSRunMaxDistance [RunV.gRacNo, lNo] < RunV.gRacDistance) {
				lTemp = (int)((RunV.gRacDistance - StartupF.gSRunMinDistance [RunV.gRacNo, lNo]) / 20);
				if (lTemp > 40)
					lTemp = 40;
				RunV.gRacHORTopPower [lNo] = RunV.gRacHORTopPower [lNo] - lTemp;
				
			}
			
			
			
			// Land 3 rewards any dirt rating with +2 speed. On other land, a turf rating of
			// exactly 0 costs 2 speed.
			if (RunV.gRacLand == 3) {
				if (StartupF.gSRunDirt [RunV.gRacNo, lNo] > 0) {
					RunV.gRacHORMaxSpeed [lNo] = RunV.gRacHORMaxSpeed [lNo] + 2;
				}
			} else {
				if (StartupF.gSRunGreen [RunV.gRacNo, lNo] == 0) { /* 0% */
					RunV.gRacHORMaxSpeed [lNo] = RunV.gRacHORMaxSpeed [lNo] - 2;
				}
			}
			
			// The horse's preferred running methods are kept as a string of digits. A result of
			// zero or less from inStr is treated as not found, and costs 2 speed when the assigned
			// method is missing from that string.
			if (PubF.inStr (StartupF.gSRunBRunningMethod [RunV.gRacNo, lNo], RunV.gRacHORRunningMethod [lNo].ToString ()) <= 0) {
				RunV.gRacHORMaxSpeed [lNo] = RunV.gRacHORMaxSpeed [lNo] - 2;
				Debug.Log ("Less RM 1");
			}
			
			
			// Methods 1 and 2 count as neighbours, as do 3 and 4. A further speed point is lost
			// only when neither the assigned method nor its neighbour is among the preferred ones.
			if (RunV.gRacHORRunningMethod [lNo] == 1) { /*Front*/
				
				if (PubF.inStr (StartupF.gSRunBRunningMethod [RunV.gRacNo, lNo], "1") <= 0 && PubF.inStr (StartupF.gSRunBRunningMethod [RunV.gRacNo, lNo], "2") <= 0) {
					RunV.gRacHORMaxSpeed [lNo] = RunV.gRacHORMaxSpeed [lNo] - 1;
					Debug.Log ("Less RM 2");
				}
				
			} else if (RunV.gRacHORRunningMethod [lNo] == 2) { /*Forward*/
				if (PubF.inStr (StartupF.gSRunBRunningMethod [RunV.gRacNo, lNo], "2") <= 0 && PubF.inStr (StartupF.gSRunBRunningMethod [RunV.gRacNo, lNo], "1") <= 0) {
					RunV.gRacHORMaxSpeed [lNo] = RunV.gRacHORMaxSpeed [lNo] - 1;
					Debug.Log ("Less RM 3");
				}
				
			} else if (RunV.gRacHORRunningMethod [lNo] == 3) { /*Middle*/
				if (PubF.inStr (StartupF.gSRunBRunningMethod [RunV.gRacNo, lNo], "3") <= 0 && PubF.inStr (StartupF.gSRunBRunningMethod [RunV.gRacNo, lNo], "4") <= 0) {
					RunV.gRacHORMaxSpeed [lNo] = RunV.gRacHORMaxSpeed [lNo] - 1;
					Debug.Log ("Less RM 4");
				}
				
			} else if (RunV.gRacHORRunningMethod [lNo] == 4) { /*Rear*/
				if (PubF.inStr (StartupF.gSRunBRunningMethod [RunV.gRacNo, lNo], "4") <= 0 && PubF.inStr (StartupF.gSRunBRunningMethod [RunV.gRacNo, lNo], "3") <= 0) {
					RunV.gRacHORMaxSpeed [lNo] = RunV.gRacHORMaxSpeed [lNo] - 1;
					Debug.Log ("Less RM 5");
				}
			}
			
			
			RunV.gRacRunFirst400Pos [lNo] = StartupF.gSRunFirst400Pos [RunV.gRacNo, lNo];
			RunV.gRacRunLast400Ver [lNo] = StartupF.gSRunLast400Ver [RunV.gRacNo, lNo];
			
			
			// The jockey grade bonus applies only when a running method is set. The
			// method-specific jockey skill below is then added on top of it.
			if (RunV.gRacHORRunningMethod [lNo] > 0) {
				RunV.gRacHORTopPower [lNo] = RunV.gRacHORTopPower [lNo] + StartupF.gSRunJockeyGrade [RunV.gRacNo, lNo] * 5;
			}
			
			if (RunV.gRacHORRunningMethod [lNo] == 1) {
				RunV.gRacHORTopPower [lNo] = RunV.gRacHORTopPower [lNo] + StartupF.gSRunJockeyRM1 [RunV.gRacNo, lNo] * 5;				
			} else if (RunV.gRacHORRunningMethod [lNo] == 2) {
				RunV.gRacHORTopPower [lNo] = RunV.gRacHORTopPower [lNo] + StartupF.gSRunJockeyRM2 [RunV.gRacNo, lNo] * 5;				
			} else if (RunV.gRacHORRunningMethod [lNo] == 3) {
				RunV.gRacHORTopPower [lNo] = RunV.gRacHORTopPower [lNo] + StartupF.gSRunJockeyRM3 [RunV.gRacNo, lNo] * 5;				
			} else if (RunV.gRacHORRunningMethod [lNo] == 4) {
				RunV.gRacHORTopPower [lNo] = RunV.gRacHORTopPower [lNo] + StartupF.gSRunJockeyRM4 [RunV.gRacNo, lNo] * 5;				
			}
			
			
			// Keeps the fully adjusted speed and power as baseline copies alongside the working
			// values.
			RunV.gRacHORBMaxSpeed [lNo] = RunV.gRacHORMaxSpeed [lNo];
			RunV.gRacHORBTopPower [lNo] = RunV.gRacHORTopPower [lNo];
			
			RunV.gRacRunTopPower [lNo] = RunV.gRacHORTopPower [lNo];
			
			
			RunV.gRacHORGreen [lNo] = StartupF.gSRunGreen [RunV.gRacNo, lNo];
			RunV.gRacHORDirt [lNo] = StartupF.gSRunDirt [RunV.gRacNo, lNo];				
			RunV.gRacHORRain [lNo] = StartupF.gSRunRain [RunV.gRacNo, lNo];
			
			RunV.gRacRunScratch [lNo] = StartupF.gSRunScratch [RunV.gRacNo, lNo];
			// A scratched horse gets stand number 1000 and is counted in gRacNoofScratch.
			// StartCalRunning uses that count to find the last finishing place.
			if (RunV.gRacRunScratch [lNo] > 0) {
				RunV.gRacRunStandNo [lNo] = 1000;
				RunV.gRacNoofScratch++;
			}
			
			RunV.gRacHORHR [lNo] = StartupF.gSRunHR [RunV.gRacNo, lNo];		
			RunV.gRacHORHair [lNo] = StartupF.gSRunHair [RunV.gRacNo, lNo];
			
			RunV.gRacHORHA [lNo] = 4;
			RunV.gRacHORHB [lNo] = 21;
			RunV.gRacHORHC [lNo] = 21;
			RunV.gRacHORHD [lNo] = 4;
			
			
			// The starting value depends on running method, from 80 for method 1 down to 50 for
			// method 4. A horse with any other method keeps whatever value it had before.
			if (RunV.gRacHORRunningMethod [lNo] == 1) {
				RunV.gRacHORStarting [lNo] = 80;			
			} else if (RunV.gRacHORRunningMethod [lNo] == 2) {
				RunV.gRacHORStarting [lNo] = 70;				
			} else if (RunV.gRacHORRunningMethod [lNo] == 3) {
				RunV.gRacHORStarting [lNo] = 60;				
			} else if (RunV.gRacHORRunningMethod [lNo] == 4) {
				RunV.gRacHORStarting [lNo] = 50;				
			}
			
			RunV.gRacHORControl [lNo] = 100;
			RunV.gRacHORTurnRound [lNo] = 100;
			RunV.gRacHORBoomLR [lNo] = 100;
			RunV.gRacHORAcceptHit [lNo] = 100;		
			
		}

		
		for (lNo=1;lNo<=RunV.gNoofRacingHorse;lNo++)
			RunV.gHorseAnimationFirstTime [lNo] = true;
		
		
		int lMethod;
		
		lMethod=0;
		// gHorPos[1..4] counts horses per running method, and lMethod sums the method numbers.
		// Scratched horses are included in both.
		RunV.gHorPos[1]=0;
		RunV.gHorPos[2]=0;
		RunV.gHorPos[3]=0;
		RunV.gHorPos[4]=0;
		for (lNo=1;lNo<=RunV.gNoofRacingHorse;lNo++)
		{
			if (RunV.gRacHORRunningMethod[lNo]==1)
			{
				RunV.gHorPos[1]=RunV.gHorPos[1]+1;
				lMethod+=1;
			}
			else if (RunV.gRacHORRunningMethod[lNo]==2) 
			{
				RunV.gHorPos[2]=RunV.gHorPos[2]+1;
				lMethod+=2;
			}
			else if (RunV.gRacHORRunningMethod[lNo]==3) 
			{
				RunV.gHorPos[3]=RunV.gHorPos[3]+1;
				lMethod+=3;
			}
			else if (RunV.gRacHORRunningMethod[lNo]==4) 
			{
				RunV.gHorPos[4]=RunV.gHorPos[4]+1;
				lMethod+=4;
			}
			
		}
		
		// The pacing ratio is the mean method as a percentage of 4. For example, 12 horses all on
		// method 2 give 24 / 48 * 100 = 50. A field all on method 1 gives 25, and all on method 4
		// gives 100. The value 65 is kept only when there are no horses.
		RunV.gPacingRatio = 65.0f;
		if (RunV.gNoofRacingHorse > 0) 
			RunV.gPacingRatio = lMethod / (RunV.gNoofRacingHorse * 4f) * 100;
		
		// Runs last, once every horse's adjusted stats and the field-wide pacing ratio have been
		// set.
		for (lNo=1;lNo<=RunV.gNoofRacingHorse;lNo++)
		{
			RunF.CalHorseRunningValue (lNo);
		}

		
		Debug.Log ("Start Run Finished");
	}
	


	/// <summary>
	/// Advances the race by one step of gRacTimeFlag time units. Positions in gRacRunHor are in
	/// hundredths, so the finish line is at gRacDistance * 100.
	/// </summary>
	public virtual void StartCalRunning ()
	{


		int lNo=0, lNo1=0, lNo2=0, lTemp=0, lResult=0;
		float lHor=0, lMargin=0;
		long lOverTime;
		bool lDeadHeat;

		

		lResult=0;
		// Result 1 means the horse in the last non-scratched finishing place is 20 distance units
		// past the line. Result 2 means third place is filled and some horse's clock has passed
		// the time limit. Otherwise the race keeps running.
		if (RunV.gRacRunHor [RunV.gRacRunResult [RunV.gNoofRacingHorse - RunV.gRacNoofScratch]] > (RunV.gRacDistance + 20) * 100)
			lResult = 1;
		else if (RunV.gRacRunResult [3] > 0)
			for (lNo=1;lNo<=RunV.gNoofRacingHorse;lNo++)
				if (RunV.gRacRunTime [lNo] > RunV.gRacLastTime)
			{
				lResult = 2;
				break;
			}

		if (lResult==0) {

			for (lNo=1;lNo<=RunV.gNoofRacingHorse;lNo++) {
				
				
				// Scratched horses are skipped entirely, so their position and time never change
				// here.
				if (RunV.gRacRunScratch [lNo] == 0) {
				
					if (RunV.gRacRunGateDelate [lNo] > 0) {


						// While a horse is still held at the gate, its delay counts down by 7 per
						// step and its clock keeps running.
						RunV.gRacRunGateDelate [lNo] = RunV.gRacRunGateDelate [lNo] - 7;
						
						if (!RunV.gRacRunFinish [lNo]) {
							RunF.CalRacTime (lNo);
							
							RunV.gRacRunTime [lNo] = RunV.gRacRunTime [lNo] + RunV.gRacTimeFlag;
						}
						
						
						
						
					} else {
						// The position before the move is saved so the step length can be used for
						// interpolation when the horse crosses the line.
						RunV.gRacRunTempHor [lNo] = (float)RunV.gRacRunHor [lNo];					
						
						getHorsePosition (lNo);
						lFootPrintCount[lNo] = lFootPrintCount[lNo] + 1;
						
						if (!RunV.gRacRunFinish [lNo]) {
							RunF.CalRacTime (lNo);
							
							RunV.gRacRunTime [lNo] = RunV.gRacRunTime [lNo] + RunV.gRacTimeFlag;
							
							if (RunV.gRacRunHor [lNo] >= RunV.gRacDistance * 100) {
								
								RunV.gRacUserAction [lNo] = string.Empty;
								RunV.gRacUserActionPrev [lNo] = string.Empty;

								
								
								// lTemp counts the horses that cross the line during this step.
								// Their numbers are listed in gRacRunTempResult[1..lTemp].
								lTemp++;
								RunV.gRacRunTempResult [lTemp] = lNo;
								// Overtime is the share of the last step that lies past the line,
								// times the step time. For example, moving from 119900 to 120100
								// in a 1200 race puts 100 of 200 past the line, so half of
								// gRacTimeFlag is subtracted from the clock.
								if (!(RunV.gRacRunHor [lNo] - RunV.gRacRunTempHor [lNo] <= 0))
									lOverTime = (long)PubF.Int ((object)((RunV.gRacRunHor [lNo] - RunV.gRacDistance * 100) / (RunV.gRacRunHor [lNo] - RunV.gRacRunTempHor [lNo]) * RunV.gRacTimeFlag));
								else
									lOverTime = 0;
								RunV.gRacRunTempDiffTime [lNo] = lOverTime;
								RunV.gRacRunTempActTime [lNo] = RunV.gRacRunTime [lNo] - lOverTime;
								
							}
							
						}
					}
				
				} 


			}
			
			
			if (lTemp > 0) {
				
				// A repeated selection sort: each pass picks the listed horse with the lowest
				// interpolated time, records it, and clears its slot.
				for (lNo1=1;lNo1<=lTemp;lNo1++) {
					
					if (RunV.gRacRunTempResult [lNo1] > 0) {
						
						for (lNo2=2;lNo2<=lTemp;lNo2++) {
							
							if (RunV.gRacRunTempResult [lNo2] > 0) {
								if (RunV.gRacRunTempActTime [RunV.gRacRunTempResult [lNo2]] < RunV.gRacRunTempActTime [RunV.gRacRunTempResult [lNo1]])
									lNo1 = lNo2;
							}
						}
						
						lNo = RunV.gRacRunTempResult [lNo1];
						// Clearing the slot keeps the same horse from being picked again on a
						// later pass.
						RunV.gRacRunTempResult [lNo1] = 0;
						
						
						// A dead heat is found when another horse still waiting in this step's
						// list has exactly the same interpolated time.
						lDeadHeat = false;
						for (lNo2=1;lNo2<=lTemp;lNo2++)
							if (lNo1 != lNo2) {
								if (RunV.gRacRunTempResult [lNo2] > 0 && RunV.gRacRunTempActTime [RunV.gRacRunTempResult [lNo2]] == RunV.gRacRunTempActTime [lNo]) {
									lDeadHeat = true;
									break;
								}
							}
						
						
						
						// The value -110 marks that no margin has been found yet. If it is still
						// -110 after the search, the win distance is left unwritten.
						lMargin = -110;
						if (lDeadHeat)
							lMargin = 0;
						else
							for (lNo2=1;lNo2<=RunV.gNoofRacingHorse;lNo2++) {
								if (lNo != lNo2) {
									if (!RunV.gRacRunFinish [lNo2]) {
										// Each unfinished horse is moved back along its own last
										// step by the same overtime share. This estimates where it
										// stood at the moment the leader crossed.
										lHor = (float)(RunV.gRacRunHor [lNo2] - PubF.Int ((object)(RunV.gRacRunTempDiffTime [lNo] / RunV.gRacTimeFlag * (RunV.gRacRunHor [lNo2] - RunV.gRacRunTempHor [lNo2]))));
										
										// The margin is the smallest gap to the line among the
										// horses behind. A horse already at or past the line at
										// that instant sets the margin to 1.
										if (lHor < RunV.gRacDistance * 100) {
											if (lMargin == -110 || lMargin > RunV.gRacDistance * 100 - lHor)
												lMargin = RunV.gRacDistance * 100 - lHor;
										} else
											lMargin = 1; 
									}
								}
							}

						
						// Appends the horse to the overall finishing order, after any horses that
						// finished in earlier steps.
						RunV.gRacTempResult++;
						RunV.gRacRunResult [RunV.gRacTempResult] = lNo;
						
						RunV.gRacRunTime [lNo] = RunV.gRacRunTempActTime [lNo];
						if(lNo==5)
							Debug.Log("RunV.gRacRunTime[5]=" + RunV.gRacRunTime[lNo]);


						RunV.gRacRunFinish [lNo] = true;
						
						if (lMargin != -110)
							RunV.gRacRunWinDistance [lNo] = (long)lMargin;

						
						
						// Setting this to 0 makes the loop's increment restart the scan at slot 1,
						// until every slot is cleared.
						lNo1 = 0;
					}
					
				}
				
			}
			
		} else {
			
			if (lResult == 2) {
				
				
				// In a single pass, each place's time is raised to one more than the place before
				// whenever it is smaller, so times never decrease down the order.
				for (lNo=1;lNo<=RunV.gNoofRacingHorse - 1;lNo++)
					if (RunV.gRacRunResult [lNo] > 0 && RunV.gRacRunResult [lNo + 1] > 0 && RunV.gRacRunTime [RunV.gRacRunResult [lNo]] > RunV.gRacRunTime [RunV.gRacRunResult [lNo + 1]])
						RunV.gRacRunTime [RunV.gRacRunResult [lNo + 1]] = RunV.gRacRunTime [RunV.gRacRunResult [lNo]] + 1;
				
				// Finds the first empty finishing place, where the horses that have not finished
				// will be appended.
				for (lNo=1;lNo<=RunV.gNoofRacingHorse;lNo++)
					if (RunV.gRacRunResult [lNo] == 0) {
						lTemp = lNo;
						break;
					}
				
				// Horses still unfinished fill the remaining places in horse-number order. Each
				// gets a negative time equal to minus its place, and the horse placed just before
				// it gets win distance 9999.
				for (lNo=1;lNo<=RunV.gNoofRacingHorse;lNo++)
					if (!RunV.gRacRunFinish [lNo]) {
						RunV.gRacRunResult [lTemp] = lNo;
						RunV.gRacRunTime [lNo] = -1 * lTemp;
						RunV.gRacRunWinDistance [RunV.gRacRunResult [lTemp - 1]] = 9999;
						RunV.gRacRunFinish [lNo] = true;
						lTemp++;
					}
				
				
			}
			
			
			
			// A three-way tie for first to third is split by adding 1 to third place, with
			// second's margin set to 1. Later places are then pushed forward one unit at a time
			// until the first pair that is already in strict order. A two-way tie for first alone
			// is left as it is.
			if (RunV.gRacRunTime [RunV.gRacRunResult [1]] == RunV.gRacRunTime [RunV.gRacRunResult [2]] && RunV.gRacRunTime [RunV.gRacRunResult [2]] == RunV.gRacRunTime [RunV.gRacRunResult [3]]) {
				RunV.gRacRunTime [RunV.gRacRunResult [3]] = RunV.gRacRunTime [RunV.gRacRunResult [3]] + 1;
				RunV.gRacRunWinDistance [RunV.gRacRunResult [2]] = 1;
				
				for (lNo=3;lNo<=RunV.gNoofRacingHorse - 1;lNo++)
					if (RunV.gRacRunTime [RunV.gRacRunResult [lNo]] >= RunV.gRacRunTime [RunV.gRacRunResult [lNo + 1]]) {
						RunV.gRacRunTime [RunV.gRacRunResult [lNo + 1]] = RunV.gRacRunTime [RunV.gRacRunResult [lNo]] + 1;
						RunV.gRacRunWinDistance [RunV.gRacRunResult [lNo]] = 1;
					} else {
						break;
					}
				
			} 
			
			// The same split applied to a three-way tie over second to fourth. A tie between
			// second and third alone is not split.
			if (RunV.gRacRunTime [RunV.gRacRunResult [2]] == RunV.gRacRunTime [RunV.gRacRunResult [3]] && RunV.gRacRunTime [RunV.gRacRunResult [3]] == RunV.gRacRunTime [RunV.gRacRunResult [4]]) {
				RunV.gRacRunTime [RunV.gRacRunResult [4]] = RunV.gRacRunTime [RunV.gRacRunResult [4]] + 1;
				RunV.gRacRunWinDistance [RunV.gRacRunResult [3]] = 1;
				
				for (lNo=4;lNo<=RunV.gNoofRacingHorse - 1;lNo++)
					if (RunV.gRacRunTime [RunV.gRacRunResult [lNo]] >= RunV.gRacRunTime [RunV.gRacRunResult [lNo + 1]]) {
						RunV.gRacRunTime [RunV.gRacRunResult [lNo + 1]] = RunV.gRacRunTime [RunV.gRacRunResult [lNo]] + 1;
						RunV.gRacRunWinDistance [RunV.gRacRunResult [lNo]] = 1;
					} else {
						break;
					}
				
			} 
			
			
			// Any tie between third and fourth is split, even when no third horse shares the time.
			if (RunV.gRacRunTime [RunV.gRacRunResult [3]] == RunV.gRacRunTime [RunV.gRacRunResult [4]]) {
				RunV.gRacRunTime [RunV.gRacRunResult [4]] = RunV.gRacRunTime [RunV.gRacRunResult [4]] + 1;
				RunV.gRacRunWinDistance [RunV.gRacRunResult [3]] = 1;
				
				for (lNo=4;lNo<=RunV.gNoofRacingHorse - 1;lNo++)
					if (RunV.gRacRunTime [RunV.gRacRunResult [lNo]] >= RunV.gRacRunTime [RunV.gRacRunResult [lNo + 1]]) {
						RunV.gRacRunTime [RunV.gRacRunResult [lNo + 1]] = RunV.gRacRunTime [RunV.gRacRunResult [lNo]] + 1;
						RunV.gRacRunWinDistance [RunV.gRacRunResult [lNo]] = 1;
					} else {
						break;
					}
				
			} 
			
			
			// Any tie between fourth and fifth is split in the same way. This reads finishing
			// place 5, so the results array must hold at least five places.
			if (RunV.gRacRunTime [RunV.gRacRunResult [4]] == RunV.gRacRunTime [RunV.gRacRunResult [5]]) {
				RunV.gRacRunTime [RunV.gRacRunResult [5]] = RunV.gRacRunTime [RunV.gRacRunResult [5]] + 1;
				RunV.gRacRunWinDistance [RunV.gRacRunResult [4]] = 1;
				
				for (lNo=5;lNo<=RunV.gNoofRacingHorse - 1;lNo++)
					if (RunV.gRacRunTime [RunV.gRacRunResult [lNo]] >= RunV.gRacRunTime [RunV.gRacRunResult [lNo + 1]]) {
						RunV.gRacRunTime [RunV.gRacRunResult [lNo + 1]] = RunV.gRacRunTime [RunV.gRacRunResult [lNo]] + 1;
						RunV.gRacRunWinDistance [RunV.gRacRunResult [lNo]] = 1;
					} else {
						break;
					}
				
			} 
			
			
			
			// Status 9 is set only on the branch where the race has ended, by distance or by time
			// limit.
			RunV.gRacStatus = 9;
		}
	}
}
