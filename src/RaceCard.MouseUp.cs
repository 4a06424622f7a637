/*
 * Handles one GUI pass of pointer input for the race card. It reads the pointer position from
 * Event.current, works out whether the primary button was released this frame, and then walks the
 * buttons of the screen that gRaceCardScreen selects. Buttons are tested in a fixed order: a
 * release acts, and a hover draws a highlight texture and tag. The first match sets isPress, which
 * skips every later test. Actions change shared state here and in StartupF, RunV and PubF, usually
 * by switching gRaceCardScreen, calling a helper and playing the select sound. If nothing matched,
 * the hover interval counters are reset.
 */
using UnityEngine;
using System;

public partial class RaceCard : MonoBehaviour {
	
	/// <summary>
	/// Reads Event.current, which Unity sets only while GUI events are being handled, and its hover
	/// branches call GUI.DrawTexture, so this method has to be called from GUI event code.
	/// </summary>
	public virtual void MouseUp (){
		// Shared loop index for every button list below. Each loop restarts it at 1, so index 0 of
		// the button arrays is never tested.
		int iCount = 0;
		// The position is taken in GUI coordinates, the same space in which the button Rects are
		// hit-tested.
		UnityEngine.Event e  = UnityEngine . Event.current ;
		lPressPos.x = e.mousePosition.x  ;
		lPressPos.y = e.mousePosition.y  ;
		// lButtonUp is true only on the frame Input.GetMouseButtonUp(0) reports a release of the
		// primary button. Every action branch requires it, while hover branches do not.
		lButtonUp = false  ;
		
		if (Input.GetMouseButtonUp ((0))==true ) {
			lButtonUp = true  ;
		}
		else {
		
			// On device modes 1 and 2, when the primary button is not held, the position is moved
			// to (-100,-100) so no button Rect contains it and no hover highlight is drawn.
			if ((PubF.gDevice==1 || PubF.gDevice==2) && Input.GetMouseButton ((0))==false ) {
				lPressPos.x = (-100)  ;
				lPressPos.y = (-100)  ;
			}
			// On any frame without a release, the shared PubF.gButUpLastStr is reset to empty.
			PubF.gButUpLastStr = string.Empty;
		}
		
		// isPress is the handled flag for this call. Each block below runs only while it is false,
		// so block order decides which of two overlapping buttons wins.
		isPress = false  ;
		// While the error message is shown, only its quit button is tested. The whole screen chain
		// below is skipped until gDisplayErrMsg is cleared.
		if (gDisplayErrMsg==true ) {
			if (isPress==false && lButtonUp==true  && (PubF.isButtonUp ( ButMessageQuit, lPressPos.x, lPressPos.y, "ButMessageQuit", RunV.gTimeElapsed ))) {
				// Toolbar, menu and dialog actions store 1000 in lPressHold, while grid cells and
				// tip-source buttons store 500.
				lPressHold = 1000  ;
				gDisplayErrMsg = false  ;
				// Actions play AudBETSelect through SoundF. Hover branches never play a sound.
				SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
				isPress = true  ;
			}
		}
		else if (gRaceCardScreen==1 ) {
			// Race 0 with gShowHowToPlay at 1 is the tutorial, and only its Next and Close buttons
			// are tested here. The toolbar blocks below require gShowHowToPlay at 0 unless they
			// name a tutorial step.
			if (isPress==false  && RunV.gRacNo==0  && StartupF.gShowHowToPlay==1 ) {
				// Next is tested only on tutorial steps 2, 6, 7, 8 and 9.
				if (StartupF.gHowToPlayStep==2  || StartupF.gHowToPlayStep==6  || StartupF.gHowToPlayStep==7  || StartupF.gHowToPlayStep==8  || StartupF.gHowToPlayStep==9 ) {
					if (lButtonUp==true  && (PubF.isButtonUp ( ButHowToPlayNext, lPressPos.x, lPressPos.y, "ButHowToPlayNext", RunV.gTimeElapsed ))) {
						// Each press moves to the following step. Steps 6, 7 and 8 also write into
						// runner 1 of race 0 (RunV.gRacNo is 0 here): ability 70, then condition
						// 43, then running method 4.
						if (StartupF.gHowToPlayStep==2 ) {
							StartupF.gHowToPlayStep = 3  ;
						}
						else if (StartupF.gHowToPlayStep==6 ) {
							StartupF.gHowToPlayStep = 7  ;
							StartupF.gSRunAbility [RunV.gRacNo, 1]  = 70 ;
						}
						else if (StartupF.gHowToPlayStep==7 ) {
							StartupF.gHowToPlayStep = 8  ;
							StartupF.gSRunCondition [RunV.gRacNo, 1]  = 43 ;
						}
						else if (StartupF.gHowToPlayStep==8 ) {
							StartupF.gHowToPlayStep = 9  ;
							StartupF.gSRunRunningMethod [RunV.gRacNo, 1]  = 4 ;
						}
						else if (StartupF.gHowToPlayStep==9 ) {
							StartupF.gHowToPlayStep = 10  ;
						}
						SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
						isPress = true  ;
					}
				}
				// Close ends the tutorial from any step. Its texture is cleared before
				// gShowHowToPlay drops to 0, and from the next call on the normal toolbar blocks
				// become testable.
				if (isPress==false && lButtonUp==true  && (PubF.isButtonUp ( ButHowToPlayClose, lPressPos.x, lPressPos.y, "ButHowToPlayClose", RunV.gTimeElapsed ))) {
					StartupF.ClearHowToPlayTexture (  ) ;
					StartupF.gShowHowToPlay = 0  ;
					SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
					isPress = true  ;
				}
			}
			// Race selection needs a real race (not 0). A release switches to screen 2; a hover
			// lights the race icon, which uses a separate texture when RunV.gRacLand is 3.
			if (isPress==false  && RunV.gRacNo!=0  && StartupF.gShowHowToPlay==0 ) {
				if (lButtonUp==true  && (PubF.isButtonUp ( ButSelectRace, lPressPos.x, lPressPos.y, "SelectRace", RunV.gTimeElapsed ))) {
					gRaceCardScreen = 2  ;
					SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
					isPress = true  ;
				}
				else if ((PubF.isMouseOver ( ButSelectRace, lPressPos.x, lPressPos.y ))) {
					if (RunV.gRacLand==3 ) {
						GUI.DrawTexture (PubF.ARect ((749),(3),Texrace_light_Dirt .width, Texrace_light_Dirt.height), Texrace_light_Dirt, ScaleMode .StretchToFill, (true), (0));
					}
					else {
						GUI.DrawTexture (PubF.ARect ((749),(3),Texrace_light .width, Texrace_light.height), Texrace_light, ScaleMode .StretchToFill, (true), (0));
					}
					StartupF.DrawTagMouseOver ((int)(ButSelectRace .xMin), (int)(ButSelectRace .yMin), ("Race"), ("場次"));
					isPress = true  ;
				}
			}
			// Help is available on every race, race 0 included. lHelpNo is zeroed so screen 4
			// opens at its menu rather than on a page.
			if (isPress==false  && StartupF.gShowHowToPlay==0 ) {
				if (lButtonUp==true  && (PubF.isButtonUp ( ButHelp, lPressPos.x, lPressPos.y, "Help", RunV.gTimeElapsed ))) {
					gRaceCardScreen = 4  ;
					lHelpNo = 0  ;
					SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
					isPress = true  ;
				}
				else if ((PubF.isMouseOver ( ButHelp, lPressPos.x, lPressPos.y ))) {
					GUI.DrawTexture (PubF.ARect ((661),(3),Texhelp_light .width, Texhelp_light.height), Texhelp_light, ScaleMode .StretchToFill, (true), (0));
					StartupF.DrawTagMouseOver ((int)(ButHelp .xMin), (int)(ButHelp .yMin), ("Help"), ("說明"));
					isPress = true  ;
				}
			}
			// Default Tips needs a real race and lHaveDefaultTip. With lUndoIndex above zero, the
			// save prompt (screen 5) comes first with action code 5 in lAfterConfirmSaveAction;
			// otherwise screen 6, the tip source chooser, opens directly.
			if (isPress==false  && RunV.gRacNo!=0  && StartupF.gShowHowToPlay==0  && lHaveDefaultTip==true ) {
				if (lButtonUp==true  && (PubF.isButtonUp ( ButDefaultTips, lPressPos.x, lPressPos.y, "DefaultTips", RunV.gTimeElapsed ))) {
					if (lUndoIndex>0  && RunV.gRacNo!=0 ) {
						lAfterConfirmSaveAction = 5  ;
						gRaceCardScreen = 5  ;
					}
					else {
						gRaceCardScreen = 6  ;
					}
					SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
					isPress = true  ;
				}
				else if ((PubF.isMouseOver ( ButDefaultTips, lPressPos.x, lPressPos.y ))) {
					if (gSelectTip==1 ) {
						GUI.DrawTexture (PubF.ARect ((571),(3),Textips_light .width, Textips_light.height), Textips_light, ScaleMode .StretchToFill, (true), (0));
						StartupF.DrawTagMouseOver ((int)(ButDefaultTips .xMin), (int)(ButDefaultTips .yMin), ("Today Tips"), ("是日提供"));
					}
					else if (gSelectTip==2 ) {
						GUI.DrawTexture (PubF.ARect ((571),(3),Textips_light .width, Textips_light.height), Textips_light, ScaleMode .StretchToFill, (true), (0));
						StartupF.DrawTagMouseOver ((int)(ButDefaultTips .xMin), (int)(ButDefaultTips .yMin), ("Today Tips"), ("是日提供"));
					}
					isPress = true  ;
				}
			}
			// Save is tested only when lSaveButton is set. It opens screen 5 with action code 0.
			if (isPress==false  && RunV.gRacNo!=0  && lSaveButton==true  && StartupF.gShowHowToPlay==0  && lHaveDefaultTip==true ) {
				if (lButtonUp==true  && (PubF.isButtonUp ( ButSave, lPressPos.x, lPressPos.y, "ButSave", RunV.gTimeElapsed ))) {
					lAfterConfirmSaveAction = 0  ;
					gRaceCardScreen = 5  ;
					SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
					isPress = true  ;
				}
				else if ((PubF.isMouseOver ( ButSave, lPressPos.x, lPressPos.y ))) {
					GUI.DrawTexture (PubF.ARect ((837),(3),Texsave_light .width, Texsave_light.height), Texsave_light, ScaleMode .StretchToFill, (true), (0));
					StartupF.DrawTagMouseOver ((int)(ButSave .xMin), (int)(ButSave .yMin), ("Save"), ("儲存"));
					isPress = true  ;
				}
			}
			// lSelectAllButtonStatus picks the label: 1 shows Select All with a highlight texture,
			// 2 shows Clear All with only the tag, and 0 leaves the button untested.
			if (isPress==false  && lSelectAllButtonStatus>0  && StartupF.gShowHowToPlay==0  && lHaveDefaultTip==true ) {
				if (lButtonUp==true  && (PubF.isButtonUp ( ButSelectAll, lPressPos.x, lPressPos.y, "SelectAll", RunV.gTimeElapsed ))) {
					SelectAll (  ) ;
					SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
					isPress = true  ;
				}
				else if ((PubF.isMouseOver ( ButSelectAll, lPressPos.x, lPressPos.y ))) {
					if (lSelectAllButtonStatus==1 ) {
						GUI.DrawTexture (PubF.ARect ((927),(3),Texselect_all_light .width, Texselect_all_light.height), Texselect_all_light, ScaleMode .StretchToFill, (true), (0));
						StartupF.DrawTagMouseOver ((int)(ButSelectAll .xMin), (int)(ButSelectAll .yMin), ("Select All"), ("全選"));
					}
					else if (lSelectAllButtonStatus==2 ) {
						StartupF.DrawTagMouseOver ((int)(ButSelectAll .xMin), (int)(ButSelectAll .yMin), ("Clear All"), ("清除選擇"));
					}
					isPress = true  ;
				}
			}
			// Undo is tested only while lUndoIndex is above zero.
			if (isPress==false  && lUndoIndex>0  && StartupF.gShowHowToPlay==0  && lHaveDefaultTip==true ) {
				if (lButtonUp==true  && (PubF.isButtonUp ( ButUndo, lPressPos.x, lPressPos.y, "Undo", RunV.gTimeElapsed ))) {
					UndoProcess (  ) ;
					SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
					isPress = true  ;
				}
				else if ((PubF.isMouseOver ( ButUndo, lPressPos.x, lPressPos.y ))) {
					GUI.DrawTexture (PubF.ARect ((1015),(3),Texundo_light .width, Texundo_light.height), Texundo_light, ScaleMode .StretchToFill, (true), (0));
					StartupF.DrawTagMouseOver ((int)(ButUndo .xMin), (int)(ButUndo .yMin), ("Undo"), ("還原"));
					isPress = true  ;
				}
			}
			// Besides normal mode, the Run block is entered on tutorial steps 3 and 10, which lets
			// race 0 be started from inside the tutorial.
			if (isPress==false  && StartupF.gShowHowToPlay==0  || (StartupF.gShowHowToPlay==1  && (StartupF.gHowToPlayStep==3  || StartupF.gHowToPlayStep==10 )) ) {
				if (lHaveDefaultTip==true ) {
					if (lButtonUp==true  && (PubF.isButtonUp ( ButRun, lPressPos.x, lPressPos.y, "Run", RunV.gTimeElapsed ))) {
						// The checks run in order. An invalid draw shows message 1. Otherwise,
						// pending undo entries on a real race route through the save prompt with
						// action 2. Otherwise the race starts only if CheckRaceInfoValid passes,
						// and StartRun is called before the switch to screen 3. If that last check
						// fails, the click only plays the sound here.
						if (CheckDrawValid (  ) == false ) {
							gDisplayErrMsg = true  ;
							lMsgNo = 1  ;
						}
						else if (lUndoIndex>0  && RunV.gRacNo!=0 ) {
							lAfterConfirmSaveAction = 2  ;
							gRaceCardScreen = 5  ;
						}
						else if (CheckRaceInfoValid (  ) == true ) {
							MainF.StartRun (  ) ;
							gRaceCardScreen = 3  ;
						}
						SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
						isPress = true  ;
					}
					else if ((PubF.isMouseOver ( ButRun, lPressPos.x, lPressPos.y ))) {
						GUI.DrawTexture (PubF.ARect ((1105),(3),Texplay_light .width, Texplay_light.height), Texplay_light, ScaleMode .StretchToFill, (true), (0));
						StartupF.DrawTagMouseOver ((int)(ButRun .xMin), (int)(ButRun .yMin), ("Run"), ("開跑"));
						isPress = true  ;
					}
				}
			}
			// Back is tested in normal mode or on tutorial step 12.
			if (isPress==false  && StartupF.gShowHowToPlay==0  || (StartupF.gShowHowToPlay==1  && StartupF.gHowToPlayStep==12 )) {
				if (lButtonUp==true  && (PubF.isButtonUp ( ButBack, lPressPos.x, lPressPos.y, "Back", RunV.gTimeElapsed ))) {
					// With undo entries on a real race, Back goes through the save prompt with
					// action 1. Otherwise it goes straight to screen 7, first closing the tutorial
					// if it is on step 12.
					if (lUndoIndex>0  && RunV.gRacNo!=0 ) {
						lAfterConfirmSaveAction = 1  ;
						gRaceCardScreen = 5  ;
					}
					else {
						if (StartupF.gShowHowToPlay==1  && StartupF.gHowToPlayStep==12 ) {
							StartupF.ClearHowToPlayTexture (  ) ;
							StartupF.gShowHowToPlay = 0  ;
						}
						gRaceCardScreen = 7  ;
					}
					// Whichever route Back took, a pending gHaveSaveTips flag on a real race is
					// cleared and the preferences are saved immediately.
					if (gHaveSaveTips==true  && RunV.gRacNo!=0 ) {
						gHaveSaveTips = false  ;
						StartupF.PrefsSave (  ) ;
					}
					SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
					isPress = true  ;
				}
				else if ((PubF.isMouseOver ( ButBack, lPressPos.x, lPressPos.y ))) {
					GUI.DrawTexture (PubF.ARect ((1195),(3),TexRaceCard_back_light .width, TexRaceCard_back_light.height), TexRaceCard_back_light, ScaleMode .StretchToFill, (true), (0));
					StartupF.DrawTagMouseOver ((int)(ButBack .xMin), (int)(ButBack .yMin), ("Back"), ("返回"));
					isPress = true  ;
				}
			}
			
			
			
			
			// Each pop-up menu is tested only while its own open flag is set. A release applies
			// the entry, clears the flag and calls ClearAllSelectGrid with the menu's code. The
			// codes are 1 draw, 2 weight, 3 jockey, 4 ability, 5 min distance, 6 max distance, 7
			// condition and 8 running method, and they match DrawPopMenuMouseOver and the grid
			// columns.
			if (isPress==false  && lSelDrawPopMenu==true  && StartupF.gShowHowToPlay==0  && lHaveDefaultTip==true ) {
				
				iCount = 1  ;
				// Draw entries are tested only for rows holding a runner (gSRunStrNo above zero).
				for (; iCount<ButPopDraw.Length; iCount++) {
					if (StartupF.gSRunStrNo [RunV.gRacNo, iCount]>0 ) {
						if (lButtonUp==true  && (PubF.isButtonUp ( ButPopDraw[iCount], lPressPos.x, lPressPos.y, ("SelectRace_PopDraw") + iCount, RunV.gTimeElapsed ))) {
							// SwapDrawNo receives the chosen row number. The same number also
							// builds the name passed to isButtonUp, for example
							// SelectRace_PopDraw3 for row 3.
							SwapDrawNo (iCount);
							lSelDrawPopMenu = false  ;
							ClearAllSelectGrid ((1),(0));
							SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
							lPressHold = 1000  ;
							isPress = true  ;
							break;
						}
						else if ((PubF.isMouseOver ( ButPopDraw[iCount], lPressPos.x, lPressPos.y ))) {
							DrawPopMenuMouseOver ((1), iCount);
							isPress = true  ;
							break;
						}
					}
				}
			}
			if (isPress==false  && lSelWeightPopMenu==true  && StartupF.gShowHowToPlay==0  && lHaveDefaultTip==true ) {
				
				iCount = 1  ;
				// Weight rows above 21 still consume a click or hover, but they change nothing and
				// leave the menu open.
				for (; iCount<ButPopWeight.Length; iCount++) {
					if (lButtonUp==true  && (PubF.isButtonUp ( ButPopWeight[iCount], lPressPos.x, lPressPos.y, ("SelectRace_PopWeight") + iCount, RunV.gTimeElapsed ))) {
						if (iCount<=21 ) {
							ChangeWeight (iCount);
							lSelWeightPopMenu = false  ;
							ClearAllSelectGrid ((2),(0));
							SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
							lPressHold = 1000  ;
						}
						isPress = true  ;
						break;
					}
					else if ((PubF.isMouseOver ( ButPopWeight[iCount], lPressPos.x, lPressPos.y ))) {
						if (iCount<=21 ) {
							DrawPopMenuMouseOver ((2), iCount);
						}
						isPress = true  ;
						break;
					}
				}
			}
			if (isPress==false  && lSelJockeyPopMenu==true  && StartupF.gShowHowToPlay==0  && lHaveDefaultTip==true ) {
				
				iCount = 1  ;
				for (; iCount<ButPopJockey.Length; iCount++) {
					if (lButtonUp==true  && (PubF.isButtonUp ( ButPopJockey[iCount], lPressPos.x, lPressPos.y, ("SelectRace_PopJockey") + iCount, RunV.gTimeElapsed ))) {
						// Only rows up to StartupF.gNoofSelectJockey hold a jockey. Higher rows
						// swallow input without acting.
						if (iCount<=StartupF.gNoofSelectJockey ) {
							ChangeJockey (iCount);
							lSelJockeyPopMenu = false  ;
							ClearAllSelectGrid ((3),(0));
							SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
							lPressHold = 1000  ;
						}
						isPress = true  ;
						break;
					}
					else if ((PubF.isMouseOver ( ButPopJockey[iCount], lPressPos.x, lPressPos.y ))) {
						if (iCount<=StartupF.gNoofSelectJockey ) {
							DrawPopMenuMouseOver ((3), iCount);
						}
						isPress = true  ;
						break;
					}
				}
			}
			if (isPress==false  && lSelAbilityPopMenu==true  && StartupF.gShowHowToPlay==0  && lHaveDefaultTip==true ) {
				
				iCount = 1  ;
				// Ability rows have no upper bound here. The page they show is set by
				// lSelectAbilityStart and the arrow buttons below.
				for (; iCount<ButPopAbility.Length; iCount++) {
					if (lButtonUp==true  && (PubF.isButtonUp ( ButPopAbility[iCount], lPressPos.x, lPressPos.y, ("SelectRace_PopAbility") + iCount, RunV.gTimeElapsed ))) {
						
						ChangeAbility (iCount);
						lSelAbilityPopMenu = false  ;
						ClearAllSelectGrid ((4),(0));
						SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
						lPressHold = 1000  ;
						isPress = true  ;
						break;
					}
					else if ((PubF.isMouseOver ( ButPopAbility[iCount], lPressPos.x, lPressPos.y ))) {
						DrawPopMenuMouseOver ((4), iCount);
						isPress = true  ;
						break;
					}
				}
			}
			if (isPress==false  && lSelAbilityPopMenu==true  && StartupF.gShowHowToPlay==0  && lHaveDefaultTip==true ) {
				if (lButtonUp==true  && (PubF.isButtonUp ( ButPopAbilityUp, lPressPos.x, lPressPos.y, ("SelectRace_PopAbilityUp"), RunV.gTimeElapsed ))) {
					// Up moves the list start back by 10 and refreshes it with ChangeAbilityList,
					// but only from 11 or more. From 11 it goes to 1 and then stops.
					if (lSelectAbilityStart>=11 ) {
						lSelectAbilityStart = lSelectAbilityStart-10  ;
						ChangeAbilityList (  ) ;
						SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
					}
					// The hold value and isPress are set even when the page cannot move, so a
					// click at either limit is still consumed.
					lPressHold = 1000  ;
					isPress = true  ;
				}
				else if ((PubF.isMouseOver ( ButPopAbilityUp, lPressPos.x, lPressPos.y ))) {
					if (lSelectAbilityStart>=11 ) {
						DrawPopMenuMouseOver ((41), iCount);
					}
					isPress = true  ;
				}
			}
			if (isPress==false  && lSelAbilityPopMenu==true  && StartupF.gShowHowToPlay==0  && lHaveDefaultTip==true ) {
				if (lButtonUp==true  && (PubF.isButtonUp ( ButPopAbilityDown, lPressPos.x, lPressPos.y, ("SelectRace_PopAbilityDown"), RunV.gTimeElapsed ))) {
					// Down moves the start forward by 10 only from 131 or less. From 131 it goes
					// to 141 and stops, so starting at 1 the start stays within 1 to 141.
					if (lSelectAbilityStart<=131 ) {
						lSelectAbilityStart = lSelectAbilityStart+10  ;
						ChangeAbilityList (  ) ;
						SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
					}
					lPressHold = 1000  ;
					isPress = true  ;
				}
				else if ((PubF.isMouseOver ( ButPopAbilityDown, lPressPos.x, lPressPos.y ))) {
					if (lSelectAbilityStart<=131 ) {
						DrawPopMenuMouseOver ((42), iCount);
					}
					isPress = true  ;
				}
			}
			if (isPress==false  && lSelMinDistancePopMenu==true  && StartupF.gShowHowToPlay==0  && lHaveDefaultTip==true ) {
				
				iCount = 1  ;
				for (; iCount<ButPopMinDistance.Length; iCount++) {
					if (lButtonUp==true  && (PubF.isButtonUp ( ButPopMinDistance[iCount], lPressPos.x, lPressPos.y, ("SelectRace_PopMinDistance") + iCount, RunV.gTimeElapsed ))) {
						// Distance rows are valid only below lSelDistanceList.Length. The same
						// bound guards both the min and max menus.
						if (iCount<lSelDistanceList.Length) {
							ChangeMinDistance (iCount);
							lSelMinDistancePopMenu = false  ;
							ClearAllSelectGrid ((5),(0));
							SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
							lPressHold = 1000  ;
						}
						isPress = true  ;
						break;
					}
					else if ((PubF.isMouseOver ( ButPopMinDistance[iCount], lPressPos.x, lPressPos.y ))) {
						if (iCount<lSelDistanceList.Length) {
							DrawPopMenuMouseOver ((5), iCount);
						}
						isPress = true  ;
						break;
					}
				}
			}
			if (isPress==false  && lSelMaxDistancePopMenu==true  && StartupF.gShowHowToPlay==0  && lHaveDefaultTip==true ) {
				
				iCount = 1  ;
				for (; iCount<ButPopMaxDistance.Length; iCount++) {
					if (lButtonUp==true  && (PubF.isButtonUp ( ButPopMaxDistance[iCount], lPressPos.x, lPressPos.y, ("SelectRace_PopMaxDistance") + iCount, RunV.gTimeElapsed ))) {
						if (iCount<lSelDistanceList.Length) {
							ChangeMaxDistance (iCount);
							lSelMaxDistancePopMenu = false  ;
							ClearAllSelectGrid ((6),(0));
							SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
							lPressHold = 1000  ;
						}
						isPress = true  ;
						break;
					}
					else if ((PubF.isMouseOver ( ButPopMaxDistance[iCount], lPressPos.x, lPressPos.y ))) {
						if (iCount<lSelDistanceList.Length) {
							DrawPopMenuMouseOver ((6), iCount);
						}
						isPress = true  ;
						break;
					}
				}
			}
			if (isPress==false  && lSelConditionPopMenu==true  && StartupF.gShowHowToPlay==0  && lHaveDefaultTip==true ) {
				
				iCount = 1  ;
				// Condition entries accept every row of ButPopCondition with no extra bound.
				for (; iCount<ButPopCondition.Length; iCount++) {
					if (lButtonUp==true  && (PubF.isButtonUp ( ButPopCondition[iCount], lPressPos.x, lPressPos.y, ("SelectRace_PopCondition") + iCount, RunV.gTimeElapsed ))) {
						ChangeCondition (iCount);
						lSelConditionPopMenu = false  ;
						ClearAllSelectGrid ((7),(0));
						SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
						lPressHold = 1000  ;
						isPress = true  ;
						break;
					}
					else if ((PubF.isMouseOver ( ButPopCondition[iCount], lPressPos.x, lPressPos.y ))) {
						DrawPopMenuMouseOver ((7), iCount);
						isPress = true  ;
						break;
					}
				}
			}
			if (isPress==false  && lSelRunningMethodPopMenu==true  && StartupF.gShowHowToPlay==0  && lHaveDefaultTip==true ) {
				
				iCount = 1  ;
				for (; iCount<ButPopRunningMethod.Length; iCount++) {
					if (lButtonUp==true  && (PubF.isButtonUp ( ButPopRunningMethod[iCount], lPressPos.x, lPressPos.y, ("SelectRace_PopRunningMethod") + iCount, RunV.gTimeElapsed ))) {
						// Only running methods 1 to 4 are accepted. Higher rows consume input
						// without closing the menu.
						if (iCount<=4 ) {
							ChangeRunningMethod (iCount);
							lSelRunningMethodPopMenu = false  ;
							ClearAllSelectGrid ((8),(0));
							SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
							lPressHold = 1000  ;
						}
						isPress = true  ;
						break;
					}
					else if ((PubF.isMouseOver ( ButPopRunningMethod[iCount], lPressPos.x, lPressPos.y ))) {
						if (iCount<=4 ) {
							DrawPopMenuMouseOver ((8), iCount);
						}
						isPress = true  ;
						break;
					}
				}
			}
			
			// In the runner grid, rows start at 1 and skip entries with no runner (gSRunStrNo 0)
			// or a scratched runner (gSRunScratch not 0). Within a row the columns are tested left
			// to right, and the first hit ends the loop. A release stores the column code in
			// lSelGrid and calls SelecGrid with it and the row; a hover calls
			// DrawSelectGridMouseOver.
			if (isPress==false  && StartupF.gShowHowToPlay==0  && lHaveDefaultTip==true ) {
				iCount = 1  ;
				for (; iCount<ButDraw.Length; iCount++) {
					if (StartupF.gSRunStrNo [RunV.gRacNo, iCount]>0  && StartupF.gSRunScratch [RunV.gRacNo, iCount]==0 ) {
						// Draw, weight and jockey cells can be picked only on race 0. On real
						// races those columns are skipped and testing starts at ability.
						if (RunV.gRacNo==0 ) {
							if (lButtonUp==true  && (PubF.isButtonUp ( ButDraw[iCount], lPressPos.x, lPressPos.y, ("SelectRace_Draw") + iCount, RunV.gTimeElapsed ))) {
								SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
								lSelGrid = 1  ;
								SelecGrid (lSelGrid, iCount);
								lPressHold = 500  ;
								isPress = true  ;
								break;
							}
							else if ((PubF.isMouseOver ( ButDraw[iCount], lPressPos.x, lPressPos.y ))) {
								// The draw hover is drawn only when the runner already has a draw
								// above zero, but the hover ends the loop in either case.
								if (StartupF.gSRunDraw [RunV.gRacNo, iCount]>0 ) {
									DrawSelectGridMouseOver ((1), iCount);
								}
								isPress = true  ;
								break;
							}
							if (lButtonUp==true  && (PubF.isButtonUp ( ButWeight[iCount], lPressPos.x, lPressPos.y, ("SelectRace_Weight") + iCount, RunV.gTimeElapsed ))) {
								SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
								lSelGrid = 2  ;
								SelecGrid (lSelGrid, iCount);
								lPressHold = 500  ;
								isPress = true  ;
								break;
							}
							else if ((PubF.isMouseOver ( ButWeight[iCount], lPressPos.x, lPressPos.y ))) {
								DrawSelectGridMouseOver ((2), iCount);
								isPress = true  ;
								break;
							}
							if (lButtonUp==true  && (PubF.isButtonUp ( ButJockey[iCount], lPressPos.x, lPressPos.y, ("SelectRace_Jockey") + iCount, RunV.gTimeElapsed ))) {
								SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
								lSelGrid = 3  ;
								SelecGrid (lSelGrid, iCount);
								lPressHold = 500  ;
								isPress = true  ;
								break;
							}
							else if ((PubF.isMouseOver ( ButJockey[iCount], lPressPos.x, lPressPos.y ))) {
								DrawSelectGridMouseOver ((3), iCount);
								isPress = true  ;
								break;
							}
						}
						if (lButtonUp==true  && (PubF.isButtonUp ( ButAbility[iCount], lPressPos.x, lPressPos.y, ("SelectRace_Ability") + iCount, RunV.gTimeElapsed ))) {
							SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
							lSelGrid = 4  ;
							SelecGrid (lSelGrid, iCount);
							lPressHold = 500  ;
							isPress = true  ;
							break;
						}
						else if ((PubF.isMouseOver ( ButAbility[iCount], lPressPos.x, lPressPos.y ))) {
							DrawSelectGridMouseOver ((4), iCount);
							isPress = true  ;
							break;
						}
						if (lButtonUp==true  && (PubF.isButtonUp ( ButMinDistance[iCount], lPressPos.x, lPressPos.y, ("SelectRace_MinDistance") + iCount, RunV.gTimeElapsed ))) {
							SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
							lSelGrid = 5  ;
							SelecGrid (lSelGrid, iCount);
							lPressHold = 500  ;
							isPress = true  ;
							break;
						}
						else if ((PubF.isMouseOver ( ButMinDistance[iCount], lPressPos.x, lPressPos.y ))) {
							DrawSelectGridMouseOver ((5), iCount);
							isPress = true  ;
							break;
						}
						if (lButtonUp==true  && (PubF.isButtonUp ( ButMaxDistance[iCount], lPressPos.x, lPressPos.y, ("SelectRace_MaxDistance") + iCount, RunV.gTimeElapsed ))) {
							SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
							lSelGrid = 6  ;
							SelecGrid (lSelGrid, iCount);
							lPressHold = 500  ;
							isPress = true  ;
							break;
						}
						else if ((PubF.isMouseOver ( ButMaxDistance[iCount], lPressPos.x, lPressPos.y ))) {
							DrawSelectGridMouseOver ((6), iCount);
							isPress = true  ;
							break;
						}
						if (lButtonUp==true  && (PubF.isButtonUp ( ButCondition[iCount], lPressPos.x, lPressPos.y, ("SelectRace_Condition") + iCount, RunV.gTimeElapsed ))) {
							SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
							lSelGrid = 7  ;
							SelecGrid (lSelGrid, iCount);
							lPressHold = 500  ;
							isPress = true  ;
							break;
						}
						else if ((PubF.isMouseOver ( ButCondition[iCount], lPressPos.x, lPressPos.y ))) {
							DrawSelectGridMouseOver ((7), iCount);
							isPress = true  ;
							break;
						}
						if (lButtonUp==true  && (PubF.isButtonUp ( ButRunningMethod[iCount], lPressPos.x, lPressPos.y, ("SelectRace_RunningMethod") + iCount, RunV.gTimeElapsed ))) {
							SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
							lSelGrid = 8  ;
							SelecGrid (lSelGrid, iCount);
							lPressHold = 500  ;
							isPress = true  ;
							break;
						}
						else if ((PubF.isMouseOver ( ButRunningMethod[iCount], lPressPos.x, lPressPos.y ))) {
							DrawSelectGridMouseOver ((8), iCount);
							isPress = true  ;
							break;
						}
					}
				}
			}
			
			// Practice cases on race 0: buttons 1 to 3 set gSelectCase and load that case through
			// getPracticeModeInfo. They have no hover branch and come after the grid, so a hit on
			// a toolbar or grid button takes priority.
			if (RunV.gRacNo==0  && StartupF.gShowHowToPlay==0 ) {
				if (isPress==false  && lButtonUp==true  && (PubF.isButtonUp ( ButCase1, lPressPos.x, lPressPos.y, "ButCase1", RunV.gTimeElapsed ))) {
					StartupF.gSelectCase = 1  ;
					StartupF.getPracticeModeInfo ((1));
					SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
					lPressHold = 1000  ;
					isPress = true  ;
				}
				if (isPress==false  && lButtonUp==true  && (PubF.isButtonUp ( ButCase2, lPressPos.x, lPressPos.y, "ButCase2", RunV.gTimeElapsed ))) {
					StartupF.gSelectCase = 2  ;
					StartupF.getPracticeModeInfo ((2));
					SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
					lPressHold = 1000  ;
					isPress = true  ;
				}
				if (isPress==false  && lButtonUp==true  && (PubF.isButtonUp ( ButCase3, lPressPos.x, lPressPos.y, "ButCase3", RunV.gTimeElapsed ))) {
					StartupF.gSelectCase = 3  ;
					StartupF.getPracticeModeInfo ((3));
					SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
					lPressHold = 1000  ;
					isPress = true  ;
				}
			}
			
		}
		else if (gRaceCardScreen==2 ) {
			
			// Screen 2 lists race buttons. lRealButRaceNo maps a button index to its race number,
			// and only races with gSRacNo above zero are tested. These buttons are hit-tested with
			// PubF.isButton rather than isButtonUp.
			if (isPress==false ) {
				iCount = 1  ;
				for (; iCount<ButRaceNo.Length; iCount++) {
					if (StartupF.gSRacNo [lRealButRaceNo[iCount]] > 0 ) {
						if (lButtonUp==true  && (PubF.isButton ( ButRaceNo[iCount], lPressPos.x, lPressPos.y, "SelectRace_RaceNo", RunV.gTimeElapsed ))) {
							// Leaving a real race with undo entries stores the target race in
							// lAfterConfirmSaveRacNo and opens the save prompt with action 3.
							// Otherwise StartCheckVersion runs and the race number is set before
							// ChangeRace is called, with the tip source reset to 1.
							if (lUndoIndex>0  && RunV.gRacNo!=0 ) {
								lAfterConfirmSaveAction = 3  ;
								lAfterConfirmSaveRacNo = lRealButRaceNo[iCount]  ;
								gRaceCardScreen = 5  ;
							}
							else {
								
								StartCheckVersion (  ) ;
			
								gRaceCardScreen = 1  ;
								RunV.gRacNo = lRealButRaceNo[iCount]  ;
								gSelectTip = 1  ;
								ChangeRace (  ) ;
							}
							SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
							lPressHold = 1000  ;
							isPress = true  ;
							break;
						}
						else if ((PubF.isMouseOver ( ButRaceNo[iCount], lPressPos.x, lPressPos.y ))) {
							// The highlight Rect is built from the button's own corner, shifted
							// left by PubF.ALeft(2), with the texture size scaled through AWidth
							// and AHeight instead of going through ARect.
							GUI.DrawTexture (new Rect ((ButRaceNo[iCount].xMin - PubF.ALeft ((2))), (ButRaceNo[iCount].yMin), PubF.AWidth ((TexSelectRace_no_light .width)), PubF.AHeight ((TexSelectRace_no_light .height))), TexSelectRace_no_light, ScaleMode .StretchToFill, (true), (0));
							isPress = true  ;
							break;
						}
					}
				}
			}
			// The race icon returns from the list to screen 1 after StartCheckVersion. Its
			// highlight sits at (496,2) here rather than at (749,3) as on screen 1.
			if (isPress==false ) {
				if (lButtonUp==true  && (PubF.isButtonUp ( ButSelectRace, lPressPos.x, lPressPos.y, "SelectRace", RunV.gTimeElapsed ))) {
					
					StartCheckVersion (  ) ;
			
					gRaceCardScreen = 1  ;
					SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
					lPressHold = 1000  ;
					isPress = true  ;
				}
				else if ((PubF.isMouseOver ( ButSelectRace, lPressPos.x, lPressPos.y ))) {
					if (RunV.gRacLand==3 ) {
						GUI.DrawTexture (PubF.ARect ((496),(2),Texrace_light_Dirt .width, Texrace_light_Dirt.height), Texrace_light_Dirt, ScaleMode .StretchToFill, (true), (0));
					}
					else {
						GUI.DrawTexture (PubF.ARect ((496),(2),Texrace_light .width, Texrace_light.height), Texrace_light, ScaleMode .StretchToFill, (true), (0));
					}
					StartupF.DrawTagMouseOver ((int)(ButSelectRace .xMin), (int)(ButSelectRace .yMin), ("Race"), ("場次"));
					isPress = true  ;
				}
			}
			
			// The list's own Back button also returns to screen 1 after StartCheckVersion.
			if (isPress==false ) {
				if (lButtonUp==true  && (PubF.isButton ( ButSelectRaceBack, lPressPos.x, lPressPos.y, "SelectRace_Back", RunV.gTimeElapsed ))) {
					
					StartCheckVersion (  ) ;
			
					gRaceCardScreen = 1  ;
					SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
					lPressHold = 1000  ;
					isPress = true  ;
				}
				else if ((PubF.isMouseOver ( ButSelectRaceBack, lPressPos.x, lPressPos.y ))) {
					GUI.DrawTexture (PubF.ARect ((969),(626),TexSelectRace_back_light .width, TexSelectRace_back_light.height), TexSelectRace_back_light, ScaleMode .StretchToFill, (true), (0));
					isPress = true  ;
				}
			}
		}
		else if (gRaceCardScreen==4 ) {
			// On screen 4, lHelpNo 0 is the help menu, with the toolbar Help button, two topic
			// buttons and a close button. Values of 1 and up are pages.
			if (isPress==false  && lHelpNo==0 ) {
				if (lButtonUp==true  && (PubF.isButtonUp ( ButHelp, lPressPos.x, lPressPos.y, "Help", RunV.gTimeElapsed ))) {
					gRaceCardScreen = 1  ;
					lHelpNo = 0  ;
					SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
					lPressHold = 1000  ;
					isPress = true  ;
				}
			}
			// Topic 1 opens page 1 and topic 2 opens page 11. LoadHelpTexture receives the topic
			// number, not the page.
			if (isPress==false  && lHelpNo==0 ) {
				if (lButtonUp==true  && (PubF.isButton ( ButHelp1, lPressPos.x, lPressPos.y, "ButHelp1", RunV.gTimeElapsed ))) {
					LoadHelpTexture ((1));
					lHelpNo = 1  ;
					SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
					lPressHold = 1000  ;
					isPress = true  ;
				}
				else if ((PubF.isMouseOver ( ButHelp1, lPressPos.x, lPressPos.y ))) {
					GUI.DrawTexture (PubF.ARect ((329),(242),Texhelp_select_button_light1 .width, Texhelp_select_button_light1.height), Texhelp_select_button_light1, ScaleMode .StretchToFill, (true), (0));
					isPress = true  ;
				}
			}
			if (isPress==false  && lHelpNo==0 ) {
				if (lButtonUp==true  && (PubF.isButton ( ButHelp2, lPressPos.x, lPressPos.y, "ButHelp2", RunV.gTimeElapsed ))) {
					LoadHelpTexture ((2));
					lHelpNo = 11  ;
					SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
					lPressHold = 1000  ;
					isPress = true  ;
				}
				else if ((PubF.isMouseOver ( ButHelp2, lPressPos.x, lPressPos.y ))) {
					GUI.DrawTexture (PubF.ARect ((329),(364),Texhelp_select_button_light2 .width, Texhelp_select_button_light2.height), Texhelp_select_button_light2, ScaleMode .StretchToFill, (true), (0));
					isPress = true  ;
				}
			}
			if (isPress==false  && lHelpNo==0 ) {
				if (lButtonUp==true  && (PubF.isButton ( ButHelpMainClose, lPressPos.x, lPressPos.y, "ButHelpMainClose", RunV.gTimeElapsed ))) {
					gRaceCardScreen = 1  ;
					lHelpNo = 0  ;
					SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
					lPressHold = 1000  ;
					isPress = true  ;
				}
				else if ((PubF.isMouseOver ( ButHelpMainClose, lPressPos.x, lPressPos.y ))) {
					GUI.DrawTexture (PubF.ARect ((950),(222),Texhelp_select_close_light .width, Texhelp_select_close_light.height), Texhelp_select_close_light, ScaleMode .StretchToFill, (true), (0));
					isPress = true  ;
				}
			}
			// From any page, the close button returns to screen 1 and resets lHelpNo to 0.
			if (isPress==false  && lHelpNo>=1 ) {
				if (lButtonUp==true  && (PubF.isButton ( ButHelpClose, lPressPos.x, lPressPos.y, "ButHelpClose", RunV.gTimeElapsed ))) {
					gRaceCardScreen = 1  ;
					lHelpNo = 0  ;
					SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
					lPressHold = 1000  ;
					isPress = true  ;
				}
				else if ((PubF.isMouseOver ( ButHelpClose, lPressPos.x, lPressPos.y ))) {
					GUI.DrawTexture (PubF.ARect ((1191),(40),Texhelp_close_light .width, Texhelp_close_light.height), Texhelp_close_light, ScaleMode .StretchToFill, (true), (0));
					isPress = true  ;
				}
			}
			// The left arrow is tested only above page 1 and does not step below a topic's first
			// page: from 12 it goes to 11, and from 11 it does nothing.
			if (isPress==false  && lHelpNo>1 ) {
				if (lButtonUp==true  && (PubF.isButton ( ButHelpLeft, lPressPos.x, lPressPos.y, "ButHelpLeft", RunV.gTimeElapsed ))) {
					if (lHelpNo==1  || lHelpNo==11 ) {
					}
					else {
						lHelpNo -=1;
						SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
						lPressHold = 500  ;
					}
					// A click at a limit is still consumed, but without sound or hold value.
					isPress = true  ;
				}
				else if ((PubF.isMouseOver ( ButHelpLeft, lPressPos.x, lPressPos.y ))) {
					if (lHelpNo==1  || lHelpNo==11 ) {
					}
					else {
						GUI.DrawTexture (PubF.ARect ((55),(623),TexRG_L_button_light .width, TexRG_L_button_light.height), TexRG_L_button_light, ScaleMode .StretchToFill, (true), (0));
					}
					isPress = true  ;
				}
			}
			if (isPress==false  && lHelpNo>=1 ) {
				if (lButtonUp==true  && (PubF.isButton ( ButHelpRight, lPressPos.x, lPressPos.y, "ButHelpRight", RunV.gTimeElapsed ))) {
					// The right arrow stops at page 4 when RunV.gLang is 1, at page 3 when it is
					// 2, and at page 16 in all cases. These tests ignore the topic, so with gLang
					// 1 topic 1 runs through pages 1 to 4 and topic 2 through pages 11 to 16.
					if (RunV.gLang==1  && lHelpNo==4 ) {
					}
					else if (RunV.gLang==2  && lHelpNo==3 ) {
					}
					else if (lHelpNo==16 ) {
					}
					else {
						lHelpNo +=1;
						SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
						lPressHold = 500  ;
					}
					isPress = true  ;
				}
				else if ((PubF.isMouseOver ( ButHelpRight, lPressPos.x, lPressPos.y ))) {
					if (RunV.gLang==1  && lHelpNo==4 ) {
					}
					else if (RunV.gLang==2  && lHelpNo==3 ) {
					}
					else if (lHelpNo==16 ) {
					}
					else {
						GUI.DrawTexture (PubF.ARect ((1175),(623),TexRG_R_button_light .width, TexRG_R_button_light.height), TexRG_R_button_light, ScaleMode .StretchToFill, (true), (0));
					}
					isPress = true  ;
				}
			}
		}
		else if (gRaceCardScreen==5  || gRaceCardScreen==10 ) {
			// Screens 5 and 10 share one dialog's Yes, No and Close buttons. Each button branches
			// on the screen number.
			if (isPress==false ) {
				if (lButtonUp==true  && (PubF.isButton ( ButSaveYes, lPressPos.x, lPressPos.y, "ButSaveYes", RunV.gTimeElapsed ))) {
					// On screen 5, Yes calls SaveTips before ConfirmSaveAction, so the action
					// stored in lAfterConfirmSaveAction follows the save. No calls
					// ConfirmSaveAction without saving.
					if (gRaceCardScreen==5 ) {
						SaveTips (  ) ;
						SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
						lPressHold = 1000  ;
						ConfirmSaveAction (  ) ;
					}
					else if (gRaceCardScreen==10 ) {
						// On screen 10, Yes clears gHaveNewVersion, stops further version checks,
						// sets StartupF.gFirstTimeAutoLoading and moves to screen 7.
						gHaveNewVersion = false  ;
						gStopCheckVersion = true  ;
						
						StartupF.gFirstTimeAutoLoading = true  ;
						gRaceCardScreen = 7  ;
						
						SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
						lPressHold = 1000  ;
					}
					isPress = true  ;
				}
				else if ((PubF.isMouseOver ( ButSaveYes, lPressPos.x, lPressPos.y ))) {
					GUI.DrawTexture (PubF.ARect ((440),(435),TexSave_box_light .width, TexSave_box_light.height), TexSave_box_light, ScaleMode .StretchToFill, (true), (0));
					isPress = true  ;
				}
			}
			if (isPress==false ) {
				if (lButtonUp==true  && (PubF.isButton ( ButSaveNo, lPressPos.x, lPressPos.y, "ButSaveNo", RunV.gTimeElapsed ))) {
					if (gRaceCardScreen==5 ) {
						SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
						lPressHold = 1000  ;
						ConfirmSaveAction (  ) ;
					}
					else if (gRaceCardScreen==10 ) {
						// On screen 10, No also stops further checks but returns to screen 1.
						gHaveNewVersion = false  ;
						gStopCheckVersion = true  ;
						gRaceCardScreen = 1  ;
						SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
						lPressHold = 1000  ;
					}
					isPress = true  ;
				}
				else if ((PubF.isMouseOver ( ButSaveNo, lPressPos.x, lPressPos.y ))) {
					GUI.DrawTexture (PubF.ARect ((735),(435),TexSave_box_light .width, TexSave_box_light.height), TexSave_box_light, ScaleMode .StretchToFill, (true), (0));
					isPress = true  ;
				}
			}
			if (isPress==false ) {
				if (lButtonUp==true  && (PubF.isButton ( ButSaveClose, lPressPos.x, lPressPos.y, "ButSaveClose", RunV.gTimeElapsed ))) {
					// On screen 10, Close clears gHaveNewVersion but sets gStopCheckVersion to
					// false, unlike Yes and No. On screen 5 it returns to screen 1 without running
					// the stored action.
					if (gRaceCardScreen==10 ) {
						gHaveNewVersion = false  ;
						gStopCheckVersion = false  ;
					}
					gRaceCardScreen = 1  ;
					SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
					lPressHold = 1000  ;
					isPress = true  ;
				}
				else if ((PubF.isMouseOver ( ButSaveClose, lPressPos.x, lPressPos.y ))) {
					GUI.DrawTexture (PubF.ARect ((949),(224),TexSave_close_light .width, TexSave_close_light.height), TexSave_close_light, ScaleMode .StretchToFill, (true), (0));
					isPress = true  ;
				}
			}
		}
		else if (gRaceCardScreen==6 ) {
			// Screen 6 ignores all input while any of these holds. For source 3: gFBGetTipsStatus
			// above 0 with gFBStatus at 6 or more, or gFBStatus from 1 to 5. For source 4:
			// lFriendRegisterStatus at 2 or more, or gFriendStatus 1 or 2.
			if ((StartupF.gFBGetTipsStatus>0  && gSelectTip==3  && StartupF.gFBStatus>=6) || (gSelectTip==3  && StartupF.gFBStatus >= 1 && StartupF.gFBStatus <= 5) || (gSelectTip==4  && lFriendRegisterStatus>=2)  || (gSelectTip==4  && StartupF.gFriendStatus >= 1 && StartupF.gFriendStatus <= 2)) {
			}
			else {
				// Default Tips pressed again on this screen closes the chooser.
				if (isPress==false  && lButtonUp==true  && (PubF.isButtonUp ( ButDefaultTips, lPressPos.x, lPressPos.y, "DefaultTips", RunV.gTimeElapsed ))) {
					gRaceCardScreen = 1  ;
					SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
					lPressHold = 1000  ;
					isPress = true  ;
				}
				if (isPress==false ) {
					// Buttons 1 to 4 set gSelectTip. 1 prepares system tips, 2 prepares user
					// input, 3 builds the Facebook id list (device mode 3 shows message 7
					// instead), and 4 builds the friend id list.
					if (lButtonUp==true  && (PubF.isButton ( ButSelectTip[1], lPressPos.x, lPressPos.y, "ButSelectTip1", RunV.gTimeElapsed ))) {
						gSelectTip = 1  ;
						PrepareSystemTips (  ) ;
						SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
						lPressHold = 500  ;
						isPress = true  ;
					}
					else if ((PubF.isMouseOver ( ButSelectTip[1], lPressPos.x, lPressPos.y ))) {
						StartupF.DrawTagMouseOver ((int)(ButSelectTip[1] .xMin), (int)(ButSelectTip[1] .yMin), ("Today Tips"), ("是日提供"));
						isPress = true  ;
					}
				}
				if (isPress==false ) {
					if (lButtonUp==true  && (PubF.isButton ( ButSelectTip[2], lPressPos.x, lPressPos.y, "ButSelectTip2", RunV.gTimeElapsed ))) {
						
						gSelectTip = 2  ;
						PrepareUserInput (  ) ;
						SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
						lPressHold = 500  ;
						isPress = true  ;
					}
					else if ((PubF.isMouseOver ( ButSelectTip[2], lPressPos.x, lPressPos.y ))) {
						StartupF.DrawTagMouseOver ((int)(ButSelectTip[2] .xMin), (int)(ButSelectTip[2] .yMin), ("Your Parameters"), ("用家自定"));
						isPress = true  ;
					}
				}
				if (isPress==false ) {
					if (lButtonUp==true  && (PubF.isButton ( ButSelectTip[3], lPressPos.x, lPressPos.y, "ButSelectTip3", RunV.gTimeElapsed ))) {
						if (PubF.gDevice==3 ) {
							gDisplayErrMsg = true  ;
							lMsgNo = 7  ;
						}
						else {
							CalFBActualID (  ) ;
							gSelectTip = 3  ;
						}
						SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
						lPressHold = 500  ;
						isPress = true  ;
					}
					else if ((PubF.isMouseOver ( ButSelectTip[3], lPressPos.x, lPressPos.y ))) {
						StartupF.DrawTagMouseOver ((int)(ButSelectTip[3] .xMin), (int)(ButSelectTip[3] .yMin), ("Facebook"), ("Facebook"));
						isPress = true  ;
					}
				}
				if (isPress==false ) {
					if (lButtonUp==true  && (PubF.isButton ( ButSelectTip[4], lPressPos.x, lPressPos.y, "ButSelectTip4", RunV.gTimeElapsed ))) {
						CalFriendActualID (  ) ;
						gSelectTip = 4  ;
						SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
						lPressHold = 500  ;
						isPress = true  ;
					}
					else if ((PubF.isMouseOver ( ButSelectTip[4], lPressPos.x, lPressPos.y ))) {
						StartupF.DrawTagMouseOver ((int)(ButSelectTip[4] .xMin), (int)(ButSelectTip[4] .yMin), ("Friend"), ("朋友"));
						isPress = true  ;
					}
				}
				// For system tips, only rows with a non-empty lSysTipRace are live. A release
				// loads that tip string into the current race through getHorseDataFromTipStr with
				// false as the last argument, while the other sources pass true.
				if (isPress==false  && gSelectTip==1 ) {
					
					iCount = 1  ;
					for (; iCount<ButSystemTip.Length; iCount++) {
						if (lSysTipRace [iCount] != string.Empty) {
							if (lButtonUp==true  && (PubF.isButton ( ButSystemTip[iCount], lPressPos.x, lPressPos.y, ("ButSystemTip") + iCount, RunV.gTimeElapsed ))) {
								gCurTipLineNo = iCount  ;
								getHorseDataFromTipStr ((lSysTipRace[gCurTipLineNo]), (RunV.gRacNo), (false));
								SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
								isPress = true  ;
								break;
							}
							else if ((PubF.isMouseOver ( ButSystemTip[iCount], lPressPos.x, lPressPos.y ))) {
								// Row highlights are 43 units apart from y 182, so row 3 draws at
								// 182 + 2*43 = 268.
								PubF.DrawSimpleTexture (TexTP_focus_select_light2, (272),(182) + (iCount - 1) * 43);
								isPress = true  ;
							}
						}
					}
				}
				// User tips use ten fixed slots. A slot is live only when its gUserInputStrNo
				// matches StartupF.gStrNo and its race string is not empty.
				if (isPress==false  && gSelectTip==2 ) {
					
					iCount = 1  ;
					for (; iCount<=10; iCount++) {
						if (StartupF.gUserInputStrNo [iCount, RunV.gRacNo] ==StartupF.gStrNo  && StartupF.gUserInputRace [iCount, RunV.gRacNo] != string.Empty) {
							if (lButtonUp==true  && (PubF.isButton ( ButUserInputTip[iCount], lPressPos.x, lPressPos.y, ("ButUserInputTip") + iCount, RunV.gTimeElapsed ))) {
								gCurUserInputNo = iCount  ;
								getHorseDataFromTipStr ((StartupF.gUserInputRace[gCurUserInputNo, RunV.gRacNo]), (RunV.gRacNo), (true));
								SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
								isPress = true  ;
								break;
							}
							else if ((PubF.isMouseOver ( ButUserInputTip[iCount], lPressPos.x, lPressPos.y ))) {
								PubF.DrawSimpleTexture (TexTP_focus_select_light2_S, (272), (182)+(iCount - 1) * 43);
								isPress = true  ;
							}
							// A slot's delete button is tested only when the slot line itself was
							// neither clicked nor hovered.
							if (isPress==false ) {
								if (lButtonUp==true  && (PubF.isButton ( ButUserInputDelete[iCount], lPressPos.x, lPressPos.y, ("ButUserInputDelete") + iCount, RunV.gTimeElapsed ))) {
									DeleteUserInput (iCount);
									SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
									lPressHold = 1000  ;
									isPress = true  ;
									break;
								}
								else if ((PubF.isMouseOver ( ButUserInputDelete[iCount], lPressPos.x, lPressPos.y ))) {
									PubF.DrawSimpleTexture (TexTP_button_delete_light, (707), (182)+(iCount - 1) * 43);
									isPress = true  ;
								}
							}
						}
					}
				}
				if (isPress==false  && gSelectTip==3 ) {
					// Facebook list rows are tested only while gFBStatus is 6 or more and the
					// pointer lies between ATop(215) and ATop(594). Rows map through lFBActID and
					// are live when their server id is above zero.
					if (isPress==false  && StartupF.gFBStatus>=6  && lPressPos.y >= PubF.ATop ((215))  && lPressPos.y <= PubF.ATop ((594)) ) {
						
						iCount = 1  ;
						for (; iCount<StartupF . ButFBTip.Length; iCount++) {
							if (StartupF.gFBServerID [lFBActID[iCount]] >0 ) {
								if (lButtonUp==true  && (PubF.isButton ( StartupF.ButFBTip[iCount], lPressPos.x, lPressPos.y, ("StartupF" + ".ButFBTip") + iCount, RunV.gTimeElapsed ))) {
									gCurFBLineNo = iCount  ;
									getHorseDataFromTipStr ((StartupF.gFBTipRace [lFBActID [gCurFBLineNo],RunV.gRacNo]),RunV.gRacNo ,(true));
									SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
									isPress = true  ;
									break;
								}
							}
						}
					}
					if (isPress==false  && StartupF.gFBStatus>=6 ) {
						if (lButtonUp==true  && (PubF.isButton ( ButFBRefresh, lPressPos.x, lPressPos.y, "ButFBRefresh", RunV.gTimeElapsed ))) {
							// lFBRefreshTime holds the month, day and hour as text. A refresh
							// within the same clock hour only sets gFBGetTipsStatus to 1 and
							// lFBLoginBar to 0. In a new hour FacebookLogin runs and the stamp is
							// replaced.
							if (lFBRefreshTime == ((System.DateTime.Now.Month  + "/") + System.DateTime.Now.Day) + " " + System.DateTime.Now.Hour ) {
								StartupF.gFBGetTipsStatus = 1  ;
								lFBLoginBar = 0  ;
							}
							else {
							
								FacebookLogin (  ) ;
								lFBRefreshTime = ((System.DateTime.Now.Month  + "/") + System.DateTime.Now.Day) + " " + System.DateTime.Now.Hour ;
							}
							SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
							lPressHold = 1000  ;
							isPress = true  ;
						}
						else if ((PubF.isMouseOver ( ButFBRefresh, lPressPos.x, lPressPos.y ))) {
							PubF.DrawSimpleTexture (TexTP_refresh_light, (267),(598));
							StartupF.DrawTagMouseOver ((int)(ButFBRefresh .xMin), (int)(ButFBRefresh .yMin), ("Refresh"), ("更新"));
							isPress = true  ;
						}
					}
					// The Facebook login button is tested while gFBStatus is 2 or less.
					if (isPress==false  && StartupF.gFBStatus<=2 ) {
						if (lButtonUp==true  && (PubF.isButton ( ButFBLogin, lPressPos.x, lPressPos.y, "ButFBLogin", RunV.gTimeElapsed ))) {
							FacebookLogin (  ) ;
							SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
							lPressHold = 1000  ;
							isPress = true  ;
						}
						else if ((PubF.isMouseOver ( ButFBLogin, lPressPos.x, lPressPos.y ))) {
							PubF.DrawSimpleTexture (TexTP_new_select03_FB_login_light, (310),(300));
							isPress = true  ;
						}
					}
				}
				if (isPress==false ) {
					if (gSelectTip==4 ) {
						// Friend tips with no registration in progress. gFriendStatus 3 with
						// lFriendAddFriend 0 offers the list, refresh, logout and add buttons;
						// lFriendAddFriend 1 offers the add form; gFriendStatus 0 offers login and
						// register.
						if (lFriendRegisterStatus==0 ) {
							if (isPress==false  && StartupF.gFriendStatus==3  && lFriendAddFriend==0  && lPressPos.y >= PubF.ATop ((215))  && lPressPos.y <= PubF.ATop ((594)) ) {
								
								iCount = 1  ;
								// Uses the same vertical bounds as the Facebook list. Rows map
								// through lFriendActID when the tip is loaded.
								for (; iCount<StartupF . ButFriendTip.Length; iCount++) {
									if (lButtonUp==true  && (PubF.isButton ( StartupF.ButFriendTip[iCount], lPressPos.x, lPressPos.y, ("StartupF" + ".ButFriendTip") + iCount, RunV.gTimeElapsed ))) {
										gCurFriendLineNo = iCount  ;
										getHorseDataFromTipStr ((StartupF.gFriendTipRace [lFriendActID [gCurFriendLineNo],RunV.gRacNo]),RunV.gRacNo ,(true));
										SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
										isPress = true  ;
										break;
									}
								}
							}
							if (isPress==false  && StartupF.gFriendStatus==3  && lFriendAddFriend==0  && lPressPos.y >= PubF.ATop ((215))  && lPressPos.y <= PubF.ATop ((594)) ) {
								
								iCount = 1  ;
								for (; iCount<StartupF . ButFriendDelete.Length; iCount++) {
									if (lButtonUp==true  && (PubF.isButton ( StartupF.ButFriendDelete[iCount], lPressPos.x, lPressPos.y, ("StartupF" + ".ButFriendDelete") + iCount, RunV.gTimeElapsed ))) {
										gCurFriendLineNo = iCount  ;
										SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
										isPress = true  ;
										break;
									}
								}
							}
							if (isPress==false  && StartupF.gFriendStatus==3  && lFriendAddFriend==0 ) {
								if (lButtonUp==true  && (PubF.isButton ( ButFriendRefresh, lPressPos.x, lPressPos.y, "ButFriendRefresh", RunV.gTimeElapsed ))) {
									SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
									lPressHold = 1000  ;
									isPress = true  ;
								}
								else if ((PubF.isMouseOver ( ButFriendRefresh, lPressPos.x, lPressPos.y ))) {
									PubF.DrawSimpleTexture (TexTP_refresh_light, (267), (598));
									StartupF.DrawTagMouseOver ((int)(ButFriendRefresh .xMin), (int)(ButFriendRefresh .yMin), ("Refresh"), ("更新"));
									isPress = true  ;
								}
							}
							if (isPress==false  && StartupF.gFriendStatus==3  && lFriendAddFriend==0 ) {
								if (lButtonUp==true  && (PubF.isButton ( ButFriendLogout, lPressPos.x, lPressPos.y, "ButFriendLogout", RunV.gTimeElapsed ))) {
									// Logout resets gFriendStatus to 0, clears the friend tips,
									// then saves both the tips and the preferences.
									StartupF.gFriendStatus = 0  ;
									StartupF.ClearFriendTips (  ) ;
									StartupF.SaveFriendTips (  ) ;
									StartupF.PrefsSave (  ) ;
									SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
									lPressHold = 1000  ;
									isPress = true  ;
								}
								else if ((PubF.isMouseOver ( ButFriendLogout, lPressPos.x, lPressPos.y ))) {
									PubF.DrawSimpleTexture (TexTP_new_select03_logout_light, (330), (597));
									StartupF.DrawTagMouseOver ((int)(ButFriendLogout .xMin), (int)(ButFriendLogout .yMin), ("Logout"), ("登出"));
									isPress = true  ;
								}
							}
							if (isPress==false  && StartupF.gFriendStatus==3  && lFriendAddFriend==0 ) {
								if (lButtonUp==true  && (PubF.isButton ( ButFriendAdd, lPressPos.x, lPressPos.y, "ButFriendAdd", RunV.gTimeElapsed ))) {
									// Adding is refused with message 20 once gFriendCount reaches
									// 51. Below that, lFriendAddFriend becomes 1 and the add form
									// opens.
									if (StartupF.gFriendCount>=51 ) {
										gDisplayErrMsg = true  ;
										lMsgNo = 20  ;
									}
									else {
										lFriendAddFriend = 1  ;
									}
									SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
									lPressHold = 1000  ;
									isPress = true  ;
								}
								else if ((PubF.isMouseOver ( ButFriendAdd, lPressPos.x, lPressPos.y ))) {
									PubF.DrawSimpleTexture (TexTP_new_select04_AddFriends_light, (390), (597));
									StartupF.DrawTagMouseOver ((int)(ButFriendAdd .xMin), (int)(ButFriendAdd .yMin), ("Add Friend"), ("新增朋友"));
									isPress = true  ;
								}
							}
							if (isPress==false  && StartupF.gFriendStatus==3  && lFriendAddFriend==1 ) {
								if (lButtonUp==true  && (PubF.isButton ( ButFriendAddConfirm, lPressPos.x, lPressPos.y, "ButFriendAddConfirm", RunV.gTimeElapsed ))) {
									// The email checks run in order: empty gives message 8; text
									// failing CheckisEnglish or lacking "@" or "." gives 10; a
									// PubF.Len above 50 gives 11. Only an address passing all
									// three advances the state, here lFriendAddFriend to 2.
									if (lAddEmail == string.Empty ) {
										gDisplayErrMsg = true  ;
										lMsgNo = 8  ;
									}
									else if (PubF.CheckisEnglish (lAddEmail) == false   || PubF.inStr ((lAddEmail),("@")) == -1  || PubF.inStr ((lAddEmail),(".")) == -1 ) {
										gDisplayErrMsg = true  ;
										lMsgNo = 10  ;
									}
									else if (PubF.Len ((lAddEmail)) > 50 ) {
										gDisplayErrMsg = true  ;
										lMsgNo = 11  ;
									}
									else {
										lFriendAddFriend = 2  ;
									}
									SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
									lPressHold = 1000  ;
									isPress = true  ;
								}
								else if ((PubF.isMouseOver ( ButFriendAddConfirm, lPressPos.x, lPressPos.y ))) {
									PubF.DrawSimpleTexture (TexTP_new_select04_Registation_P1_light1, (267), (385));
									isPress = true  ;
								}
							}
							if (isPress==false  && StartupF.gFriendStatus==3  && lFriendAddFriend==1 ) {
								if (lButtonUp==true  && (PubF.isButton ( ButFriendAddConfirmExit, lPressPos.x, lPressPos.y, "ButFriendAddConfirmExit", RunV.gTimeElapsed ))) {
									// Cancel returns the add form to the friend list by resetting
									// lFriendAddFriend to 0.
									lFriendAddFriend = 0  ;
									SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
									lPressHold = 1000  ;
									isPress = true  ;
								}
								else if ((PubF.isMouseOver ( ButFriendAddConfirmExit, lPressPos.x, lPressPos.y ))) {
									PubF.DrawSimpleTexture (TexTP_new_select04_Registation_P2_light2, (464), (450));
									isPress = true  ;
								}
							}
							if (isPress==false  && StartupF.gFriendStatus==0 ) {
								if (lButtonUp==true  && (PubF.isButton ( ButFriendLogin, lPressPos.x, lPressPos.y, "ButFriendLogin", RunV.gTimeElapsed ))) {
									// Login runs the same three email checks on gFriendLoginEmail
									// and, on success, sets gFriendStatus to 1.
									if (StartupF.gFriendLoginEmail == string.Empty ) {
										gDisplayErrMsg = true  ;
										lMsgNo = 8  ;
									}
									else if (PubF.CheckisEnglish (StartupF.gFriendLoginEmail) == false   || PubF.inStr ((StartupF.gFriendLoginEmail),("@")) == -1  || PubF.inStr ((StartupF.gFriendLoginEmail),(".")) == -1 ) {
										gDisplayErrMsg = true  ;
										lMsgNo = 10  ;
									}
									else if (PubF.Len ((StartupF.gFriendLoginEmail)) > 50 ) {
										gDisplayErrMsg = true  ;
										lMsgNo = 11  ;
									}
									else {
										StartupF.gFriendStatus = 1  ;
									}
									SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
									lPressHold = 1000  ;
									isPress = true  ;
								}
								else if ((PubF.isMouseOver ( ButFriendLogin, lPressPos.x, lPressPos.y ))) {
									PubF.DrawSimpleTexture (TexTP_new_select04_Registation_P1_light1, (267), (385));
									isPress = true  ;
								}
							}
							if (isPress==false  && StartupF.gFriendStatus==0 ) {
								if (lButtonUp==true  && (PubF.isButton ( ButFriendRegister, lPressPos.x, lPressPos.y, "ButFriendRegister", RunV.gTimeElapsed ))) {
									// Register moves lFriendRegisterStatus to 1, which switches
									// this block to the registration branch below.
									lFriendRegisterStatus = 1  ;
									SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
									lPressHold = 1000  ;
									isPress = true  ;
								}
								else if ((PubF.isMouseOver ( ButFriendRegister, lPressPos.x, lPressPos.y ))) {
									PubF.DrawSimpleTexture (TexTP_new_select04_Registation_P1_light2, (410), (450));
									isPress = true  ;
								}
							}
						}
						else if (lFriendRegisterStatus==1 ) {
							if (isPress==false ) {
								if (lButtonUp==true  && (PubF.isButton ( ButRegisterOK, lPressPos.x, lPressPos.y, "ButRegisterOK", RunV.gTimeElapsed ))) {
									// Registration checks the email first and then the nickname.
									// An empty nickname gives 9, an English one longer than 20
									// gives 12, and a non-English one longer than 4 gives 21; a
									// 21-length English name fails and a 4-length non-English one
									// passes. On success the state becomes 2, which the guard at
									// the top of screen 6 then blocks input for.
									if (lRegisterEmail == string.Empty ) {
										gDisplayErrMsg = true  ;
										lMsgNo = 8  ;
									}
									else if (PubF.CheckisEnglish (lRegisterEmail) == false   || PubF.inStr ((lRegisterEmail),("@")) == -1  || PubF.inStr ((lRegisterEmail),(".")) == -1 ) {
										gDisplayErrMsg = true  ;
										lMsgNo = 10  ;
									}
									else if (PubF.Len ((lRegisterEmail)) > 50 ) {
										gDisplayErrMsg = true  ;
										lMsgNo = 11  ;
									}
									else if (lNickName == string.Empty ) {
										gDisplayErrMsg = true  ;
										lMsgNo = 9  ;
									}
									else if ((PubF.CheckisEnglish (lNickName) == true  && PubF.Len ((lNickName)) > 20 )) {
										gDisplayErrMsg = true  ;
										lMsgNo = 12  ;
									}
									else if ((PubF.CheckisEnglish (lNickName) == false  && PubF.Len ((lNickName)) > 4 )) {
										gDisplayErrMsg = true  ;
										lMsgNo = 21  ;
									}
									else {
										lFriendRegisterStatus = 2  ;
									}
									SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
									lPressHold = 1000  ;
									isPress = true  ;
								}
								else if ((PubF.isMouseOver ( ButRegisterOK, lPressPos.x, lPressPos.y ))) {
									PubF.DrawSimpleTexture (TexTP_new_select04_Registation_P2_light1, (267), (461));
									isPress = true  ;
								}
							}
							if (isPress==false ) {
								if (lButtonUp==true  && (PubF.isButton ( ButRegisterBack, lPressPos.x, lPressPos.y, "ButRegisterBack", RunV.gTimeElapsed ))) {
									// Back leaves the registration form by returning
									// lFriendRegisterStatus to 0.
									lFriendRegisterStatus = 0  ;
									SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
									lPressHold = 1000  ;
									isPress = true  ;
								}
								else if ((PubF.isMouseOver ( ButRegisterBack, lPressPos.x, lPressPos.y ))) {
									PubF.DrawSimpleTexture (TexTP_new_select04_Registation_P2_light2, (464), (461));
									isPress = true  ;
								}
							}
						}
					}
				}
				if (isPress==false ) {
					// Close Tips returns to screen 1 from any tip source.
					if (lButtonUp==true  && (PubF.isButton ( ButCloseTips, lPressPos.x, lPressPos.y, "ButCloseTips", RunV.gTimeElapsed ))) {
						gRaceCardScreen = 1  ;
						SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
						lPressHold = 1000  ;
						isPress = true  ;
					}
					else if ((PubF.isMouseOver ( ButCloseTips, lPressPos.x, lPressPos.y ))) {
						PubF.DrawSimpleTexture (TexTP_back_light, (699), (625));
						StartupF.DrawTagMouseOver ((int)(ButCloseTips .xMin), (int)(ButCloseTips .yMin), ("Back"), ("返回"));
						isPress = true  ;
					}
				}
			}
		}
		else if (gRaceCardScreen==9 ) {
			// Screen 9 has a tick box and a close button.
			if (isPress==false ) {
				if (lButtonUp==true  && (PubF.isButtonUp ( ButInputHintsClose, lPressPos.x, lPressPos.y, "ButInputHintsClose", RunV.gTimeElapsed ))) {
					// Only when the box is ticked is gInputHints set to 1 and stored under the
					// InputHints key, followed by PlayerPrefs.Save. Closing with the box clear
					// stores nothing.
					if (lTempInputHintsClick==1 ) {
						StartupF.gInputHints = 1  ;
						PlayerPrefs.SetInt (("InputHints"), StartupF.gInputHints);
						PlayerPrefs.Save (  ) ;
					}
					gRaceCardScreen = 1  ;
					lPressHold = 1000  ;
					SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
					isPress = true  ;
				}
				else if ((PubF.isMouseOver ( ButInputHintsClose, lPressPos.x, lPressPos.y ))) {
					GUI.DrawTexture (PubF.ARect ((464),(255),Texpulsing_effect_close_light .width, Texpulsing_effect_close_light.height), Texpulsing_effect_close_light, ScaleMode .StretchToFill, (true), (0));
					isPress = true  ;
				}
			}
			if (isPress==false  && lButtonUp==true  && (PubF.isButtonUp ( ButInputHintsClick, lPressPos.x, lPressPos.y, "ButInputHintsClick", RunV.gTimeElapsed ))) {
				// Each release toggles lTempInputHintsClick between 0 and 1, and nothing is stored
				// until close.
				if (lTempInputHintsClick==0 ) {
					lTempInputHintsClick = 1  ;
				}
				else {
					lTempInputHintsClick = 0  ;
				}
				lPressHold = 1000  ;
				SoundF.SoundPlay ((0), SoundF.AudBETSelect, (1), (false));
				isPress = true  ;
			}
		}
		// When no button was clicked or hovered in this call, both hover interval counters are
		// reset to 0.
		if (isPress==false ) {
			SelectGridMouseOverInterval = 0  ;
			StartupF.PopMenuMouseOverInterval = 0  ;
		}
	}
}
