/*
 * Drives the horse and jockey Animators of each runner, sets their playback speed, places the main
 * camera behind a focus point and puts the start gate in place for the chosen track and distance.
 * ChangeAnimationAction runs a three-step status per horse in RunV.gRacRunActionStatus: 0 writes
 * new action numbers to the Animator parameters, 1 waits until the state named for the last action
 * is current, and 2 waits for a base state before returning to 0. Before gRacRunActionStarting is
 * set it cycles gate idles; after that, action numbers follow gRacRunImageNo, with a separate
 * final-stretch path once a horse passes gRacRunDistance[4]. All per-horse state sits in RunV
 * arrays indexed by horse number, and CheckAnimationisPlay is the shared test every state check
 * goes through.
 */
using UnityEngine;
using System;

public partial class MainF : MonoBehaviour
{

	/// <summary>
	/// Called per horse, it compares layer-0 Animator state names (the strings in
	/// RunV.gRunHorseAction and gRunJockeyAction, indexed by action number) with the requested
	/// numbers, so an action number and its name-table index must stay in step.
	/// </summary>
	public virtual void ChangeAnimationAction(int lHorseNo)
	{
		// Pre-start path: the horse is still in the gate, so only ready or idle actions are
		// chosen, and the method returns before any running logic.
		if (!RunV.gRacRunActionStarting[lHorseNo])
		{
			if (RunV.gRacRunActionStatus[lHorseNo] == 0)
			{
				// Cross-fades with duration 0 on layer 0 switch both models at once. Setting
				// gRacRunActionStarting makes every later call take the running path below, while
				// ActionStatus is left untouched.
				if (lGateDelateOK && RunV.gRacRunGateDelate[lHorseNo] < 30)
				{
					gRunHorseAnimator[lHorseNo].CrossFade("HorseReady", 0, 0);

					gRunJockeyAnimator[lHorseNo].CrossFade("JockeyReady", 0, 0);

					RunV.gRacRunHorseActionNo[lHorseNo] = 1;

					RunV.gRacRunJockeyActionNo[lHorseNo] = 1;

					RunV.gRacRunActionStarting[lHorseNo] = true;
				}
				else
				{
					// A random idle variation is only considered while both models sit in the base
					// idle states (horse 9, jockey 13).
					if (CheckAnimationisPlay(gRunHorseAnimator[lHorseNo], RunV.gRunHorseAction[9]) && CheckAnimationisPlay(gRunJockeyAnimator[lHorseNo], RunV.gRunJockeyAction[13]))
					{
						// StartingInterval accumulates gTimeElapsed in the else branch below; once
						// it passes this horse's random threshold, and while lGateDelateCount is
						// at most 2000, the timer resets and a new variation is drawn.
						if (lGateDelateCount <= 2000 && RunV.gRacRunStartingInterval[lHorseNo] > (RunV.gRacRunRandomInterval[lHorseNo]))
						{
							RunV.gRacRunStartingInterval[lHorseNo] = 0;

							// Random.value lies in [0, 1], so the value given to PubF.Int lies in
							// [0, 50] and the next threshold starts at 50.
							RunV.gRacRunRandomInterval[lHorseNo] = PubF.Int(UnityEngine.Random.value * 50) + 50;

							// Picks map to horse/jockey numbers as 1 to 10/14, 2 to 9/15, 3 to
							// 9/16 and 4 to 11/17.
							float lIdlePick = PubF.Int(UnityEngine.Random.value * 4) + 1;

							if (lIdlePick == 1)
							{
								RunV.gRacRunHorseActionNo[lHorseNo] = 10;

								RunV.gRacRunJockeyActionNo[lHorseNo] = 14;
							}
							else
							{
								if (lIdlePick == 2)
								{
									RunV.gRacRunHorseActionNo[lHorseNo] = 9;

									RunV.gRacRunJockeyActionNo[lHorseNo] = 15;
								}
								else
								{
									if (lIdlePick == 3)
									{
										RunV.gRacRunHorseActionNo[lHorseNo] = 9;

										RunV.gRacRunJockeyActionNo[lHorseNo] = 16;
									}
									else
									{
										if (lIdlePick == 4)
										{
											RunV.gRacRunHorseActionNo[lHorseNo] = 11;

											RunV.gRacRunJockeyActionNo[lHorseNo] = 17;
										}
									}
								}
							}
						}
						else
						{
							// Not yet time for a variation: keep requesting the base idle and add
							// this frame's elapsed time to the timer.
							RunV.gRacRunHorseActionNo[lHorseNo] = 9;

							RunV.gRacRunJockeyActionNo[lHorseNo] = 13;

							RunV.gRacRunStartingInterval[lHorseNo] = RunV.gRacRunStartingInterval[lHorseNo] + RunV.gTimeElapsed;
						}
					}
					else
					{
						// Either model is still in another state, for example a variation, so the
						// base idle is requested again.
						RunV.gRacRunHorseActionNo[lHorseNo] = 9;

						RunV.gRacRunJockeyActionNo[lHorseNo] = 13;
					}

					// The numbers are written and recorded as last actions, so status 1 knows
					// which state name to wait for.
					gRunHorseAnimator[lHorseNo].SetInteger("HorseAction", RunV.gRacRunHorseActionNo[lHorseNo]);

					gRunJockeyAnimator[lHorseNo].SetInteger("JockeyAction", RunV.gRacRunJockeyActionNo[lHorseNo]);

					RunV.gRacRunHorseLastActionNo[lHorseNo] = RunV.gRacRunHorseActionNo[lHorseNo];

					RunV.gRacRunJockeyLastActionNo[lHorseNo] = RunV.gRacRunJockeyActionNo[lHorseNo];

					RunV.gRacRunActionStatus[lHorseNo] = 1;
				}
			}
			else
			{
				// Only the horse Animator is checked here; the jockey state does not hold up the
				// move to status 2.
				if (RunV.gRacRunActionStatus[lHorseNo] == 1)
				{
					if (CheckAnimationisPlay(gRunHorseAnimator[lHorseNo], RunV.gRunHorseAction[RunV.gRacRunHorseLastActionNo[lHorseNo]]))
					{
						RunV.gRacRunActionStatus[lHorseNo] = 2;
					}
				}
				else
				{
					if (RunV.gRacRunActionStatus[lHorseNo] == 2)
					{
						// Returning to 0 only after the horse is back in idle 9 lets a variation
						// finish before another one is drawn.
						if (CheckAnimationisPlay(gRunHorseAnimator[lHorseNo], RunV.gRunHorseAction[9]))
						{
							RunV.gRacRunActionStatus[lHorseNo] = 0;
						}
					}
				}
			}

			return;
		}

		// A horse with no progress yet (0 or less) keeps its current actions.
		if (RunV.gRacRunHor[lHorseNo] <= 0)
		{
			return;
		}

		// Image numbers map to actions as 2 to 2, 3 to 8, 4 to 3, 5 to 4, 6 to 5, 7 to 6 and 8 to
		// 7. Images 9 to 12, or a horse already in the final stretch, keep the current numbers,
		// and any other image requests action 1.
		if (RunV.gRacRunImageNo[lHorseNo] == 2)
		{
			RunV.gRacRunHorseActionNo[lHorseNo] = 2;

			RunV.gRacRunJockeyActionNo[lHorseNo] = 2;
		}
		else
		{
			if (RunV.gRacRunImageNo[lHorseNo] == 3)
			{
				RunV.gRacRunHorseActionNo[lHorseNo] = 8;

				RunV.gRacRunJockeyActionNo[lHorseNo] = 8;
			}
			else
			{
				if (RunV.gRacRunImageNo[lHorseNo] == 4)
				{
					RunV.gRacRunHorseActionNo[lHorseNo] = 3;

					RunV.gRacRunJockeyActionNo[lHorseNo] = 3;
				}
				else
				{
					if (RunV.gRacRunImageNo[lHorseNo] == 5)
					{
						RunV.gRacRunHorseActionNo[lHorseNo] = 4;

						RunV.gRacRunJockeyActionNo[lHorseNo] = 4;
					}
					else
					{
						if (RunV.gRacRunImageNo[lHorseNo] == 6)
						{
							RunV.gRacRunHorseActionNo[lHorseNo] = 5;

							RunV.gRacRunJockeyActionNo[lHorseNo] = 5;
						}
						else
						{
							if (RunV.gRacRunImageNo[lHorseNo] == 7)
							{
								RunV.gRacRunHorseActionNo[lHorseNo] = 6;

								RunV.gRacRunJockeyActionNo[lHorseNo] = 6;
							}
							else
							{
								if (RunV.gRacRunImageNo[lHorseNo] == 8)
								{
									RunV.gRacRunHorseActionNo[lHorseNo] = 7;

									RunV.gRacRunJockeyActionNo[lHorseNo] = 7;
								}
								else
								{
									if (RunV.gRacRunImageNo[lHorseNo] == 9 || RunV.gRacRunImageNo[lHorseNo] == 10 || RunV.gRacRunImageNo[lHorseNo] == 11 || RunV.gRacRunImageNo[lHorseNo] == 12 || RunV.gRacRunActionLast400[lHorseNo])
									{
									}
									else
									{
										RunV.gRacRunHorseActionNo[lHorseNo] = 1;

										RunV.gRacRunJockeyActionNo[lHorseNo] = 1;
									}
								}
							}
						}
					}
				}
			}
		}

		// Final-stretch path: taken when the stretch flag is already set or the status is 0; with
		// the flag unset and status 1 or 2 the general cycle below runs instead.
		if (RunV.gRacRunHor[lHorseNo] > RunV.gRacRunDistance[4])
		{
			if (RunV.gRacRunActionLast400[lHorseNo] || RunV.gRacRunActionStatus[lHorseNo] == 0)
			{
				// First entry into the stretch: force action 8 and record it as last. If either
				// model is still in its action-1 state, an instant cross-fade to the action-8
				// states skips waiting for the Animator's own transition.
				if (RunV.gRacRunActionLast400[lHorseNo] == false)
				{
					RunV.gRacRunActionStatus[lHorseNo] = 0;

					RunV.gRacRunHorseActionNo[lHorseNo] = 8;

					RunV.gRacRunJockeyActionNo[lHorseNo] = 8;

					RunV.gRacRunHorseLastActionNo[lHorseNo] = 8;

					RunV.gRacRunJockeyLastActionNo[lHorseNo] = 8;

					RunV.gRacRunActionLast400[lHorseNo] = true;

					if (CheckAnimationisPlay(gRunHorseAnimator[lHorseNo], RunV.gRunHorseAction[1]) || CheckAnimationisPlay(gRunJockeyAnimator[lHorseNo], RunV.gRunJockeyAction[1]))
					{
						gRunHorseAnimator[lHorseNo].CrossFade(RunV.gRunHorseAction[8], 0, 0);

						gRunJockeyAnimator[lHorseNo].CrossFade(RunV.gRunJockeyAction[8], 0, 0);
					}
				}

				// Past gRacLastDistance[2] the horse stays on 8 while the jockey gets 11, or 128
				// when the jockey is already in the action-12 state. Past only gRacLastDistance[3]
				// the jockey gets 12 once both are in 8 states. Past neither, the numbers from the
				// image mapping above are what get written.
				if (RunV.gRacRunHor[lHorseNo] > RunV.gRacLastDistance[2])
				{
					if (CheckAnimationisPlay(gRunHorseAnimator[lHorseNo], RunV.gRunHorseAction[8]) && CheckAnimationisPlay(gRunJockeyAnimator[lHorseNo], RunV.gRunJockeyAction[8]))
					{
						RunV.gRacRunHorseActionNo[lHorseNo] = 8;

						RunV.gRacRunJockeyActionNo[lHorseNo] = 11;
					}
					else
					{
						if (CheckAnimationisPlay(gRunHorseAnimator[lHorseNo], RunV.gRunHorseAction[8]) && CheckAnimationisPlay(gRunJockeyAnimator[lHorseNo], RunV.gRunJockeyAction[12]))
						{
							RunV.gRacRunHorseActionNo[lHorseNo] = 8;

							RunV.gRacRunJockeyActionNo[lHorseNo] = 128;
						}
						else
						{
							RunV.gRacRunHorseActionNo[lHorseNo] = 8;

							RunV.gRacRunJockeyActionNo[lHorseNo] = 11;
						}
					}
				}
				else
				{
					if (RunV.gRacRunHor[lHorseNo] > RunV.gRacLastDistance[3])
					{
						if (CheckAnimationisPlay(gRunHorseAnimator[lHorseNo], RunV.gRunHorseAction[8]) && CheckAnimationisPlay(gRunJockeyAnimator[lHorseNo], RunV.gRunJockeyAction[8]))
						{
							RunV.gRacRunHorseActionNo[lHorseNo] = 8;

							RunV.gRacRunJockeyActionNo[lHorseNo] = 12;
						}
						else
						{
							RunV.gRacRunHorseActionNo[lHorseNo] = 8;

							RunV.gRacRunJockeyActionNo[lHorseNo] = 8;
						}
					}
				}

				// Parameters are written only when they differ from the Animator's current values,
				// and the return keeps the general cycle below from running this call.
				if (gRunHorseAnimator[lHorseNo].GetInteger("HorseAction") != RunV.gRacRunHorseActionNo[lHorseNo] || gRunJockeyAnimator[lHorseNo].GetInteger("JockeyAction") != RunV.gRacRunJockeyActionNo[lHorseNo])
				{
					gRunHorseAnimator[lHorseNo].SetInteger("HorseAction", RunV.gRacRunHorseActionNo[lHorseNo]);

					gRunJockeyAnimator[lHorseNo].SetInteger("JockeyAction", RunV.gRacRunJockeyActionNo[lHorseNo]);
				}

				return;
			}
		}

		// General cycle: status 0 writes the requested numbers and records them for the wait in
		// status 1.
		if (RunV.gRacRunActionStatus[lHorseNo] == 0)
		{
			gRunHorseAnimator[lHorseNo].SetInteger("HorseAction", RunV.gRacRunHorseActionNo[lHorseNo]);

			gRunJockeyAnimator[lHorseNo].SetInteger("JockeyAction", RunV.gRacRunJockeyActionNo[lHorseNo]);

			RunV.gRacRunHorseLastActionNo[lHorseNo] = RunV.gRacRunHorseActionNo[lHorseNo];

			RunV.gRacRunJockeyLastActionNo[lHorseNo] = RunV.gRacRunJockeyActionNo[lHorseNo];

			RunV.gRacRunActionStatus[lHorseNo] = 1;
		}
		else
		{
			if (RunV.gRacRunActionStatus[lHorseNo] == 1)
			{
				// Both models must show the states for their last numbers before the cycle moves
				// on.
				if (CheckAnimationisPlay(gRunHorseAnimator[lHorseNo], RunV.gRunHorseAction[RunV.gRacRunHorseLastActionNo[lHorseNo]]) && CheckAnimationisPlay(gRunJockeyAnimator[lHorseNo], RunV.gRunJockeyAction[RunV.gRacRunJockeyLastActionNo[lHorseNo]]))
				{
					RunV.gRacRunActionStatus[lHorseNo] = 2;
				}
			}
			else
			{
				if (RunV.gRacRunActionStatus[lHorseNo] == 2)
				{
					// If action 1 is requested while both models still show the action-8 states,
					// parameter value 81 goes to both Animators, last actions are recorded as 1
					// and the status drops back to 1, which then waits for the action-1 states.
					// Otherwise the cycle restarts once both are in action 1.
					if (RunV.gRacRunHorseActionNo[lHorseNo] == 1 && CheckAnimationisPlay(gRunHorseAnimator[lHorseNo], RunV.gRunHorseAction[8]) && CheckAnimationisPlay(gRunJockeyAnimator[lHorseNo], RunV.gRunJockeyAction[8]))
					{
						gRunHorseAnimator[lHorseNo].SetInteger("HorseAction", 81);
						gRunJockeyAnimator[lHorseNo].SetInteger("JockeyAction", 81);
						
						RunV.gRacRunHorseLastActionNo[lHorseNo] = 1;
						RunV.gRacRunJockeyLastActionNo[lHorseNo] = 1;
						RunV.gRacRunActionStatus[lHorseNo] = 1;
					}
					else
					{
						if (CheckAnimationisPlay(gRunHorseAnimator[lHorseNo], RunV.gRunHorseAction[1]) && CheckAnimationisPlay(gRunJockeyAnimator[lHorseNo], RunV.gRunJockeyAction[1]))
						{
							RunV.gRacRunActionStatus[lHorseNo] = 0;
						}
					}
				}
			}
		}

		// This point is reached past gRacRunDistance[4] only when the stretch flag is unset and
		// the status is not 0; resetting to 0 from action 8 or action 1 lets the next call enter
		// the final-stretch path.
		if (RunV.gRacRunHor[lHorseNo] > RunV.gRacRunDistance[4])
		{
			if (CheckAnimationisPlay(gRunHorseAnimator[lHorseNo], RunV.gRunHorseAction[8]) && CheckAnimationisPlay(gRunJockeyAnimator[lHorseNo], RunV.gRunJockeyAction[8]))
			{
				RunV.gRacRunActionStatus[lHorseNo] = 0;
			}
			else
			{
				if (CheckAnimationisPlay(gRunHorseAnimator[lHorseNo], RunV.gRunHorseAction[1]) && CheckAnimationisPlay(gRunJockeyAnimator[lHorseNo], RunV.gRunJockeyAction[1]))
				{
					RunV.gRacRunActionStatus[lHorseNo] = 0;
				}
			}
		}
	}

	public virtual void PlayWhip(object lHorseNo)
	{
	}

	/// <summary>
	/// Checks the legacy Animation component on gRunHorse, not the Animator, for action names 1
	/// through 11, and stops at the first match; it returns false when none is playing.
	/// </summary>
	public virtual bool CheckHorseAnimationIsPlay(int lHorseNo)
	{
		bool lPlaying;

		int lActionNo;

		lPlaying = false;

		for (lActionNo = 1; lActionNo <= 11; lActionNo++)
		{
			if (gRunHorse[lHorseNo].GetComponent<Animation>().IsPlaying(RunV.gRunHorseAction[lActionNo]))
			{
				lPlaying = true;

				break;
			}
		}

		return lPlaying;
	}

	/// <summary>
	/// The user-controlled horse gets a fixed speed (1.15 when gRacMode is 1 or more, else 1.2);
	/// other horses play at 1 while gRacStatus is 5 to 7, and otherwise their speed depends on the
	/// gap to the fastest horse.
	/// </summary>
	public virtual void ChangeAnimationSpeed(int lHorseNo)
	{
		float lSpeed = 0;

		if (lHorseNo == RunV.gRacUserControlHorse)
		{
			if (RunV.gRacMode >= 1)
			{
				lSpeed = 1.15f;
			}
			else
			{
				lSpeed = 1.2f;
			}
		}
		else
		{
			if (RunV.gRacStatus >= 5 && RunV.gRacStatus <= 7)
			{
				lSpeed = 1;
			}
			else
			{
				// With a current speed of 0 or below, lSpeed stays 0 and the Animators are frozen.
				if (RunV.gRacRunCurSpeed[lHorseNo] > 0)
				{
					if (RunV.gRacRunHor[lHorseNo] < RunV.gRacRunDistance[4])
					{
						// Before gRacRunDistance[4] the speed drops 0.2 per 30 of gap and is
						// clamped to [1.10, 1.25]. Example: fastest 60, this horse 45, gap 15, so
						// 1.25 - 0.5 * 0.2 = 1.15; a gap of 30 gives 1.05, which clamps to 1.10.
						lSpeed = 1.25f - ((RunV.gRacRunCurSpeed[RunV.gRacRunTheFastestHorseNo] - RunV.gRacRunCurSpeed[lHorseNo]) / 30f) * 0.2f;

						if (lSpeed > 1.25f)
						{
							lSpeed = 1.25f;
						}
						else
						{
							if (lSpeed < 1.10f)
							{
								lSpeed = 1.10f;
							}
						}
					}
					else
					{
						// After gRacRunDistance[4] the speed drops 0.3 per 80 of gap and is
						// clamped to [1.1, 1.3]. Example: gap 40 gives 1.3 - 0.5 * 0.3 = 1.15.
						lSpeed = 1.3f - ((RunV.gRacRunCurSpeed[RunV.gRacRunTheFastestHorseNo] - RunV.gRacRunCurSpeed[lHorseNo]) / 80f) * 0.3f;

						if (lSpeed > 1.3f)
						{
							lSpeed = 1.3f;
						}
						else
						{
							if (lSpeed < 1.1f)
							{
								lSpeed = 1.1f;
							}
						}
					}
				}
			}
		}

		// Each model's speed is set only while its action number is above 0, so the horse and
		// jockey can be skipped separately.
		if (RunV.gRacRunHorseActionNo[lHorseNo] > 0)
		{
			gRunHorseAnimator[lHorseNo].speed = lSpeed;
		}

		if (RunV.gRacRunJockeyActionNo[lHorseNo] > 0)
		{
			gRunJockeyAnimator[lHorseNo].speed = lSpeed;
		}
	}

	/// <summary>
	/// Reads layer 0 only; during a transition Unity reports the source state as current, so a
	/// newly requested state tests false until the transition ends.
	/// </summary>
	public static bool CheckAnimationisPlay(Animator lAnimator, string lCurAnimationStr)
	{
		return lAnimator.GetCurrentAnimatorStateInfo(0).IsName(lCurAnimationStr);
	}

	/// <summary>
	/// lRunCurCamMove eases toward lRunCamMove by 150 per 1000 units of gTimeElapsed and is clamped
	/// so it never overshoots. Example: elapsed 16 moves it by 2.4.
	/// </summary>
	public virtual void SetCamfocusVector(Vector3 lVec, float lAngle, float lDiffDistance, float lY)
	{
		Vector3 lCamPos;

		lCamPos = default(Vector3);

		if (lRunCurCamMove > lRunCamMove) 
		{
			lRunCurCamMove = lRunCurCamMove - (150 * RunV.gTimeElapsed * 0.001f);

			if (lRunCurCamMove < lRunCamMove) 
			{
				lRunCurCamMove = lRunCamMove;
			}
		} 
		else 
		{
			if (lRunCurCamMove < lRunCamMove) 
			{
				lRunCurCamMove = lRunCurCamMove + (150 * RunV.gTimeElapsed * 0.001f);

				if (lRunCurCamMove > lRunCamMove) 
				{
					lRunCurCamMove = lRunCamMove;
				}
			}
		}
		// Places the camera lDiffDistance behind lVec along lAngle - 180, converted to radians
		// with gPI. Example: lAngle 180 gives sin 0 = 0 and cos 0 = 1, so x = lVec.x and z =
		// lVec.z - lDiffDistance.
		lCamPos.x = lVec.x - (lDiffDistance * Mathf.Sin((lAngle - 180) / 180F * RunV.gPI));
		
		lCamPos.z = lVec.z - (lDiffDistance * Mathf.Cos((lAngle - 180) / 180F * RunV.gPI));
		
		// Track coordinates are divided by 100, with scene x taken from track z and scene z from
		// negated track x. Camera 1 sits higher (300 + lY) with pitch 10, the other at 220 + lY
		// with pitch 14, and both use yaw lAngle + lRunCurCamMove - 270.
		if (lControlHorseCamNo == 1)
		{
			RunV.gMainCamPos.x = lCamPos.z / 100;

			RunV.gMainCamPos.y = (300 + lY) / 100;

			RunV.gMainCamPos.z = (lCamPos.x * -1) / 100;

			RunV.gMainCamRot.x = 10;

			RunV.gMainCamRot.y = (lAngle + lRunCurCamMove) - 270;

			RunV.gMainCamRot.z = 0;
		}
		else 
		{
			RunV.gMainCamPos.x = lCamPos.z / 100;

			RunV.gMainCamPos.y = (220 + lY) / 100;

			RunV.gMainCamPos.z = (lCamPos.x * -1) / 100;

			RunV.gMainCamRot.x = 14;

			RunV.gMainCamRot.y = (lAngle + lRunCurCamMove) - 270;

			RunV.gMainCamRot.z = 0;
		}

		Camera.main.transform.position = RunV.gMainCamPos;

		Camera.main.transform.eulerAngles = RunV.gMainCamRot;

		// Field of view is set to 25 on every call, replacing any value set elsewhere.
		Camera.main.fieldOfView = 25;
	}

	/// <summary>
	/// Finds the gate by name, sets up its legacy animation, then picks a track-space position and
	/// a yaw turn from gRacLand and gRacDistance before converting to scene space. Each call adds
	/// to the gate's current yaw instead of setting it, so the result depends on its rotation
	/// before the call.
	/// </summary>
	public virtual void SetGatePos()
	{
		float lv;

		float lv2;

		gGateObject = GameObject.Find("PlayGround_HK_StartPointGate");

		// On device 3 with display level 2 or lower, the gate keeps the shaders it already has.
		// Other setups switch material slots 1 and 2 and the light to unlit shaders, which needs
		// at least three materials on the gate model.
		if (PubF.gDevice == 3 && PubF.gDisplayHML <= 2)
        {
		}
		else
		{
			GameObject.Find("StartPointGate_model").GetComponent<Renderer>().materials[1].shader = Shader.Find("Unlit/Texture");

			GameObject.Find("StartPointGate_model").GetComponent<Renderer>().materials[2].shader = Shader.Find("Unlit/Transparent");

			GameObject.Find("StartPointGateLight").GetComponent<Renderer>().material.shader = Shader.Find("Unlit/Transparent");
		}
		
		// The idle clip loops and OpenGate plays once; only idle is started here.
		gGateObject.GetComponent<Animation>()["idle"].wrapMode = WrapMode.Loop;

		gGateObject.GetComponent<Animation>()["OpenGate"].wrapMode = WrapMode.Once;

		gGateObject.GetComponent<Animation>().Play("idle");

		// Land		

		if (RunV.gRacLand == 1)
		{
			// Grass start points are shifted 140 along track z from the stored start coordinates:
			// 1000, 2000, 2200 and 2400 use -140 and a +90 turn, while 1200 to 1800 use +140 and
			// +270. A distance with no match leaves lGatePos and the yaw as they were.
			lv = RunV.gRacDistance;

			if (lv == 1000)
			{
				lGatePos = new Vector3(RunV.gRunGrass1000StartX, 0, RunV.gRunGrass1000StartZ - 140);

				lv2 = gGateObject.transform.eulerAngles.y + 90;

				Vector3 lv3 = gGateObject.transform.eulerAngles;

				lv3.y = lv2;

				gGateObject.transform.eulerAngles = lv3; 
			}
			else
			{
				if (lv == 1200)
				{
					lGatePos = new Vector3(RunV.gRunGrass1200StartX, 0, RunV.gRunGrass1200StartZ + 140);

					lv2 = gGateObject.transform.eulerAngles.y + 270;

					Vector3 lv3 = gGateObject.transform.eulerAngles;

					lv3.y = lv2;

					gGateObject.transform.eulerAngles = lv3;
				}
				else
				{
					if (lv == 1400)
					{
						lGatePos = new Vector3(RunV.gRunGrass1400StartX, 0, RunV.gRunGrass1400StartZ + 140);

						lv2 = gGateObject.transform.eulerAngles.y + 270;

						Vector3 lv3 = gGateObject.transform.eulerAngles;

						lv3.y = lv2;

						gGateObject.transform.eulerAngles = lv3;
					}
					else
					{
						if (lv == 1600)
						{
							lGatePos = new Vector3(RunV.gRunGrass1600StartX, 0, RunV.gRunGrass1600StartZ + 140);

							lv2 = gGateObject.transform.eulerAngles.y + 270;

							Vector3 lv3 = gGateObject.transform.eulerAngles;

							lv3.y = lv2;

							gGateObject.transform.eulerAngles = lv3;
						}
						else
						{
							if (lv == 1800)
							{
								lGatePos = new Vector3(RunV.gRunGrass1800StartX, 0, RunV.gRunGrass1800StartZ + 140);

								lv2 = gGateObject.transform.eulerAngles.y + 270;

								Vector3 lv3 = gGateObject.transform.eulerAngles;

								lv3.y = lv2;

								gGateObject.transform.eulerAngles = lv3;
							}
							else
							{
								if (lv == 2000)
								{
									lGatePos = new Vector3(RunV.gRunGrass2000StartX, 0, RunV.gRunGrass2000StartZ - 140);

									lv2 = gGateObject.transform.eulerAngles.y + 90;

									Vector3 lv3 = gGateObject.transform.eulerAngles;

									lv3.y = lv2;

									gGateObject.transform.eulerAngles = lv3;
								}
								else
								{
									if (lv == 2200)
									{
										lGatePos = new Vector3(RunV.gRunGrass2200StartX, 0, RunV.gRunGrass2200StartZ - 140);

										lv2 = gGateObject.transform.eulerAngles.y + 90;

										Vector3 lv3 = gGateObject.transform.eulerAngles;

										lv3.y = lv2;

										gGateObject.transform.eulerAngles = lv3;
									}
									else
									{
										if (lv == 2400)
										{
											lGatePos = new Vector3(RunV.gRunGrass2400StartX, 0, RunV.gRunGrass2400StartZ - 140);

											lv2 = gGateObject.transform.eulerAngles.y + 90;

											Vector3 lv3 = gGateObject.transform.eulerAngles;

											lv3.y = lv2;

											gGateObject.transform.eulerAngles = lv3;
										}
									}
								}
							}
						}
					}
				}
			}
		}
		else
		{
			// Land 2 uses literal track coordinates, including heights, and the straight-section
			// angles for the turn; a further +270 is added below.
			if (RunV.gRacLand == 2)
			{
				lv = RunV.gRacDistance;

				if (lv == 1000)
				{
					lGatePos = new Vector3(-12544.57F, 258.5528F, -23781.59F);

					lv2 = gGateObject.transform.eulerAngles.y + RunV.gRunHVStraightD_Angle;

					Vector3 lv3 = gGateObject.transform.eulerAngles;

					lv3.y = lv2;

					gGateObject.transform.eulerAngles = lv3;
				}
				else
				{
					if (lv == 1200)
					{
						lGatePos = new Vector3(8435.887F, 263.3779F, -32698.12F);

						lv2 = gGateObject.transform.eulerAngles.y + RunV.gRunHVStraightC_Angle;

						Vector3 lv3 = gGateObject.transform.eulerAngles;

						lv3.y = lv2;

						gGateObject.transform.eulerAngles = lv3;
					}
					else
					{
						if (lv == 1650)
						{
							lGatePos = new Vector3(10769.96F, 0, 12556.08F);

							lv2 = gGateObject.transform.eulerAngles.y + RunV.gRunHVStraightB_Angle;

							Vector3 lv3 = gGateObject.transform.eulerAngles;

							lv3.y = lv2;

							gGateObject.transform.eulerAngles = lv3;
						}
						else
						{
							if (lv == 1800)
							{
								lGatePos = new Vector3(5863.536F, 0, 26506.78F);

								lv2 = gGateObject.transform.eulerAngles.y + RunV.gRunHVStraightB_Angle;

								Vector3 lv3 = gGateObject.transform.eulerAngles;

								lv3.y = lv2;

								gGateObject.transform.eulerAngles = lv3;
							}
							else
							{
								if (lv == 2200)
								{
									lGatePos = new Vector3(-12482.69F, 2.32383F, 1071.739F);

									lv2 = gGateObject.transform.eulerAngles.y + RunV.gRunHVStraightD_Angle;

									Vector3 lv3 = gGateObject.transform.eulerAngles;

									lv3.y = lv2;

									gGateObject.transform.eulerAngles = lv3;
								}
								else
								{
									if (lv == 2400)
									{
										lGatePos = new Vector3(-12545.54F, 257.33F, -18714.77F);

										lv2 = gGateObject.transform.eulerAngles.y + RunV.gRunHVStraightD_Angle;

										Vector3 lv3 = gGateObject.transform.eulerAngles;

										lv3.y = lv2;

										gGateObject.transform.eulerAngles = lv3;
									}
								}
							}
						}
					}
				}
			}
			else
			{
				// Dirt: 1200 uses +140 and +270, while 1650, 1800 and 2000 use -140 and +90.
				if (RunV.gRacLand == 3)
				{
					lv = RunV.gRacDistance;

					if (lv == 1200)
					{
						lGatePos = new Vector3(RunV.gRunDirt1200StartX, 0, RunV.gRunDirt1200StartZ + 140);

						lv2 = gGateObject.transform.eulerAngles.y + 270;

						Vector3 lv3 = gGateObject.transform.eulerAngles;

						lv3.y = lv2;

						gGateObject.transform.eulerAngles = lv3;
					}
					else
					{
						if (lv == 1650)
						{
							lGatePos = new Vector3(RunV.gRunDirt1650StartX, 0, RunV.gRunDirt1650StartZ - 140);

							lv2 = gGateObject.transform.eulerAngles.y + 90;

							Vector3 lv3 = gGateObject.transform.eulerAngles;

							lv3.y = lv2;

							gGateObject.transform.eulerAngles = lv3;
						}
						else
						{
							if (lv == 1800)
							{
								lGatePos = new Vector3(RunV.gRunDirt1800StartX, 0, RunV.gRunDirt1800StartZ - 140);

								lv2 = gGateObject.transform.eulerAngles.y + 90;

								Vector3 lv3 = gGateObject.transform.eulerAngles;

								lv3.y = lv2;

								gGateObject.transform.eulerAngles = lv3;
							}
							else
							{
								if (lv == 2000)
								{
									lGatePos = new Vector3(RunV.gRunDirt2000StartX, 0, RunV.gRunDirt2000StartZ - 140);

									lv2 = gGateObject.transform.eulerAngles.y + 90;

									Vector3 lv3 = gGateObject.transform.eulerAngles;

									lv3.y = lv2;

									gGateObject.transform.eulerAngles = lv3;
								}
							} 
						}
					}
				}
			}
		}

		// Land 2 divides each axis by 100 directly, so (10769.96, 0, 12556.08) becomes (107.6996,
		// 0, 125.5608).
		if (RunV.gRacLand == 2)
		{
			Vector3 lv6 = gGateObject.transform.position;

			lv6.x = lGatePos.x / 100;

			lv6.y = lGatePos.y / 100;

			lv6.z = lGatePos.z / 100;

			gGateObject.transform.position = lv6;
			
			lv2 = gGateObject.transform.eulerAngles.y + 270;

			Vector3 lv4 = gGateObject.transform.eulerAngles;

			lv4.y = lv2;

			gGateObject.transform.eulerAngles = lv4;
		}
		else 
		{
			// Other lands swap axes like the camera does: track (1000, 0, 500) becomes scene (5,
			// 0, -10). A -90 yaw then follows.
			Vector3 lv7 = gGateObject.transform.position;

			lv7.x = lGatePos.z / 100;

			lv7.y = lGatePos.y / 100;

			lv7.z = (lGatePos.x/100)*-1;

			gGateObject.transform.position = lv7;

			lv2 = gGateObject.transform.eulerAngles.y - 90;

			Vector3 lv5 = gGateObject.transform.eulerAngles;

			lv5.y = lv2;

			gGateObject.transform.eulerAngles = lv5;
		}
	}
}
