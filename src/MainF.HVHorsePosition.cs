/*
 * Places a horse, or a camera look-at point, on a track built from straights and circular rounds,
 * turning a distance along the course and a sideways offset into a world position and heading.
 * CalHVActualHorPosition takes the distance and offset from one of three sources. It finds the
 * segment by comparing the distance with the RunV part-distance tables, then interpolates along a
 * straight or sweeps around an arc. It reads and writes shared RunV race arrays and MainF's
 * per-horse position, rotation and swing arrays, so the roll and yaw ramps carry over from one
 * call for a horse to the next.
 */
using UnityEngine; 

public partial class MainF : MonoBehaviour  {

	/// <summary>
	/// lHorse indexes the per-horse arrays. lCamOnly and lCalPosOnly choose where the distance and
	/// offset come from. lCalPosOnly also sends the result to lCCNewLookAt instead of the horse's
	/// pose.
	/// </summary>
	public virtual void  CalHVActualHorPosition ( int  lHorse  ,   bool  lCamOnly  ,   float  lHorseHor  ,   float  lHorseVer  ,   bool  lCalPosOnly  ,   float  lPosHor  ,   float  lPosVer  )   {
		bool  lTrue = true;
		float  lPartPercentage;
		Vector3  lNewPos = Vector3.zero;
		Vector3  lNewRot = Vector3.zero;
		int  lDirection;
		float  lHor;
		float  lVer = 0;
		int  lCount;
		float  lSweep;
		float  lAngle;

		bool  lOnStraightA = false;
		float  lStraightAStart = 0;
		bool  lOnStraightB = false;
		float  lStraightBStart = 0;
		bool  lOnStraightC = false;
		float  lStraightCStart = 0;
		bool  lOnStraightD = false;
		float  lStraightDStart = 0;
		bool  lOnRoundA = false;
		float  lRoundAStart = 0;
		bool  lOnRoundB = false;
		float  lRoundBStart = 0;
		bool  lOnRoundC = false;
		float  lRoundCStart = 0;
		bool  lOnRoundD = false;
		float  lRoundDStart = 0;
		bool  lOnRoundE = false;
		float  lRoundEStart = 0;
		bool  lOnRoundF = false;
		float  lRoundFStart = 0;
		lDirection = 0;
		// In camera mode the distance comes from lHorseHor. A zero lHorse takes its offset from
		// the first racing horse, counting from 1, whose gRacRunStandNo is 7; if none matches, the
		// offset stays 0.
		if ( lCamOnly == lTrue ) {
			lHor = lHorseHor;
			if ( lHorse == 0 ) {
				for ( lCount = 1; lCount <= RunV.gNoofRacingHorse; lCount++ )
					if ( RunV.gRacRunStandNo[lCount] == 7 ) {
						lVer = ( float ) RunV.gRacRunVer[lCount];
						break ;
					}
			} else {
				lVer = ( float ) RunV.gRacRunVer[lHorse];
			}
		} else if ( lCalPosOnly == lTrue ) {
			lHor = lPosHor;
			lVer = lPosVer;
		} else {
			// Distances are kept at 100 per unit of gRacDistance. With gRacDistance 1200, a horse
			// at 119000 or beyond uses gRacRunActualHor; below that, 215 is taken off gRacRunHor.
			if ( RunV.gRacRunHor[lHorse] >= (RunV.gRacDistance-10) * 100 ) {
				lHor = ( float ) RunV.gRacRunActualHor[lHorse];
			} else {
				lHor = ( float ) ((RunV.gRacRunHor[lHorse] - 215f));
			}
			lVer = ( float ) RunV.gRacRunVer[lHorse];
			
		}
		
		// Beyond the finish distance, the after-finish table is searched from its highest index
		// down, so the first threshold exceeded picks the segment.
		if ( lHor > RunV.gRacDistance * 100 ) {
			if ( lHor > RunV.gRunHVAfterPartDistance[7] ) {
				lOnStraightD = true;
				lStraightDStart = RunV.gRunHVAfterPartDistance[7];
			} else if ( lHor > RunV.gRunHVAfterPartDistance[6] ) {
				lOnRoundE = true;
				lRoundEStart = RunV.gRunHVAfterPartDistance[6];
			} else if ( lHor > RunV.gRunHVAfterPartDistance[5] ) {
				lOnRoundD = true;
				lRoundDStart = RunV.gRunHVAfterPartDistance[5];
			} else if ( lHor > RunV.gRunHVAfterPartDistance[4] ) {
				lOnStraightC = true;
				lStraightCStart = RunV.gRunHVAfterPartDistance[4];
			} else if ( lHor > RunV.gRunHVAfterPartDistance[3] ) {
				lOnRoundC = true;
				lRoundCStart = RunV.gRunHVAfterPartDistance[3];
			} else if ( lHor > RunV.gRunHVAfterPartDistance[2] ) {
				lOnRoundB = true;
				lRoundBStart = RunV.gRunHVAfterPartDistance[2];
			} else if ( lHor > RunV.gRunHVAfterPartDistance[1] ) {
				lOnRoundA = true;
				lRoundAStart = RunV.gRunHVAfterPartDistance[1];
			} else if ( lHor > RunV.gRacDistance * 100 ) {
				lOnStraightB = true;
				lStraightBStart = RunV.gRacDistance * 100;
			} 
		} else if ( lHor >= RunV.gRunHVPartDistance[14] && lHor <= RunV.gRacDistance * 100 ) {
			lOnStraightA = true;
			lStraightAStart = RunV.gRunHVPartDistance[14];
		} else if ( lHor >= RunV.gRunHVPartDistance[13] && lHor <= RunV.gRunHVPartDistance[14] ) {
			lOnRoundF = true;
			lRoundFStart = RunV.gRunHVPartDistance[13];
		} else if ( lHor >= RunV.gRunHVPartDistance[12] && lHor <= RunV.gRunHVPartDistance[13] ) {
			lOnStraightD = true;
			lStraightDStart = RunV.gRunHVPartDistance[12];
		} else if ( lHor >= RunV.gRunHVPartDistance[11] && lHor <= RunV.gRunHVPartDistance[12] ) {
			// For a 1000 race this range is one straight run from gRunHV1000Start. The fraction is
			// measured from zero, not from the segment start: 500 against a [12] of 1000 gives
			// 0.5, halfway to RoundE's end.
			if ( RunV.gRacDistance == 1000 ) {
				lPartPercentage = ( lHor ) / RunV.gRunHVPartDistance[12];
				lNewPos = Vector3.Lerp ( RunV.gRunHV1000Start ,   RunV.gRunHVRoundE_End ,   lPartPercentage );
				lNewRot.y = RunV.gRunHVStraightD_Angle;
			} else {
				lOnRoundE = true;
				lRoundEStart = RunV.gRunHVPartDistance[11];
			}
		} else if ( lHor >= RunV.gRunHVPartDistance[10] && lHor <= RunV.gRunHVPartDistance[11] ) {
			if ( RunV.gRacDistance == 1000 ) {
				lPartPercentage = ( lHor ) / RunV.gRunHVPartDistance[12];
				lNewPos = Vector3.Lerp ( RunV.gRunHV1000Start ,   RunV.gRunHVRoundE_End ,   lPartPercentage );
				lNewRot.y = RunV.gRunHVStraightD_Angle;
			} else {
				lOnRoundD = true;
				lRoundDStart = RunV.gRunHVPartDistance[10];
			}
		} else if ( lHor >= RunV.gRunHVPartDistance[9] && lHor <= RunV.gRunHVPartDistance[10] ) {
			lOnStraightC = true;
			lStraightCStart = RunV.gRunHVPartDistance[9];
		} else if ( lHor >= RunV.gRunHVPartDistance[8] && lHor <= RunV.gRunHVPartDistance[9] ) {
			if ( RunV.gRacDistance == 1200 ) {
				lPartPercentage = ( lHor ) / RunV.gRunHVPartDistance[9];
				lNewPos = Vector3.Lerp ( RunV.gRunHV1200Start ,   RunV.gRunHVRoundC_End ,   lPartPercentage );
				lNewRot.y = RunV.gRunHVStraightC_Angle;
			} else {
				lOnRoundC = true;
				lRoundCStart = RunV.gRunHVPartDistance[8];
			}
		} else if ( lHor >= RunV.gRunHVPartDistance[7] && lHor <= RunV.gRunHVPartDistance[8] ) {
			lOnRoundB = true;
			lRoundBStart = RunV.gRunHVPartDistance[7];
		} else if ( lHor >= RunV.gRunHVPartDistance[6] && lHor <= RunV.gRunHVPartDistance[7] ) {
			lOnRoundA = true;
			lRoundAStart = RunV.gRunHVPartDistance[6];
		} else if ( lHor >= RunV.gRunHVPartDistance[5] && lHor <= RunV.gRunHVPartDistance[6] ) {
			lOnStraightB = true;
			lStraightBStart = RunV.gRunHVPartDistance[5];
		} else if ( lHor >= RunV.gRunHVPartDistance[4] && lHor <= RunV.gRunHVPartDistance[5] ) {
			lOnStraightA = true;
			lStraightAStart = RunV.gRunHVPartDistance[4];
		} else if ( lHor >= RunV.gRunHVPartDistance[3] && lHor <= RunV.gRunHVPartDistance[4] ) {
			if ( RunV.gRacDistance == 1800 ) {
				lPartPercentage = ( lHor ) / RunV.gRunHVPartDistance[4];
				lNewPos = Vector3.Lerp ( RunV.gRunHV1800Start ,   RunV.gRunHVRoundF_End ,   lPartPercentage );
				lNewRot.y = RunV.gRunHVStraightA_Angle;
			} else {
				lOnRoundF = true;
				lRoundFStart = RunV.gRunHVPartDistance[3];
			}
		} else if ( lHor >= RunV.gRunHVPartDistance[2] && lHor <= RunV.gRunHVPartDistance[3] ) {
			lOnStraightD = true;
			lStraightDStart = RunV.gRunHVPartDistance[2];
		} else if ( lHor >= RunV.gRunHVPartDistance[1] && lHor <= RunV.gRunHVPartDistance[2] ) {
			// This first range is always lerped from gRunHV2400Start toward RoundE's end, again
			// with the fraction measured from zero.
			lPartPercentage = ( lHor ) / RunV.gRunHVPartDistance[2];
			lNewPos = Vector3.Lerp ( RunV.gRunHV2400Start ,   RunV.gRunHVRoundE_End ,   lPartPercentage );
			lNewRot.y = RunV.gRunHVStraightD_Angle;
		} 
		
		// On a straight, the fraction is the distance past the segment start over the straight's
		// length. The position is lerped between its two endpoints, and the heading is the
		// straight's fixed angle.
		if ( lOnStraightA == lTrue ) {
			lPartPercentage = ( lHor - lStraightAStart ) / RunV.gRunHVStraightA_Length;
			lNewPos = Vector3.Lerp ( RunV.gRunHVRoundF_End ,   RunV.gRunHVDist ,   lPartPercentage );
			lNewRot.y = RunV.gRunHVStraightA_Angle;
		} else if ( lOnStraightB == lTrue ) {
			lPartPercentage = ( lHor - lStraightBStart ) / RunV.gRunHVStraightB_Length;
			lNewPos = Vector3.Lerp ( RunV.gRunHVDist ,   RunV.gRunHVRoundA_Start ,   lPartPercentage );
			lNewRot.y = RunV.gRunHVStraightB_Angle;
		} else if ( lOnStraightC == lTrue ) {
			lPartPercentage = ( lHor - lStraightCStart ) / RunV.gRunHVStraightC_Length;
			lNewPos = Vector3.Lerp ( RunV.gRunHVRoundC_End ,   RunV.gRunHVRoundD_Start ,   lPartPercentage );
			lNewRot.y = RunV.gRunHVStraightC_Angle;
		} else if ( lOnStraightD == lTrue ) {
			lPartPercentage = ( lHor - lStraightDStart ) / RunV.gRunHVStraightD_Length;
			lNewPos = Vector3.Lerp ( RunV.gRunHVRoundE_End ,   RunV.gRunHVRoundF_Start ,   lPartPercentage );
			lNewRot.y = RunV.gRunHVStraightD_Angle;
		} else if ( lOnRoundA == lTrue ) {
			// On a round, the fraction of the arc length is scaled to the arc's sweep in degrees.
			// For RoundA halfway along, the sweep is 14, the angle 175 and the heading 174.852.
			// The point is placed Radius from Origin, with the angle converted to radians via gPI.
			lSweep = ( lHor - lRoundAStart ) / RunV.gRunHVRoundA_Length * 28;
			lAngle = 161 + lSweep;
			lNewPos.x = RunV.gRunHVRoundA_Origin.x - RunV.gRunHVRoundA_Radius * Mathf.Sin ( ( lAngle + 90 ) / 180f * RunV.gPI );
			lNewPos.z = RunV.gRunHVRoundA_Origin.z - RunV.gRunHVRoundA_Radius * Mathf.Cos ( ( lAngle + 90 ) / 180f * RunV.gPI );
			lNewRot.y = 160.852f + lSweep;
		} else if ( lOnRoundB == lTrue ) {
			lSweep = ( lHor - lRoundBStart ) / RunV.gRunHVRoundB_Length * 47;
			lAngle = 187 + lSweep;
			lNewPos.x = RunV.gRunHVRoundB_Origin.x - RunV.gRunHVRoundB_Radius * Mathf.Sin ( ( lAngle + 90 ) / 180f * RunV.gPI );
			lNewPos.z = RunV.gRunHVRoundB_Origin.z - RunV.gRunHVRoundB_Radius * Mathf.Cos ( ( lAngle + 90 ) / 180f * RunV.gPI );
			lNewRot.y = 188.852f + lSweep;
		} else if ( lOnRoundC == lTrue ) {
			lSweep = ( lHor - lRoundCStart ) / RunV.gRunHVRoundC_Length * 56;
			lAngle = 236 + lSweep;
			lNewPos.x = RunV.gRunHVRoundC_Origin.x - RunV.gRunHVRoundC_Radius * Mathf.Sin ( ( lAngle + 90 ) / 180f * RunV.gPI );
			lNewPos.z = RunV.gRunHVRoundC_Origin.z - RunV.gRunHVRoundC_Radius * Mathf.Cos ( ( lAngle + 90 ) / 180f * RunV.gPI );
			lNewRot.y = 235.852f + lSweep;
		} else if ( lOnRoundD == lTrue ) {
			lSweep = ( lHor - lRoundDStart ) / RunV.gRunHVRoundD_Length * 26;
			lAngle = 292 + lSweep;
			lNewPos.x = RunV.gRunHVRoundD_Origin.x - RunV.gRunHVRoundD_Radius * Mathf.Sin ( ( lAngle + 90 ) / 180f * RunV.gPI );
			lNewPos.z = RunV.gRunHVRoundD_Origin.z - RunV.gRunHVRoundD_Radius * Mathf.Cos ( ( lAngle + 90 ) / 180f * RunV.gPI );
			lNewRot.y = 293.834f + lSweep;
		} else if ( lOnRoundE == lTrue ) {
			lSweep = ( lHor - lRoundEStart ) / RunV.gRunHVRoundE_Length * 39;
			lAngle = 321 + lSweep;
			lNewPos.x = RunV.gRunHVRoundE_Origin.x - RunV.gRunHVRoundE_Radius * Mathf.Sin ( ( lAngle + 90 ) / 180f * RunV.gPI );
			lNewPos.z = RunV.gRunHVRoundE_Origin.z - RunV.gRunHVRoundE_Radius * Mathf.Cos ( ( lAngle + 90 ) / 180f * RunV.gPI );
			lNewRot.y = 319.834f + lSweep;
		} else if ( lOnRoundF == lTrue ) {
			// RoundF's heading starts from StraightD's angle, so the arc turns on from that
			// straight.
			lSweep = ( lHor - lRoundFStart ) / RunV.gRunHVRoundF_Length * 160;
			lAngle = 2 + lSweep;
			lNewPos.x = RunV.gRunHVRoundF_Origin.x - RunV.gRunHVRoundF_Radius * Mathf.Sin ( ( lAngle + 90 ) / 180f * RunV.gPI );
			lNewPos.z = RunV.gRunHVRoundF_Origin.z - RunV.gRunHVRoundF_Radius * Mathf.Cos ( ( lAngle + 90 ) / 180f * RunV.gPI );
			lNewRot.y = RunV.gRunHVStraightD_Angle + lSweep;
		} 
		// Height depends on the distance only, not on the segment or the offset.
		lNewPos.y = RunF.CalHVActualUpDown ( lHor );
		// The offset moves the point perpendicular to the heading, using the same sin/cos form as
		// the arcs. Zero or negative offsets leave it on the base line.
		if ( lVer > 0 ) {
			lNewPos.x = lNewPos.x - lVer * Mathf.Sin ( ( lNewRot.y + 90 ) / 180f * RunV.gPI );
			lNewPos.z = lNewPos.z - lVer * Mathf.Cos ( ( lNewRot.y + 90 ) / 180f * RunV.gPI );
		}
		// Look-at mode only sets lCCNewLookAt. The horse's position and heading are left
		// untouched, but the roll and yaw updates below still run for lHorse.
		if ( lCalPosOnly == lTrue ) {
			lCCNewLookAt.x = lNewPos.x;
			lCCNewLookAt.y = lNewPos.y;
			lCCNewLookAt.z = lNewPos.z;
		} else {
			lHorsePos[lHorse].x = lNewPos.x;
			lHorsePos[lHorse].y = lNewPos.y;
			lHorsePos[lHorse].z = lNewPos.z;
			lHorseRot[lHorse].y = lNewRot.y;
			// The camera rotation is copied before the roll and yaw offsets below are applied. Its
			// y is this call's base heading, and its x and z are what lHorseRot held from the
			// previous call.
			lHorseCamRot[lHorse].x = lHorseRot[lHorse].x;
			lHorseCamRot[lHorse].y = lHorseRot[lHorse].y;
			lHorseCamRot[lHorse].z = lHorseRot[lHorse].z;
		}
		// Roll ramps toward 4 or back to 0 at 10 per 1000 of gTimeElapsed, clamped at each end.
		// With gTimeElapsed 16, each step is 0.16. Any other direction value snaps the roll to 0.
		if ( lDirection == 1 ) {
			if ( lHorseLRRotZ[lHorse] < 4 ) {
				lHorseLRRotZ[lHorse] = lHorseLRRotZ[lHorse] + ( 10 * RunV.gTimeElapsed * 0.001f );
				if ( lHorseLRRotZ[lHorse] > 4 ) {
					lHorseLRRotZ[lHorse] = 4;
				}
			}
		} else if ( lDirection == 2 ) {
			if ( lHorseLRRotZ[lHorse] > 0 ) {
				lHorseLRRotZ[lHorse] = lHorseLRRotZ[lHorse] - ( 10 * RunV.gTimeElapsed * 0.001f );
				if ( lHorseLRRotZ[lHorse] < 0 ) {
					lHorseLRRotZ[lHorse] = 0;
				}
			}
		} else {
			lHorseLRRotZ[lHorse] = 0;
		}
		// A left swing runs in two phases, 0 up to 1 and then back to 0, at 40 per 1000 of
		// gTimeElapsed. Each phase end takes one from the counter, so a full out-and-back uses 2.
		// Left is served before right.
		if ( RunV.gRacRunLeftBoom[lHorse] > 0 ) {
			if ( lHorseLRBoomMoveZ[lHorse] == 0 ) {
				lHorseLRBoomZ[lHorse] = lHorseLRBoomZ[lHorse] + ( 40 * RunV.gTimeElapsed * 0.001f );
				if ( lHorseLRBoomZ[lHorse] > 1 ) {
					lHorseLRBoomZ[lHorse] = 1;
					lHorseLRBoomMoveZ[lHorse] = 1;
					--RunV.gRacRunLeftBoom[lHorse];
				}
			} else if ( lHorseLRBoomMoveZ[lHorse] == 1 ) {
				lHorseLRBoomZ[lHorse] = lHorseLRBoomZ[lHorse] - ( 40 * RunV.gTimeElapsed * 0.001f );
				if ( lHorseLRBoomZ[lHorse] < 0 ) {
					lHorseLRBoomZ[lHorse] = 0;
					lHorseLRBoomMoveZ[lHorse] = 0;
					--RunV.gRacRunLeftBoom[lHorse];
				}
			}
		} else if ( RunV.gRacRunRightBoom[lHorse] > 0 ) {
			// The right swing mirrors the left toward -1.
			if ( lHorseLRBoomMoveZ[lHorse] == 0 ) {
				lHorseLRBoomZ[lHorse] = lHorseLRBoomZ[lHorse] - ( 40 * RunV.gTimeElapsed * 0.001f );
				if ( lHorseLRBoomZ[lHorse] < -1 ) {
					lHorseLRBoomZ[lHorse] = -1;
					lHorseLRBoomMoveZ[lHorse] = 1;
					--RunV.gRacRunRightBoom[lHorse];
				}
			} else if ( lHorseLRBoomMoveZ[lHorse] == 1 ) {
				lHorseLRBoomZ[lHorse] = lHorseLRBoomZ[lHorse] + ( 40 * RunV.gTimeElapsed * 0.001f );
				if ( lHorseLRBoomZ[lHorse] > 0 ) {
					lHorseLRBoomZ[lHorse] = 0;
					lHorseLRBoomMoveZ[lHorse] = 0;
					--RunV.gRacRunRightBoom[lHorse];
				}
			}
		} else {
			// The phase flag is not reset here, so the next swing starts from whichever phase was
			// last set.
			lHorseLRBoomZ[lHorse] = 0;
		}
		// Final roll is the lean plus the swing.
		lHorseRot[lHorse].z = lHorseLRRotZ[lHorse] + lHorseLRBoomZ[lHorse];
		// A drop in the lateral value since the last stored one turns yaw up toward 2; a rise
		// turns it down toward -2. Both use a rate of 20 per 1000 of gTimeElapsed, and the new
		// lateral value is then stored.
		if ( RunV.gRacRunTempVer[lHorse] > RunV.gRacRunVer[lHorse] ) {
			lHorseLRRotY[lHorse] = lHorseLRRotY[lHorse] + ( 20 * RunV.gTimeElapsed * 0.001f );
			if ( lHorseLRRotY[lHorse] > 2 ) {
				lHorseLRRotY[lHorse] = 2;
			}
			RunV.gRacRunTempVer[lHorse] = ( float ) RunV.gRacRunVer[lHorse];
		} else if ( RunV.gRacRunTempVer[lHorse] < RunV.gRacRunVer[lHorse] ) {
			lHorseLRRotY[lHorse] = lHorseLRRotY[lHorse] - ( 20 * RunV.gTimeElapsed * 0.001f );
			if ( lHorseLRRotY[lHorse] < -2 ) {
				lHorseLRRotY[lHorse] = -2;
			}
			RunV.gRacRunTempVer[lHorse] = ( float ) RunV.gRacRunVer[lHorse];
		} else if ( RunV.gRacRunTempHor[lHorse] != RunV.gRacRunHor[lHorse] ) {
			if ( lHorseLRRotY[lHorse] > 0 ) {
				lHorseLRRotY[lHorse] = lHorseLRRotY[lHorse] - ( 20 * RunV.gTimeElapsed * 0.001f );
				if ( lHorseLRRotY[lHorse] < 0 ) {
					lHorseLRRotY[lHorse] = 0;
				}
			} else if ( lHorseLRRotY[lHorse] < 0 ) {
				lHorseLRRotY[lHorse] = lHorseLRRotY[lHorse] + ( 20 * RunV.gTimeElapsed * 0.001f );
				if ( lHorseLRRotY[lHorse] > 0 ) {
					lHorseLRRotY[lHorse] = 0;
				}
			}
			RunV.gRacRunTempHor[lHorse] = ( float ) RunV.gRacRunHor[lHorse];
		}
		// The yaw offset is added to the heading set above. In look-at mode that heading was not
		// reset this call, so the offset lands on whatever it already held.
		lHorseRot[lHorse].y = lHorseRot[lHorse].y + lHorseLRRotY[lHorse];
		
	}
	
}
