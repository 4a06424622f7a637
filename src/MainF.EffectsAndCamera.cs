using UnityEngine;
using System;
using UnityScript.Lang;

public partial class MainF : MonoBehaviour {

	/// <summary>
	/// Drops one hoof print for this horse once its per-horse counter reaches 8, then resets the
	/// counter to 1, so prints are spaced by however the counter is advanced elsewhere.
	/// </summary>
	public virtual void Draw_FootPrint(int lHorseNo)  {
		if (lFootPrintCount[lHorseNo] >= 8) {
			// Skips the print before the start and once the run value passes the race distance
			// times 100 plus 5000, e.g. 1200 gives 125000.
			if (!(RunV.gRacRunHor[lHorseNo] <= 0 || RunV.gRacRunHor[lHorseNo] >= RunV.gRacDistance * 100 + 5000)) {
				// Lifted 0.1 above the horse so the print sits just over the ground.
				ObjFootPrint[lFootPrintNo].transform.position = new Vector3(gRunHorse[lHorseNo].transform.position.x, gRunHorse[lHorseNo].transform.position.y + 0.1f, gRunHorse[lHorseNo].transform.position.z);
				ObjFootPrint[lFootPrintNo].transform.rotation = gRunHorse[lHorseNo].transform.rotation;
				// Land type 3 gets smaller prints, 0.3 to 0.7 wide, against 0.5 to 1.2 otherwise;
				// Y stays 1.
				if (RunV.gRacLand == 3) {
					ObjFootPrint[lFootPrintNo].transform.localScale = new Vector3(0.3f + UnityEngine.Random.value * 0.4f, 1, 0.3f + UnityEngine.Random.value * 0.4f);
				} else {
					ObjFootPrint[lFootPrintNo].transform.localScale = new Vector3(0.5f + UnityEngine.Random.value * 0.7f, 1, 0.5f + UnityEngine.Random.value * 0.7f);
				}
				// Prints come from a shared pool reused round-robin, so the oldest print moves
				// once all are placed.
				lFootPrintNo++;
				if (lFootPrintNo >= ObjFootPrint.Length) {
					lFootPrintNo = 0;
				}
			}
			// Reset even when no print was drawn, so an off-track horse does not retry every call.
			lFootPrintCount[lHorseNo] = 1;
		}
	}

	/// <summary>
	/// Horses are numbered from 1, so the particle arrays need at least gNoofRacingHorse + 1 slots.
	/// </summary>
	public virtual void Prepare_RunningParticle()  {
		for (int a = 1; a <= RunV.gNoofRacingHorse; a++) {
			gRunningGrass_Particle[a] = GameObject.Find("RunningParticle/Grass_Particle" + a);
			gRunningMuddy_Particle[a] = GameObject.Find("RunningParticle/Muddy_Particle" + a);
			if (gRunningGrass_Particle[a] != null) {
				gRunningGrass_ParticleSize[a] = GameObject.Find("Grass_PS1" + a);
				// Parked far below the track until the horse starts running.
				gRunningGrass_Particle[a].transform.position = new Vector3(0, -1000, 0);
			}
			if (gRunningMuddy_Particle[a] != null) {
				// The muddy size object is looked up under the same name as the grass one.
				gRunningMuddy_ParticleSize[a] = GameObject.Find("Grass_PS1" + a);
				gRunningMuddy_Particle[a].transform.position = new Vector3(0, -1000, 0);
			}
			// Only one effect per horse stays active: muddy on land type 3, grass otherwise.
			if (RunV.gRacLand == 3) {
				if (gRunningGrass_Particle[a] != null) {
					gRunningGrass_Particle[a].SetActive(false);
				}
			} else {
				if (gRunningMuddy_Particle[a] != null) {
					gRunningMuddy_Particle[a].SetActive(false);
				}
			}
			gRunning_ParticleInterval[a] = 0;
			gRunning_ParticleIntervalCur[a] = 0;
		}
	}

	public virtual void Draw_RunningParticle(int lHorseNo)  {
		// A horse not yet running has both effects pushed down to Y -1000 while keeping X and Z.
		if (RunV.gRacRunHor[lHorseNo] <= 0) {
			if (gRunningGrass_Particle[lHorseNo] != null) {
				Vector3 pos = gRunningGrass_Particle[lHorseNo].transform.position;
				pos.y = -1000;
				gRunningGrass_Particle[lHorseNo].transform.position = pos;
			}
			if (gRunningMuddy_Particle[lHorseNo] != null) {
				Vector3 pos2 = gRunningMuddy_Particle[lHorseNo].transform.position;
				pos2.y = -1000;
				gRunningMuddy_Particle[lHorseNo].transform.position = pos2;
			}
		} else {
			if (RunV.gRacLand == 3) {
				if (gRunningMuddy_Particle[lHorseNo] != null) {
					gRunningMuddy_Particle[lHorseNo].transform.position = gRunHorse[lHorseNo].transform.position;
					gRunningMuddy_Particle[lHorseNo].transform.rotation = gRunHorse[lHorseNo].transform.rotation;
				}
			} else {
				if (gRunningGrass_Particle[lHorseNo] != null) {
					gRunningGrass_Particle[lHorseNo].transform.position = gRunHorse[lHorseNo].transform.position;
					gRunningGrass_Particle[lHorseNo].transform.rotation = gRunHorse[lHorseNo].transform.rotation;
				}
			}
			// Rescales the particles at random intervals of 500 to 1999 time units, adding elapsed
			// time in between.
			if (gRunning_ParticleIntervalCur[lHorseNo] > gRunning_ParticleInterval[lHorseNo]) {
				gRunning_ParticleIntervalCur[lHorseNo] = 0;
				gRunning_ParticleInterval[lHorseNo] = PubF.Int(UnityEngine.Random.value * 1500) + 500;
				if (gRunningGrass_ParticleSize[lHorseNo] != null) {
					gRunningGrass_ParticleSize[lHorseNo].transform.localScale = new Vector3(0.8f + UnityEngine.Random.value * 0.9f, 0.8f + UnityEngine.Random.value * 0.9f, 0.8f + UnityEngine.Random.value * 0.9f);
				}
				if (gRunningMuddy_ParticleSize[lHorseNo] != null) {
					gRunningMuddy_ParticleSize[lHorseNo].transform.localScale = new Vector3(0.4f + UnityEngine.Random.value * 1.1f, 0.4f + UnityEngine.Random.value * 1.1f, 0.4f + UnityEngine.Random.value * 1.1f);
				}
			} else {
				gRunning_ParticleIntervalCur[lHorseNo] = gRunning_ParticleIntervalCur[lHorseNo] + RunV.gTimeElapsed;
			}
		}
	}

	/// <summary>
	/// The race camera on the Sha Tin courses, once a frame from gRacStatus 6 on. CalViewerCamShot
	/// picks the shot and eases its offsets; the camera and the point it looks at are then taken
	/// from the course (CalActualHorPosition with lCalPosOnly, through slot 0 so no runner's lean
	/// changes) and turned into the scene's axes: x = track z, y = track y, z = -track x, all / 100.
	/// </summary>
	public virtual void getViewerCam()  {
		CalViewerCamShot();
		CalActualHorPosition(0, false, 0f, 0f, true, lCCTempHor + lCCCurAdj.x, lCCTempVer + lCCCurDistance);
		lCCNewPos = new Vector3(lCCNewLookAt.z / 100, lCCNewLookAt.y / 100 + lCCCurAdj.y, lCCNewLookAt.x / -100);
		CalActualHorPosition(0, false, 0f, 0f, true, lCCTempHor + lCCLookAtCurAdj.x, lCCTempVer + lCCLookAtCurAdj.z);
		lCCNewLookAt = new Vector3(lCCNewLookAt.z / 100, lCCNewLookAt.y / 100 + lCCLookAtCurAdj.y, lCCNewLookAt.x / -100);
		SetViewerCam();
	}

	/// <summary>
	/// The same camera on the Happy Valley course, whose track keeps the scene's axes (x and z / 100)
	/// and whose height already comes in scene units.
	/// </summary>
	public virtual void getHVViewerCam()  {
		CalViewerCamShot();
		CalHVActualHorPosition(0, false, 0f, 0f, true, lCCTempHor + lCCCurAdj.x, lCCTempVer + lCCCurDistance);
		lCCNewPos = new Vector3(lCCNewLookAt.x / 100, lCCNewLookAt.y + lCCCurAdj.y, lCCNewLookAt.z / 100);
		CalHVActualHorPosition(0, false, 0f, 0f, true, lCCTempHor + lCCLookAtCurAdj.x, lCCTempVer + lCCLookAtCurAdj.z);
		lCCNewLookAt = new Vector3(lCCNewLookAt.x / 100, lCCNewLookAt.y + lCCLookAtCurAdj.y, lCCNewLookAt.z / 100);
		SetViewerCam();
	}

	/// <summary>
	/// Picks the shot from the race and eases the camera towards it. The camera follows the horse
	/// focused in the runner boxes, else the horse in placing lCCHorSortNo (the leader). Offsets are
	/// on the course: Adj.x and LookAtAdj.x along it (1/100 m, + ahead), Distance and LookAtAdj.z
	/// across it (1/100 m, + towards the outside rail), Adj.y and LookAtAdj.y the height above the
	/// track (m). Shots: 1 the stalls, from the outside and ahead, until the horse has run 30 m; 2
	/// side-on from the outside, tracking; 3 head-on from the last 400 m; 4 side-on and close from
	/// the last 200 m; 5 once the leader is past the post, the camera stops where it is and turns to
	/// follow. A change of shot moves the offsets over lCCSecond ms, and a cut from no shot or from
	/// the stopped camera places them at once.
	/// </summary>
	public virtual void CalViewerCamShot()  {
		int lHorseNo;
		int lCount;
		int lField;
		lCCHorSortNo = 1;
		if (lRunViewerFocusHorse > 0) {
			lHorseNo = lRunViewerFocusHorse;
		} else {
			lHorseNo = RunV.gRacRunSortHor[lCCHorSortNo];
		}
		lCCTempHor = RunV.gRacRunActualHor[lHorseNo];
		lCCTempVer = (float)RunV.gRacRunVer[lHorseNo];
		if (lCCTempHor < 3000) {
			lCCStatus = 1;
			// The stalls are framed on the middle of the field.
			lCCTempHor = 0;
			lCCTempVer = 0;
			lField = 0;
			for (lCount = 1; lCount <= RunV.gNoofRacingHorse; lCount++) {
				if (RunV.gRacRunScratch[lCount] == 0) {
					lCCTempVer = lCCTempVer + (float)RunV.gRacRunVer[lCount];
					lField++;
				}
			}
			if (lField > 0) {
				lCCTempVer = lCCTempVer / lField;
			}
		} else if (RunV.gRacRunHor[RunV.gRacRunSortHor[1]] >= RunV.gRacDistance * 100) {
			lCCStatus = 5;
		} else if (lCCTempHor >= RunV.gRacLastDistance[2]) {
			lCCStatus = 4;
		} else if (lCCTempHor >= RunV.gRacLastDistance[4]) {
			lCCStatus = 3;
		} else {
			lCCStatus = 2;
		}
		if (lCCStatus != lCCOldStatus) {
			if (lCCStatus == 1) {
				lCCDistance = 3000;
				lCCAdj = new Vector3(1500, 4, 0);
				lCCLookAtAdj = new Vector3(0, 1.2f, 0);
				lCCViewFrustum = 30;
			} else if (lCCStatus == 2) {
				lCCDistance = 3500;
				lCCAdj = new Vector3(300, 6, 0);
				lCCLookAtAdj = new Vector3(-500, 1, 0);
				lCCViewFrustum = 25;
			} else if (lCCStatus == 3) {
				lCCDistance = 0;
				lCCAdj = new Vector3(4000, 3, 0);
				lCCLookAtAdj = new Vector3(-1000, 1, 0);
				lCCViewFrustum = 20;
			} else if (lCCStatus == 4) {
				lCCDistance = 2500;
				lCCAdj = new Vector3(0, 3, 0);
				lCCLookAtAdj = new Vector3(0, 1.2f, 0);
				lCCViewFrustum = 30;
			} else {
				lCCViewFrustum = 40;
			}
			lCCSecond = 1000;
			if (lCCOldStatus == 0 || lCCOldStatus == 5) {
				lCCCurDistance = lCCDistance;
				lCCCurAdj = lCCAdj;
				lCCLookAtCurAdj = lCCLookAtAdj;
				lCCCurViewFrustum = lCCViewFrustum;
			}
			lCCFlagDistance = Math.Abs(lCCDistance - lCCCurDistance) / lCCSecond;
			lCCFlagAdj = new Vector3(Math.Abs(lCCAdj.x - lCCCurAdj.x) / lCCSecond, Math.Abs(lCCAdj.y - lCCCurAdj.y) / lCCSecond, Math.Abs(lCCAdj.z - lCCCurAdj.z) / lCCSecond);
			lCCLookAtFlagAdj = new Vector3(Math.Abs(lCCLookAtAdj.x - lCCLookAtCurAdj.x) / lCCSecond, Math.Abs(lCCLookAtAdj.y - lCCLookAtCurAdj.y) / lCCSecond, Math.Abs(lCCLookAtAdj.z - lCCLookAtCurAdj.z) / lCCSecond);
			lCCFlagViewFrustum = Math.Abs(lCCViewFrustum - lCCCurViewFrustum) / lCCSecond;
			lCCOldStatus = lCCStatus;
		}
		lCCCamStop = lCCStatus == 5;
		lCCCurDistance = CalCCEase(lCCCurDistance, lCCDistance, lCCFlagDistance);
		lCCCurAdj = new Vector3(CalCCEase(lCCCurAdj.x, lCCAdj.x, lCCFlagAdj.x), CalCCEase(lCCCurAdj.y, lCCAdj.y, lCCFlagAdj.y), CalCCEase(lCCCurAdj.z, lCCAdj.z, lCCFlagAdj.z));
		lCCLookAtCurAdj = new Vector3(CalCCEase(lCCLookAtCurAdj.x, lCCLookAtAdj.x, lCCLookAtFlagAdj.x), CalCCEase(lCCLookAtCurAdj.y, lCCLookAtAdj.y, lCCLookAtFlagAdj.y), CalCCEase(lCCLookAtCurAdj.z, lCCLookAtAdj.z, lCCLookAtFlagAdj.z));
		lCCCurViewFrustum = CalCCEase(lCCCurViewFrustum, lCCViewFrustum, lCCFlagViewFrustum);
	}

	/// <summary>
	/// Moves lCur towards lTarget by lFlag per ms of this frame, without passing it.
	/// </summary>
	public virtual float CalCCEase(float lCur, float lTarget, float lFlag)  {
		if (lCur < lTarget) {
			lCur = lCur + lFlag * RunV.gTimeElapsed;
			if (lCur > lTarget) {
				lCur = lTarget;
			}
		} else if (lCur > lTarget) {
			lCur = lCur - lFlag * RunV.gTimeElapsed;
			if (lCur < lTarget) {
				lCur = lTarget;
			}
		}
		return lCur;
	}

	/// <summary>
	/// Puts Camera.main at lCCNewPos (kept at the last place while lCCCamStop) looking at
	/// lCCNewLookAt, and keeps RunV.gMainCamPos and gMainCamRot current. Pitch is positive when
	/// looking down, yaw is measured from +z towards +x, as eulerAngles are.
	/// </summary>
	public virtual void SetViewerCam()  {
		float lX;
		float lY;
		float lZ;
		if (!lCCCamStop) {
			lCCOldPos = lCCNewPos;
		}
		lCCOldLookAt = lCCNewLookAt;
		lX = lCCOldLookAt.x - lCCOldPos.x;
		lY = lCCOldLookAt.y - lCCOldPos.y;
		lZ = lCCOldLookAt.z - lCCOldPos.z;
		RunV.gMainCamPos = lCCOldPos;
		RunV.gMainCamRot.x = (float)(-Math.Atan2(lY, Math.Sqrt(lX * lX + lZ * lZ)) * 180 / Math.PI);
		RunV.gMainCamRot.y = (float)(Math.Atan2(lX, lZ) * 180 / Math.PI);
		RunV.gMainCamRot.z = 0;
		Camera.main.transform.position = RunV.gMainCamPos;
		Camera.main.transform.eulerAngles = RunV.gMainCamRot;
		Camera.main.fieldOfView = lCCCurViewFrustum;
	}

	public static void CaptureScreenShot(float lTimeElapsed) {
		
	}

	public static void ShareImage() {
		
	}

	public virtual void Main()  {
	}
}
