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
					ObjFootPrint[lFootPrintNo].transform.localScale = new Vector3(0.3f + UnityEngine.Random.value * 0.4f, (float)1, 0.3f + UnityEngine.Random.value * 0.4f);
				} else {
					ObjFootPrint[lFootPrintNo].transform.localScale = new Vector3(0.5f + UnityEngine.Random.value * 0.7f, (float)1, 0.5f + UnityEngine.Random.value * 0.7f);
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
				gRunningGrass_Particle[a].transform.position = new Vector3((float)0, (float)-1000, (float)0);
			}
			if (gRunningMuddy_Particle[a] != null) {
				// The muddy size object is looked up under the same name as the grass one.
				gRunningMuddy_ParticleSize[a] = GameObject.Find("Grass_PS1" + a);
				gRunningMuddy_Particle[a].transform.position = new Vector3((float)0, (float)-1000, (float)0);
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
			gRunning_ParticleInterval[a] = (float)0;
			gRunning_ParticleIntervalCur[a] = (float)0;
		}
	}

	public virtual void Draw_RunningParticle(int lHorseNo)  {
		// A horse not yet running has both effects pushed down to Y -1000 while keeping X and Z.
		if (RunV.gRacRunHor[lHorseNo] <= 0) {
			if (gRunningGrass_Particle[lHorseNo] != null) {
				int a = -1000;
				Vector3 pos = gRunningGrass_Particle[lHorseNo].transform.position;
				pos.y = a;
				gRunningGrass_Particle[lHorseNo].transform.position = pos;
			}
			if (gRunningMuddy_Particle[lHorseNo] != null) {
				int b = -1000;
				Vector3 pos2 = gRunningMuddy_Particle[lHorseNo].transform.position;
				pos2.y = b;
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
				gRunning_ParticleIntervalCur[lHorseNo] = (float)0;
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

	public static void CaptureScreenShot(float lTimeElapsed) {
		
	}

	public static void ShareImage() {
		
	}

	public virtual void Main()  {
	}
}
