/*
 * Adjusts each horse's gRacRunRemindSpeed during a race, applies a one-time top-power change late
 * in the race, plays back a recorded race and drives the running sounds and background music.
 * RALLELIA_FineTune chooses a row of eight deltas from a table keyed by land, distance and
 * distance run, and RALLELIA_FineTune_Class adds the one delta matching the race class. It then
 * adds or subtracts 20 by comparing the horse's current rank with its recorded first-400 position.
 * ReadyReplay resets the replay counters, sets gRacStatus to 8 and loads the first frame; later
 * calls to getReplayRunningValue load one frame of all horses each. SoundControl acts only from
 * status 8, and its mode 6 branch plays the clip that PrepareReplayMusic loads.
 */
using UnityEngine;

using UnityScript.Lang;
using Boo.Lang.Runtime;
using System;

public partial class MainF : MonoBehaviour {
	/// <summary>
	/// Each call adds to gRacRunRemindSpeed and never resets it, so a second call for the same
	/// horse stacks another class delta and another position delta.
	/// </summary>
	public virtual void RALLELIA_FineTune(int lHorseNo){
		// The tables are nested by land, then distance, then the band holding gRacRunHor. At most
		// one band matches, so at most one RALLELIA_FineTune_Class call is made. A land or
		// distance not listed makes no class adjustment at all.
		if (RunV.gRacLand == 1) {
			if (RunV.gRacDistance == 1000) {
				// A band starting with "> 0" excludes a horse at exactly 0, which then gets no
				// class delta. In every table the last band ends at distance × 100 (100000 here),
				// so a horse past that gets none either.
				if (RunV.gRacRunHor[lHorseNo] > 0 && RunV.gRacRunHor[lHorseNo] <= 20000) {
					RALLELIA_FineTune_Class(lHorseNo, - 28, - 28, - 28, - 35, - 30, - 40, - 28, - 30);
				} else if (RunV.gRacRunHor[lHorseNo] > 20000 && RunV.gRacRunHor[lHorseNo] <= 60000) {
					RALLELIA_FineTune_Class(lHorseNo, 3, 3, 5, - 6, - 6, - 6, - 5, - 6);
				} else if (RunV.gRacRunHor[lHorseNo] > 60000 && RunV.gRacRunHor[lHorseNo] <= 100000) {
					RALLELIA_FineTune_Class(lHorseNo, 38, 38, 40, 30, 30, 23, 45, 30);
				}
				
				
			} else if (RunV.gRacDistance == 1200) {
				// This table starts with ">= 0", so a horse still at 0 is already adjusted.
				if (RunV.gRacRunHor[lHorseNo] >= 0 && RunV.gRacRunHor[lHorseNo] <= 40000) {
					RALLELIA_FineTune_Class(lHorseNo, - 7, - 7, - 2, - 18, - 18, - 14, - 15, - 18);
				} else if (RunV.gRacRunHor[lHorseNo] > 40000 && RunV.gRacRunHor[lHorseNo] <= 80000) {
					RALLELIA_FineTune_Class(lHorseNo, 3, 3, 10, - 1, - 6, - 9, - 5, - 6);
				} else if (RunV.gRacRunHor[lHorseNo] >= 80000 && RunV.gRacRunHor[lHorseNo] <= 120000) {
					RALLELIA_FineTune_Class(lHorseNo, 25, 25, 30, 26, 23, 23, 23, 23);
				}
				
				
			} else if (RunV.gRacDistance == 1400) {
				if (RunV.gRacRunHor[lHorseNo] > 0 && RunV.gRacRunHor[lHorseNo] <= 20000) {
					RALLELIA_FineTune_Class(lHorseNo, 3, 3, 5, 5, 5, 5, 5, 5);
				} else if (RunV.gRacRunHor[lHorseNo] > 20000 && RunV.gRacRunHor[lHorseNo] <= 60000) {
					RALLELIA_FineTune_Class(lHorseNo, 6, 6, 4, - 3, - 3, - 3, 0, - 3);
				} else if (RunV.gRacRunHor[lHorseNo] > 60000 && RunV.gRacRunHor[lHorseNo] <= 100000) {
					RALLELIA_FineTune_Class(lHorseNo, - 12, - 12, - 14, - 28, - 28, - 28, - 25, - 28);
				} else if (RunV.gRacRunHor[lHorseNo] > 100000 && RunV.gRacRunHor[lHorseNo] <= 140000) {
					RALLELIA_FineTune_Class(lHorseNo, 8, 8, 25, 18, 18, 12, 15, 18);
				}
				
				
			} else if (RunV.gRacDistance == 1600) {
				if (RunV.gRacRunHor[lHorseNo] >= 0 && RunV.gRacRunHor[lHorseNo] <= 40000) {
					RALLELIA_FineTune_Class(lHorseNo, 2, 2, 15, 6, 3, 3, 12, 3);
				} else if (RunV.gRacRunHor[lHorseNo] > 40000 && RunV.gRacRunHor[lHorseNo] <= 80000) {
					RALLELIA_FineTune_Class(lHorseNo, - 19, - 19, - 20, - 25, - 25, - 25, - 12, - 25);
				} else if (RunV.gRacRunHor[lHorseNo] >= 80000 && RunV.gRacRunHor[lHorseNo] <= 120000) {
					RALLELIA_FineTune_Class(lHorseNo, 2, - 2, - 1, - 10, - 15, - 20, - 12, - 15);
				} else if (RunV.gRacRunHor[lHorseNo] >= 120000 && RunV.gRacRunHor[lHorseNo] <= 160000) {
					RALLELIA_FineTune_Class(lHorseNo, 38, 38, 35, 32, 18, 18, 18, 18);
				}
				
				
			} else if (RunV.gRacDistance == 1800) {
				if (RunV.gRacRunHor[lHorseNo] > 0 && RunV.gRacRunHor[lHorseNo] <= 20000) {
					RALLELIA_FineTune_Class(lHorseNo, - 7, - 7, - 7, - 15, - 15, - 10, - 8, - 15);
				} else if (RunV.gRacRunHor[lHorseNo] > 20000 && RunV.gRacRunHor[lHorseNo] <= 60000) {
					RALLELIA_FineTune_Class(lHorseNo, 7, 7, 4, 13, 15, 18, 18, 15);
				} else if (RunV.gRacRunHor[lHorseNo] > 60000 && RunV.gRacRunHor[lHorseNo] <= 100000) {
					RALLELIA_FineTune_Class(lHorseNo, - 33, - 33, - 20, - 25, - 28, - 30, - 30, - 28);
				} else if (RunV.gRacRunHor[lHorseNo] > 100000 && RunV.gRacRunHor[lHorseNo] <= 140000) {
					RALLELIA_FineTune_Class(lHorseNo, 7, 7, 15, 5, - 7, - 7, - 7, - 7);
				} else if (RunV.gRacRunHor[lHorseNo] > 140000 && RunV.gRacRunHor[lHorseNo] <= 180000) {
					RALLELIA_FineTune_Class(lHorseNo, 38, 38, 38, 38, 30, 18, 23, 30);
				}
				
				
			} else if (RunV.gRacDistance == 2000) {
				if (RunV.gRacRunHor[lHorseNo] >= 0 && RunV.gRacRunHor[lHorseNo] <= 40000) {
					RALLELIA_FineTune_Class(lHorseNo, 20, 20, 25, 15, 20, 20, 26, 20);
				} else if (RunV.gRacRunHor[lHorseNo] > 40000 && RunV.gRacRunHor[lHorseNo] <= 80000) {
					RALLELIA_FineTune_Class(lHorseNo, 8, 8, 8, - 3, 2, 1, 10, 2);
				} else if (RunV.gRacRunHor[lHorseNo] >= 80000 && RunV.gRacRunHor[lHorseNo] <= 120000) {
					RALLELIA_FineTune_Class(lHorseNo, - 50, - 50, - 40, - 45, - 40, - 40, - 20, - 40);
				} else if (RunV.gRacRunHor[lHorseNo] >= 120000 && RunV.gRacRunHor[lHorseNo] <= 160000) {
					RALLELIA_FineTune_Class(lHorseNo, - 15, - 15, 0, 0, - 25, - 25, - 30, - 25);
				} else if (RunV.gRacRunHor[lHorseNo] >= 160000 && RunV.gRacRunHor[lHorseNo] <= 200000) {
					RALLELIA_FineTune_Class(lHorseNo, 45, 45, 30, 23, 23, 15, 15, 23);
				}
				
				
			} else if (RunV.gRacDistance == 2200) {
				if (RunV.gRacRunHor[lHorseNo] > 0 && RunV.gRacRunHor[lHorseNo] <= 20000) {
					// Every 2200 and 2400 row on land 1 repeats one value in all eight slots, so
					// class makes no difference. For example, a horse at 30000 in a 2200 race
					// gains 30 in any class.
					RALLELIA_FineTune_Class(lHorseNo, 5, 5, 5, 5, 5, 5, 5, 5);	
				} else if (RunV.gRacRunHor[lHorseNo] > 20000 && RunV.gRacRunHor[lHorseNo] <= 60000) {
					RALLELIA_FineTune_Class(lHorseNo, 30, 30, 30, 30, 30, 30, 30, 30);	
				} else if (RunV.gRacRunHor[lHorseNo] > 60000 && RunV.gRacRunHor[lHorseNo] <= 100000) {
					RALLELIA_FineTune_Class(lHorseNo, - 15, - 15, - 15, - 15, - 15, - 15, - 15, - 15);	
				} else if (RunV.gRacRunHor[lHorseNo] > 100000 && RunV.gRacRunHor[lHorseNo] <= 140000) {
					RALLELIA_FineTune_Class(lHorseNo, - 30, - 30, - 30, - 30, - 30, - 30, - 30, - 30);	
				} else if (RunV.gRacRunHor[lHorseNo] > 140000 && RunV.gRacRunHor[lHorseNo] <= 180000) {
					RALLELIA_FineTune_Class(lHorseNo, - 20, - 20, - 20, - 20, - 20, - 20, - 20, - 20);	
				} else if (RunV.gRacRunHor[lHorseNo] > 180000 && RunV.gRacRunHor[lHorseNo] <= 220000) {
					RALLELIA_FineTune_Class(lHorseNo, 0, 0, 0, 0, 0, 0, 0, 0);	
				}
				
				
			} else if (RunV.gRacDistance == 2400) {
				if (RunV.gRacRunHor[lHorseNo] >= 0 && RunV.gRacRunHor[lHorseNo] <= 40000) {
					RALLELIA_FineTune_Class(lHorseNo, 22, 22, 22, 22, 22, 22, 22, 22);	
				} else if (RunV.gRacRunHor[lHorseNo] > 40000 && RunV.gRacRunHor[lHorseNo] <= 80000) {
					RALLELIA_FineTune_Class(lHorseNo, 15, 15, 15, 15, 15, 15, 15, 15);	
				} else if (RunV.gRacRunHor[lHorseNo] >= 80000 && RunV.gRacRunHor[lHorseNo] <= 120000) {
					RALLELIA_FineTune_Class(lHorseNo, - 28, - 28, - 28, - 28, - 28, - 28, - 28, - 28);	
				} else if (RunV.gRacRunHor[lHorseNo] >= 120000 && RunV.gRacRunHor[lHorseNo] <= 160000) {
					RALLELIA_FineTune_Class(lHorseNo, - 40, - 40, - 40, - 40, - 40, - 40, - 40, - 40);	
				} else if (RunV.gRacRunHor[lHorseNo] >= 160000 && RunV.gRacRunHor[lHorseNo] <= 200000) {
					RALLELIA_FineTune_Class(lHorseNo, - 17, - 17, - 17, - 17, - 17, - 17, - 17, - 17);	
				} else if (RunV.gRacRunHor[lHorseNo] >= 200000 && RunV.gRacRunHor[lHorseNo] <= 240000) {
					RALLELIA_FineTune_Class(lHorseNo, 2, 2, 2, 2, 2, 2, 2, 2);	
				}
				
				
			}
			
			
		} else if (RunV.gRacLand == 2) {
			// Land 2 only lists 1000, 1200, 1650, 1800 and 2200. On this land a 1400, 1600, 2000
			// or 2400 race gets no class delta.
			if (RunV.gRacDistance == 1000) {
				if (RunV.gRacRunHor[lHorseNo] > 0 && RunV.gRacRunHor[lHorseNo] <= 20000) {
					RALLELIA_FineTune_Class(lHorseNo, 2, 2, 2, - 2, 0, - 2, - 5, 0);
				} else if (RunV.gRacRunHor[lHorseNo] > 20000 && RunV.gRacRunHor[lHorseNo] <= 60000) {
					RALLELIA_FineTune_Class(lHorseNo, - 4, - 4, - 4, - 10, - 10, - 10, - 15, - 10);
				} else if (RunV.gRacRunHor[lHorseNo] > 60000 && RunV.gRacRunHor[lHorseNo] <= 100000) {
					RALLELIA_FineTune_Class(lHorseNo, 28, 28, 28, 28, 20, 12, 10, 20);
				}
				
				
			} else if (RunV.gRacDistance == 1200) {
				if (RunV.gRacRunHor[lHorseNo] >= 0 && RunV.gRacRunHor[lHorseNo] <= 40000) {
					RALLELIA_FineTune_Class(lHorseNo, 1, 1, 1, - 1, - 4, - 4, - 6, - 4);
				} else if (RunV.gRacRunHor[lHorseNo] > 40000 && RunV.gRacRunHor[lHorseNo] <= 80000) {
					RALLELIA_FineTune_Class(lHorseNo, 0, 0, 0, 5, - 3, - 4, - 9, - 3);
				} else if (RunV.gRacRunHor[lHorseNo] >= 80000 && RunV.gRacRunHor[lHorseNo] <= 120000) {
					RALLELIA_FineTune_Class(lHorseNo, 32, 32, 32, 12, 22, 17, 29, 22);
				}
				
				
			} else if (RunV.gRacDistance == 1650) {
				// For 1650 the first band is 45000 wide and the rest are 40000, so the last band
				// ends at 165000, which is 1650 × 100.
				if (RunV.gRacRunHor[lHorseNo] >= 0 && RunV.gRacRunHor[lHorseNo] <= 45000) {
					RALLELIA_FineTune_Class(lHorseNo, 0, 0, 0, - 11, 0, 0, - 3, 0);
				} else if (RunV.gRacRunHor[lHorseNo] > 45000 && RunV.gRacRunHor[lHorseNo] <= 85000) {
					RALLELIA_FineTune_Class(lHorseNo, 24, 24, 24, 21, 7, 14, 8, 7);
				} else if (RunV.gRacRunHor[lHorseNo] >= 85000 && RunV.gRacRunHor[lHorseNo] <= 125000) {
					RALLELIA_FineTune_Class(lHorseNo, 3, 3, 3, 2, 1, 12, - 14, 1);
				} else if (RunV.gRacRunHor[lHorseNo] >= 125000 && RunV.gRacRunHor[lHorseNo] <= 165000) {
					RALLELIA_FineTune_Class(lHorseNo, 32, 32, 32, 23, 23, 33, 26, 23);
				}
				
				
			} else if (RunV.gRacDistance == 1800) {
				if (RunV.gRacRunHor[lHorseNo] > 0 && RunV.gRacRunHor[lHorseNo] <= 20000) {
					RALLELIA_FineTune_Class(lHorseNo, - 7, - 7, - 7, - 5, - 6, - 6, - 4, - 6);
				} else if (RunV.gRacRunHor[lHorseNo] > 20000 && RunV.gRacRunHor[lHorseNo] <= 60000) {
					RALLELIA_FineTune_Class(lHorseNo, 7, 7, 7, 30, 22, 18, 24, 22);
				} else if (RunV.gRacRunHor[lHorseNo] > 60000 && RunV.gRacRunHor[lHorseNo] <= 100000) {
					RALLELIA_FineTune_Class(lHorseNo, - 19, - 19, - 19, - 17, - 18, - 16, - 16, - 18);
				} else if (RunV.gRacRunHor[lHorseNo] > 100000 && RunV.gRacRunHor[lHorseNo] <= 140000) {
					RALLELIA_FineTune_Class(lHorseNo, 2, 2, 2, - 30, - 18, - 27, - 26, - 18);
				} else if (RunV.gRacRunHor[lHorseNo] > 140000 && RunV.gRacRunHor[lHorseNo] <= 180000) {
					RALLELIA_FineTune_Class(lHorseNo, 51, 51, 51, 38, 22, 15, 16, 22);
				}
				
				
			} else if (RunV.gRacDistance == 2200) {
				if (RunV.gRacRunHor[lHorseNo] > 0 && RunV.gRacRunHor[lHorseNo] <= 20000) {
					RALLELIA_FineTune_Class(lHorseNo, 10, 10, 10, 10, 5, 5, 10, 5);	
				} else if (RunV.gRacRunHor[lHorseNo] > 20000 && RunV.gRacRunHor[lHorseNo] <= 60000) {
					RALLELIA_FineTune_Class(lHorseNo, 52, 52, 52, 52, 54, 43, 44, 54);	
				} else if (RunV.gRacRunHor[lHorseNo] > 60000 && RunV.gRacRunHor[lHorseNo] <= 100000) {
					RALLELIA_FineTune_Class(lHorseNo, - 25, - 25, - 25, - 25, - 28, - 38, - 45, - 28);	
				} else if (RunV.gRacRunHor[lHorseNo] > 100000 && RunV.gRacRunHor[lHorseNo] <= 140000) {
					RALLELIA_FineTune_Class(lHorseNo, - 27, - 27, - 27, - 27, - 24, - 32, - 42, - 27);	
				} else if (RunV.gRacRunHor[lHorseNo] > 140000 && RunV.gRacRunHor[lHorseNo] <= 180000) {
					RALLELIA_FineTune_Class(lHorseNo, - 9, - 9, - 9, - 9, 1, 5, - 10, - 9);	
				} else if (RunV.gRacRunHor[lHorseNo] > 180000 && RunV.gRacRunHor[lHorseNo] <= 220000) {
					RALLELIA_FineTune_Class(lHorseNo, 40, 40, 40, 40, 32, 26, 34, 32);	
				}
				
				
			}
			
			
		} else if (RunV.gRacLand == 3) {
			// Land 3 lists only 1200, 1650 and 1800. Any land other than 1, 2 or 3 skips straight
			// to the position step below.
			if (RunV.gRacDistance == 1200) {
				if (RunV.gRacRunHor[lHorseNo] >= 0 && RunV.gRacRunHor[lHorseNo] <= 40000) {
					RALLELIA_FineTune_Class(lHorseNo, 8, 8, 8, 5, - 1, 2, 8, - 1);
				} else if (RunV.gRacRunHor[lHorseNo] > 40000 && RunV.gRacRunHor[lHorseNo] <= 80000) {
					RALLELIA_FineTune_Class(lHorseNo, - 18, - 18, - 18, - 20, - 30, - 28, - 20, - 30);
				} else if (RunV.gRacRunHor[lHorseNo] >= 80000 && RunV.gRacRunHor[lHorseNo] <= 120000) {
					RALLELIA_FineTune_Class(lHorseNo, 35, 35, 35, 23, 24, 18, 22, 24);
				}
				
				
			} else if (RunV.gRacDistance == 1650) {
				if (RunV.gRacRunHor[lHorseNo] >= 0 && RunV.gRacRunHor[lHorseNo] <= 45000) {
					RALLELIA_FineTune_Class(lHorseNo, 20, 20, 20, 7, 8, 8, 14, 8);	
				} else if (RunV.gRacRunHor[lHorseNo] > 45000 && RunV.gRacRunHor[lHorseNo] <= 85000) {
					RALLELIA_FineTune_Class(lHorseNo, - 20, - 20, - 20, - 23, - 19, - 14, - 13, - 19);	
				} else if (RunV.gRacRunHor[lHorseNo] >= 85000 && RunV.gRacRunHor[lHorseNo] <= 125000) {
					RALLELIA_FineTune_Class(lHorseNo, - 48, - 48, - 48, - 38, - 42, - 49, - 48, - 42);	
				} else if (RunV.gRacRunHor[lHorseNo] >= 125000 && RunV.gRacRunHor[lHorseNo] <= 165000) {
					RALLELIA_FineTune_Class(lHorseNo, 60, 60, 60, 60, 42, 38, 30, 42);	
				}
				
				
			} else if (RunV.gRacDistance == 1800) {
				if (RunV.gRacRunHor[lHorseNo] > 0 && RunV.gRacRunHor[lHorseNo] <= 20000) {
					RALLELIA_FineTune_Class(lHorseNo, - 10, - 10, - 10, - 10, - 10, - 17, - 12, - 10);
				} else if (RunV.gRacRunHor[lHorseNo] > 20000 && RunV.gRacRunHor[lHorseNo] <= 60000) {
					RALLELIA_FineTune_Class(lHorseNo, 49, 49, 49, 49, 49, 37, 47, 40);
				} else if (RunV.gRacRunHor[lHorseNo] > 60000 && RunV.gRacRunHor[lHorseNo] <= 100000) {
					RALLELIA_FineTune_Class(lHorseNo, - 43, - 43, - 43, - 43, - 43, - 26, - 39, - 38);
				} else if (RunV.gRacRunHor[lHorseNo] > 100000 && RunV.gRacRunHor[lHorseNo] <= 140000) {
					RALLELIA_FineTune_Class(lHorseNo, - 42, - 42, - 42, - 42, - 42, - 46, - 39, - 38);
				} else if (RunV.gRacRunHor[lHorseNo] > 140000 && RunV.gRacRunHor[lHorseNo] <= 180000) {
					RALLELIA_FineTune_Class(lHorseNo, 40, 40, 40, 40, 40, 23, 30, 36);
				}
				
				
			}
			
			
		}
		
		
		// The position step runs whether or not a class delta was applied above.
		int lPos;
		// It only applies while a first-400 position has been recorded (above 0) and the horse has
		// not yet passed gRacFirstDistance[4].
		if (RunV.gRacRunFirst400Pos[lHorseNo] > 0 && RunV.gRacRunHor[lHorseNo] <= RunV.gRacFirstDistance[4]) {
			lPos = RunF.SortHorseHOR(lHorseNo);
			// When the recorded position is 1 or 2, the horse gains 20 if RunF.SortHorseHOR now
			// returns more than 2 or its gRacRunVer is above 180.
			if (RunV.gRacRunFirst400Pos[lHorseNo] == 1 || RunV.gRacRunFirst400Pos[lHorseNo] == 2) {
				if (lPos > 2 || !(RunV.gRacRunVer[lHorseNo] <= 180)) {
					RunV.gRacRunRemindSpeed[lHorseNo] = (RunV.gRacRunRemindSpeed[lHorseNo] + 20);
				}
			} else {
				// Example, recorded position 5 with gRacRunVer at or below 180: lPos 3 passes both
				// tests (3 < 5 and 3 <= 7) and loses 20. lPos 7 fails this block but passes the
				// next (7 > 5 and 7 >= 5) and gains 20.
				if (lPos < RunV.gRacRunFirst400Pos[lHorseNo] || !(RunV.gRacRunVer[lHorseNo] <= 180)) {
					if (lPos <= RunV.gRacRunFirst400Pos[lHorseNo] + 2) {
						RunV.gRacRunRemindSpeed[lHorseNo] = (RunV.gRacRunRemindSpeed[lHorseNo] - 20);
					}
				}
				
				// With gRacRunVer above 180 both blocks can fire. For recorded 5 and lPos 5 the
				// horse loses 20 and then gains 20, a net change of 0. A horse with lPos more than
				// two above its recorded position only gains 20.
				if (lPos > RunV.gRacRunFirst400Pos[lHorseNo] || !(RunV.gRacRunVer[lHorseNo] <= 180)) {
					if (lPos >= RunV.gRacRunFirst400Pos[lHorseNo]) {
						RunV.gRacRunRemindSpeed[lHorseNo] = (RunV.gRacRunRemindSpeed[lHorseNo] + 20);
					}
				}
			}
			
			
		}
	}
	
	/// <summary>
	/// The six deltas are taken in class order: G1/G2 (with HKG1/HKG2), G3 (with HKG3), classes 1
	/// to 5, then Griffin. Exactly one of them is added to the horse's gRacRunRemindSpeed per call.
	/// </summary>
	public virtual void RALLELIA_FineTune_Class(int lHorseNo, int lG1_2, int lG3, int lC1, int lC2, int lC3, int lC4, int lC5, int lGriff){
		// ToUpper makes "g1" and "G1" match the same way. A null class entry throws here.
		string lClass = StartupF.gSRacClass[RunV.gRacNo].ToUpper();
		if (lClass == "G1" || lClass == "G2" || lClass == "HKG1" || lClass == "HKG2") {
			RunV.gRacRunRemindSpeed[lHorseNo] = (RunV.gRacRunRemindSpeed[lHorseNo] + lG1_2);
		} else if (lClass == "G3" || lClass == "HKG3") {
			RunV.gRacRunRemindSpeed[lHorseNo] = (RunV.gRacRunRemindSpeed[lHorseNo] + lG3);
		} else if (lClass == "1") {
			RunV.gRacRunRemindSpeed[lHorseNo] = (RunV.gRacRunRemindSpeed[lHorseNo] + lC1);
		} else if (lClass == "2") {
			RunV.gRacRunRemindSpeed[lHorseNo] = (RunV.gRacRunRemindSpeed[lHorseNo] + lC2);
		} else if (lClass == "3") {
			RunV.gRacRunRemindSpeed[lHorseNo] = (RunV.gRacRunRemindSpeed[lHorseNo] + lC3);
		} else if (lClass == "4") {
			RunV.gRacRunRemindSpeed[lHorseNo] = (RunV.gRacRunRemindSpeed[lHorseNo] + lC4);
		} else if (lClass == "5") {
			RunV.gRacRunRemindSpeed[lHorseNo] = (RunV.gRacRunRemindSpeed[lHorseNo] + lC5);
		} else if (lClass == "GRIFFIN" || lClass == "GRIFF") {
			RunV.gRacRunRemindSpeed[lHorseNo] = (RunV.gRacRunRemindSpeed[lHorseNo] + lGriff);
		} else {
			// Any class text not listed above is treated like class 4 and gets lC4.
			RunV.gRacRunRemindSpeed[lHorseNo] = (RunV.gRacRunRemindSpeed[lHorseNo] + lC4);
		}
		
		
	}
	
	/// <summary>
	/// Applies a one-time top-power change once the horse has passed gRacLastDistance[4]. Setting
	/// gRacRunWind to 1 keeps later calls from applying it again.
	/// </summary>
	public virtual void CalHorseRunAvgSpeed(int lHorseNo, float lTempSpeed){
		// The change only fires while gRacRunWind is still 0 and gRacRunHor is above
		// gRacLastDistance[4].
		if (RunV.gRacRunWind[lHorseNo] == 0 && !(RunV.gRacRunHor[lHorseNo] <= RunV.gRacLastDistance[4])) {
			RunV.gRacRunWind[lHorseNo] = 1;
			RunV.gRacRunCurTopPower[lHorseNo] = (RunV.gRacRunCurTopPower[lHorseNo] - RunV.gRacRunReduceTopPowerAdj[lHorseNo]);
			// The cap is written back into the array, so the stored reduction also stays at most
			// 15. Only the upper end is limited, so a negative value passes through unchanged.
			if (RunV.gRacRunReduceTopPowerCur[lHorseNo] > 15) {
				RunV.gRacRunReduceTopPowerCur[lHorseNo] = 15;
			}
			
			RunV.gRacRunCurTopPower[lHorseNo] = (RunV.gRacRunCurTopPower[lHorseNo] - RunV.gRacRunReduceTopPowerCur[lHorseNo]);
			if (RunV.gRacRunAddCoverTopPowerCur[lHorseNo] > 10) {
				RunV.gRacRunAddCoverTopPowerCur[lHorseNo] = 10;
			}
			
			// Example: a top power of 100 with adjustment 3, reduction 20 (capped to 15) and cover
			// 4 gives 100 − 3 − 15 + 4 = 86.
			RunV.gRacRunCurTopPower[lHorseNo] = (RunV.gRacRunCurTopPower[lHorseNo] + RunV.gRacRunAddCoverTopPowerCur[lHorseNo]);
		}
		
		
	}
	
	/// <summary>
	/// Rewinds all four replay read counters to 0 and clears the gate and run-interval state before
	/// the first frame is read.
	/// </summary>
	public virtual void ReadyReplay(){
		int lH;
		int lV;
		RunV.gRacControlView = false;
		RunV.gRacStatus = 5;
		RunV.gRacReplayHorCount = 0;
		RunV.gRacReplayVerCount = 0;
		RunV.gRacReplayImageNoCount = 0;
		RunV.gRacReplayCurSpeedCount = 0;
		lGateDelateOK = false;
		RunV.gGateOpen = false;
		lGateHide = false;
		lGateColor = 0;
		lRunReplyInterval = 45;
		lRunReplyTurn = 0;
		lRunInterval = 0;
		lV = 1;
		// Horses are indexed from 1 to gNoofRacingHorse, so slot 0 of both animator arrays is left
		// untouched.
		while (lV <= RunV.gNoofRacingHorse){
			gRunHorseAnimator[lV].speed = 1;
			gRunJockeyAnimator[lV].speed = 1;
			lV++;
		}
		
		lH = 1;
		// Footprint objects are parked off-screen at −100 on every axis. The loop starts at 1, so
		// ObjFootPrint[0] keeps its position.
		while (lH < ObjFootPrint.Length){
			ObjFootPrint[lH].transform.position = new Vector3(- 100, - 100, - 100);
			lH++;
		}
		// Status 8 is the value SoundControl requires (gRacStatus >= 8) before it plays the
		// running sounds.
		RunV.gRacStatus = 8;
		// Loads the first frame immediately so horse positions are valid before the next update.
		getReplayRunningValue();
	}
	
	/// <summary>
	/// The replay data is stored as four flat parallel arrays, one entry per horse per frame in
	/// horse order 1 to N. Each call reads one whole frame and moves all four counters forward by
	/// N.
	/// </summary>
	public virtual void getReplayRunningValue(){
		int lH;
		// Only the position array's length is checked, so the other three arrays must hold at
		// least as many entries. The arrays must also hold whole frames. Example: 12 horses and
		// 120 entries give 10 frames read at counts 0, 12, …, 108, and at count 120 the else
		// branch runs.
		if (RunV.gRacReplayHorCount <= RunV.gRacReplayHorArr.length - 1) {
			lH = 1;
			while (lH <= RunV.gNoofRacingHorse){
				// The arrays hold boxed values, which the Boo runtime unboxes to double, int or
				// float to match each target array.
				RunV.gRacRunHor[lH] = RuntimeServices.UnboxDouble(RunV.gRacReplayHorArr[(int)RunV.gRacReplayHorCount]);
				RunV.gRacReplayHorCount += 1;
				RunV.gRacRunVer[lH] = RuntimeServices.UnboxDouble(RunV.gRacReplayVerArr[(int)RunV.gRacReplayVerCount]);
				RunV.gRacReplayVerCount += 1;
				RunV.gRacRunImageNo[lH] = RuntimeServices.UnboxInt32(RunV.gRacReplayImageNoArr[(int)RunV.gRacReplayImageNoCount]);
				RunV.gRacReplayImageNoCount += 1;
				RunV.gRacRunCurSpeed[lH] = RuntimeServices.UnboxSingle(RunV.gRacReplayCurSpeedArr[(int)RunV.gRacReplayCurSpeedCount]);
				RunV.gRacReplayCurSpeedCount += 1;
				// Counts one more frame for this horse's footprint.
				lFootPrintCount[lH] = lFootPrintCount[lH] + 1;
				lH++;
			}
			// Recomputes the fastest horse from the positions just loaded.
			RunV.gRacRunTheFastestHorseNo = RunF.FindTheFastestHorseNo();
			// The result screen is raised once the horse stored at gRacRunSortHor[3] reaches
			// (distance + 20) × 100. For a 1200 race that is 122000.
			if (!(RunV.gRacRunHor[RunV.gRacRunSortHor[3]] < (RunV.gRacDistance + 20) * 100)) {
				lResultScreen = true;
			}
			
			
		} else {
			// When the data runs out, the arrays are replaced with empty ones and the result
			// screen is raised. Further calls then land here again, because the counter stays
			// above the new length.
			RunV.gRacReplayHorArr = new UnityScript.Lang.Array();
			RunV.gRacReplayVerArr = new UnityScript.Lang.Array();
			RunV.gRacReplayImageNoArr = new UnityScript.Lang.Array();
			RunV.gRacReplayCurSpeedArr = new UnityScript.Lang.Array();
			lResultScreen = true;
		}
		
		
	}
	
	/// <summary>
	/// Picks which horse the crowd and running sounds follow, then fades and plays the clips for
	/// the current race mode.
	/// </summary>
	public virtual void SoundControl(){
		// A user-controlled horse is followed first. Otherwise the viewer's focus horse is
		// followed, or the horse at gRacRunSortHor[1] when no focus is set.
		if (RunV.gRacUserControlHorse > 0) {
			lLastPeopleSoundHorNo = RunV.gRacUserControlHorse;
		} else if (lRunViewerFocusHorse == 0) {
			lLastPeopleSoundHorNo = RunV.gRacRunSortHor[1];
		} else {
			lLastPeopleSoundHorNo = lRunViewerFocusHorse;
		}
		
		// Outside mode 6, sound plays only with sound enabled and gRacStatus at least 8. Mode 6 is
		// handled below without the status check.
		if (RunV.gRacMode != 6 && SoundF.gSoundOpen == true && RunV.gRacStatus >= 8) {
			// When a user controls a horse, nothing is played or faded in this branch.
			if (RunV.gRacUserControlHorse == 0) {
				if (lRunningSoundUpDown == 1) {
					// Each call moves the volume by 0.30 × gTimeElapsed × 0.001, for example 0.006
					// when gTimeElapsed is 20. The clamp is checked before adding, so 0.295 can
					// rise to 0.301 for one call before the next call sets it back to 0.30. The
					// fade-down likewise can dip just below 0 for one call.
					if (lRunningSoundVolume >= 0.30f) {
						lRunningSoundVolume = 0.30f;
					} else {
						lRunningSoundVolume += 0.30f * RunV.gTimeElapsed * 0.001f;
					}
					
				} else {
					if (lRunningSoundVolume <= 0) {
						lRunningSoundVolume = 0;
					} else {
						lRunningSoundVolume -= 0.30f * RunV.gTimeElapsed * 0.001f;
					}
					
				}
				
				// The 200 clip is chosen once lLast200 is set and the followed horse has reached
				// gRacRunDistance[2]. Otherwise the 400 clip plays from gRacRunDistance[4] + 5000
				// onward, and the base running clip plays below that.
				if (lLast200 == true && RunV.gRacRunHor[lLastPeopleSoundHorNo] >= RunV.gRacRunDistance[2]) {
					SoundF.SoundPlay(0, SoundF.AudHorseRun200, lRunningSoundVolume, true);
					SoundF.SoundPlay(1, SoundF.AudHorseRun, lRunningSoundVolume - 0.1f, true);
				} else {
					if (RunV.gRacRunHor[lLastPeopleSoundHorNo] >= RunV.gRacRunDistance[4] + 5000) {
						SoundF.SoundPlay(0, SoundF.AudHorseRun400, lRunningSoundVolume, true);
						SoundF.SoundPlay(1, SoundF.AudHorseRun, lRunningSoundVolume - 0.1f, true);
					} else {
						// Channel 0 plays AudHorseRun2 only once lPlayRun2Sound has counted down
						// to 0 or below. Until then, each call subtracts gTimeElapsed from it.
						if (lPlayRun2Sound <= 0) {
							SoundF.SoundPlay(0, SoundF.AudHorseRun2, lRunningSoundVolume, true);
						} else {
							lPlayRun2Sound -= RunV.gTimeElapsed;
						}
						
						// Channel 1 always plays AudHorseRun at 0.1 below the channel 0 volume.
						SoundF.SoundPlay(1, SoundF.AudHorseRun, lRunningSoundVolume - 0.1f, true);
					}
					
				}
				
			}
			
			
		} else if (RunV.gRacMode == 6 && SoundF.gSoundOpen == true) {
			// In mode 6 the background clip plays at a fixed volume of 0.4 until the followed
			// horse passes distance × 100. After that it fades out at 0.4 × gTimeElapsed × 0.001
			// per call.
			if (RunV.gRacRunHor[lLastPeopleSoundHorNo] <= RunV.gRacDistance * 100) {
				lRunningSoundVolume = 0.4f;
				string lClass = StartupF.gSRacClass[RunV.gRacNo];
				// Exact match without ToUpper, unlike RALLELIA_FineTune_Class.
				if (lClass == "1" || lClass == "2" || lClass == "3" || lClass == "4") {
					// Classes 1 to 4 get an extra 0.4, so the clip plays at 0.8.
					SoundF.SoundPlay(1, SoundF.AudRunningBG, lRunningSoundVolume + 0.4f, true);
				} else {
					SoundF.SoundPlay(1, SoundF.AudRunningBG, lRunningSoundVolume, true);
				}
			} else {
				lRunningSoundVolume -= 0.4f * RunV.gTimeElapsed * 0.001f;
				// Once the fade drops below 0, the clip is no longer re-issued. The volume value
				// keeps falling on later calls.
				if (lRunningSoundVolume >= 0) {
					string lClass = StartupF.gSRacClass[RunV.gRacNo];
					if (lClass == "1" || lClass == "2" || lClass == "3" || lClass == "4") {
						SoundF.SoundPlay(1, SoundF.AudRunningBG, lRunningSoundVolume + 0.4f, true);
					} else {
						SoundF.SoundPlay(1, SoundF.AudRunningBG, lRunningSoundVolume, true);
					}
					
				}
				
			}
			
			
		}
		
		
	}
	
	/// <summary>
	/// Loads the background clip that SoundControl plays in mode 6, so it must run before that
	/// playback. The match is exact and case-sensitive, unlike RALLELIA_FineTune_Class.
	/// </summary>
	public static void PrepareReplayMusic(){
		// G1, G2, G3 and HKG1 to HKG3 share RunningBG1. Classes 1 and 2 use RunningBG4, 3 and 4
		// use RunningBG5, and 5 uses RunningBG2.
		if (StartupF.gSRacClass[RunV.gRacNo] == "G1") {
			SoundF.AudRunningBG = (AudioClip)Resources.Load("RunningBG1", typeof(AudioClip));
		} else if (StartupF.gSRacClass[RunV.gRacNo] == "G2") {
			SoundF.AudRunningBG = (AudioClip)Resources.Load("RunningBG1", typeof(AudioClip));
		} else if (StartupF.gSRacClass[RunV.gRacNo] == "G3") {
			SoundF.AudRunningBG = (AudioClip)Resources.Load("RunningBG1", typeof(AudioClip));
		} else if (StartupF.gSRacClass[RunV.gRacNo] == "HKG1") {
			SoundF.AudRunningBG = (AudioClip)Resources.Load("RunningBG1", typeof(AudioClip));
		} else if (StartupF.gSRacClass[RunV.gRacNo] == "HKG2") {
			SoundF.AudRunningBG = (AudioClip)Resources.Load("RunningBG1", typeof(AudioClip));
		} else if (StartupF.gSRacClass[RunV.gRacNo] == "HKG3") {
			SoundF.AudRunningBG = (AudioClip)Resources.Load("RunningBG1", typeof(AudioClip));
		} else if (StartupF.gSRacClass[RunV.gRacNo] == "1") {
			SoundF.AudRunningBG = (AudioClip)Resources.Load("RunningBG4", typeof(AudioClip));
		} else if (StartupF.gSRacClass[RunV.gRacNo] == "2") {
			SoundF.AudRunningBG = (AudioClip)Resources.Load("RunningBG4", typeof(AudioClip));
		} else if (StartupF.gSRacClass[RunV.gRacNo] == "3") {
			SoundF.AudRunningBG = (AudioClip)Resources.Load("RunningBG5", typeof(AudioClip));
		} else if (StartupF.gSRacClass[RunV.gRacNo] == "4") {
			SoundF.AudRunningBG = (AudioClip)Resources.Load("RunningBG5", typeof(AudioClip));
		} else if (StartupF.gSRacClass[RunV.gRacNo] == "5") {
			SoundF.AudRunningBG = (AudioClip)Resources.Load("RunningBG2", typeof(AudioClip));
		} else {
			// Every other class text, including Griffin or any lower-case spelling, falls through
			// to RunningBG3.
			SoundF.AudRunningBG = (AudioClip)Resources.Load("RunningBG3", typeof(AudioClip));
		}
		
		
	}
}
