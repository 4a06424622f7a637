/*
 * Covers the end-of-race side of MainF. It corrects the last sectional time when results begin,
 * draws the running mini-map and the result table, and turns margins behind the winner into finish
 * times. It also handles button releases and hover highlights on both the result screen and the
 * race screen. Most of the data comes from the shared RunV and StartupF arrays.
 * lRunViewerFocusHorse is set by clicks on the race boxes in MouseUp and read by Draw_MiniMap to
 * draw that runner on top. isPress and lPressHold keep a single GUI event from triggering more
 * than one button.
 */
using UnityEngine;
using System;

public partial class MainF : MonoBehaviour{
	
	/// <summary>
	/// Finds the last filled sectional slot among gRacTime[3..6], meaning the first one whose next
	/// slot is still zero. It overwrites that slot with the winner's total time minus all earlier
	/// sectionals. The sum is worked in tenths and multiplied back by 10, so the result is a
	/// multiple of 10. Example: the winner's time is 70000, [1]=24000, [2]=23000, [3]&gt;0 and
	/// [4]=0, which gives 7000-(2400+2300)=2300, stored as 23000.
	/// </summary>
	public virtual void RacingResult_Start(){
		if(RunV.gRacTime[3]>0 && (int)RunV.gRacTime[4]==0){
			RunV.gRacTime[3]=(long)(PubF.Int(RunV.gRacRunTime[RunV.gRacRunResult[1]]/10)-PubF.Int((RunV.gRacTime[1]/10)+(RunV.gRacTime[2]/10)));
			RunV.gRacTime[3]=RunV.gRacTime[3]*10;			
		}else if(RunV.gRacTime[4]>0 && (int)RunV.gRacTime[5]==0){
			RunV.gRacTime[4]=(RunV.gRacRunTime[RunV.gRacRunResult[1]]/10)-((RunV.gRacTime[1]/10)+(RunV.gRacTime[2]/10)+(RunV.gRacTime[3]/10));
			RunV.gRacTime[4]=RunV.gRacTime[4]*10;				
		}else if(RunV.gRacTime[5]>0 && (int)RunV.gRacTime[6]==0){
			RunV.gRacTime[5]=(long)(PubF.Int(RunV.gRacRunTime[RunV.gRacRunResult[1]]/10)-PubF.Int((RunV.gRacTime[1]/10)+PubF.Int(RunV.gRacTime[2]/10)+PubF.Int(RunV.gRacTime[3]/10)+PubF.Int(RunV.gRacTime[4]/10)));
			RunV.gRacTime[5]=RunV.gRacTime[5]*10;
		}else if(RunV.gRacTime[6]>0){
			RunV.gRacTime[6]=(RunV.gRacRunTime[RunV.gRacRunResult[1]]/10)-((RunV.gRacTime[1]/10)+(RunV.gRacTime[2]/10)+(RunV.gRacTime[3]/10)+(RunV.gRacTime[4]/10)+(RunV.gRacTime[5]/10));
			RunV.gRacTime[6]=RunV.gRacTime[6]*10;						
		}
	}
	
	public virtual void Draw_HorseShadow(int lHorseNo){
	}
	
	public virtual void Draw_FootHole(int lHorseNo){
	}
	
	public virtual void Draw_MiniMap(){
		// Draws only while gRacStatus is 8 and the runner last in gRacRunSortHor has not reached
		// the finish, gRacDistance*100.
		if(RunV.gRacStatus==8 && !(RunV.gRacRunHor[RunV.gRacRunSortHor[RunV.gNoofRacingHorse]]>=RunV.gRacDistance*100)){
			int i;
			int j;
			float lX=0;
			bool lFinishView=false;
			float lMaxDis;
			float lX2;
			float lNo;
			float lPosX;
			float lPosY;
			float lPosX1=0;
			float lPosY1=0;
			
			lFinishView=false;

			// The view follows the leader. Below 9800 it is pinned at 9800. Within 20*100 of the
			// finish it freezes at (gRacDistance+10)*100 and switches to the finish view, which
			// measures from gWidth*10 instead of 9800.
			lMaxDis=(float)RunV.gRacRunHor[RunV.gRacRunSortHor[1]];
			
			if(lMaxDis<(long)9800){
				lMaxDis=(long)9800;
			}else if(lMaxDis>=((RunV.gRacDistance-20)*100)){
				lMaxDis=((RunV.gRacDistance+10)*100);
				lFinishView=true;
			}
			
			if(lFinishView){
				// Finds the leader's horizontal pixel, which later runners are spread around. In
				// the normal view with the leader past 9800, lX is always 19600, so
				// lPosX=gWidth-44-980. With the leader at 5000, lX=10000 and lPosX=gWidth-44-500.
				lX=(float)((RunV.gRacRunHor[RunV.gRacRunSortHor[1]]-(lMaxDis-PubF.gWidth*10))*2);
			}else{
				lX=(float)((RunV.gRacRunHor[RunV.gRacRunSortHor[1]]-(lMaxDis-(long)9800))*2);
			}
			
			lPosX=PubF.gWidth-40-4-PubF.Int(lX/20);
			if(lPosX>PubF.gWidth-40-4){
				lPosX=PubF.gWidth-40-4;
			}
			
			PubF.DrawSimpleTexture(TexMM_BG, 0, 0);
			
			// Walks back from the finish in steps of 20 distance units and draws a marker line for
			// each one that lands between x=20 and gWidth-2. lPosY is used here as the x
			// coordinate.
			i=0;
			while(i<=RunV.gRacDistance){
				lNo=RunV.gRacDistance-i;
				if(lNo>=0){
					if(lFinishView){
						lX=(lNo*100-(lMaxDis-PubF.gWidth*10))*2;
					}else{
						lX=(lNo*100-(lMaxDis-(long)9800))*2;
					}
					lPosY=PubF.gWidth-2-PubF.Int(lX/20);
					if(lPosY>PubF.gWidth-2){
						lPosY=PubF.gWidth-2;
					}
					
					if(lPosY>=20 && lPosY<PubF.gWidth-2){
						PubF.DrawSimpleTexture(TexMM_Line, (int)lPosY, 7);
					}
				}
				i=i+20;
			}

			j=1;
			while(j<=RunV.gNoofRacingHorse){
				// Scratched runners get no marker on the map.
				if(StartupF.gSRunScratch[RunV.gRacNo,j]==0){
					if(lFinishView){
						lX=(float)((RunV.gRacRunHor[j]-(lMaxDis-PubF.gWidth*10))*2);
					}else{
						lX=(float)((RunV.gRacRunHor[j]-(lMaxDis-(long)9800))*2);
					}
					lPosY=PubF.gWidth-40-4-PubF.Int(lX/20);
					if(lPosY>PubF.gWidth-40-4){
						lPosY=PubF.gWidth-40-4;
					}
					
					// Stretches each runner's gap from the leader by 2.2 so that close runners
					// separate. Example: leader at 400 and runner at 390 gives 400+(-10)*2.2=378.
					lPosY=lPosX+(lPosY-lPosX)*(float)2.2;
					// The vertical position comes from gRacRunVer. A 1000 race divides by 39 and
					// subtracts 7. Any other distance divides by 16, adds 7 and caps the result at
					// 62.
					if(RunV.gRacDistance==1000){
						lX2=PubF.Int(RunV.gRacRunVer[j]/39)-7;
					}else{
						lX2=PubF.Int(RunV.gRacRunVer[j]/16)+7;
						if(lX2>62){lX2=62;}
					}
					
					// The focused runner's position is only stored here and drawn after the loop,
					// so its marker sits above all the others.
					if(j==lRunViewerFocusHorse){
						lPosX1=lPosY;
						lPosY1=lX2;
					}else if(lPosY>0){
						// When gRacRunWind is 2 or less, an extra TexMM_OtherP marker is drawn
						// before the number, so the number shows on top of it.
						if(RunV.gRacRunWind[j]<=2){
							PubF.DrawSimpleTexture(TexMM_OtherP, (int)(20+lPosY), (int)lX2, 40, 40);
						}
						
						PubF.DrawSimpleTexture(TexMM_No[j], (int)(20+lPosY), (int)lX2, 40, 40);
					}
				}
				j++;
			}
			
			// A focus value of 0 means no runner is focused, so only the ordinary markers appear.
			if(lRunViewerFocusHorse>0){
				if(RunV.gRacRunWind[lRunViewerFocusHorse]<=2){
					PubF.DrawSimpleTexture(TexMM_Mine, (int)(20+lPosX1), (int)lPosY1, 40, 40);
				}
				PubF.DrawSimpleTexture(TexMM_No[lRunViewerFocusHorse], (int)(20+lPosX1), (int)lPosY1, 40, 40);
			}
		}
	}
	
	public virtual void Draw_RacingResult(){
		int i,j,k;
		
		// Draws the static table background: a heading and seven 86-pixel bars starting at y=118,
		// each bar covering two of the 43-pixel result rows.
		GUI.DrawTexture(PubF.ARect(0,0,TexResult_heading.width,TexResult_heading.height), TexResult_heading, ScaleMode.StretchToFill, false, 0);
		
		i=1;
		while(i<=7){
			GUI.DrawTexture(PubF.ARect(0,118+(i-1)*86,TexResult_bar.width,TexResult_bar.height), TexResult_bar, ScaleMode.StretchToFill, false, 0);	
			i++;
		}
		
		j=1;
		k=1;
		// Runs over as many rows as there are unscratched runners. For each row k whose gSRunStrNo
		// is positive it alternates between bar1 and bar2, using j as the toggle.
		while(k<=RunV.gNoofRacingHorse-RunV.gRacNoofScratch){
			if(StartupF.gSRunStrNo[RunV.gRacNo,k]>0){
				if(j==1){
					GUI.DrawTexture(PubF.ARect(0,118+(k-1)*43,TexResult_bar1.width,TexResult_bar1.height), TexResult_bar1, ScaleMode.StretchToFill, false, 0);	
					j=2;
				}else{
					GUI.DrawTexture(PubF.ARect(0,118+(k-1)*43,TexResult_bar2.width,TexResult_bar2.height), TexResult_bar2, ScaleMode.StretchToFill, false, 0);
					j=1;
				}
			}
			k++;
		}
		
		lFinishStep=4;
		
	}
	
	public virtual void DisplayRacingResult(){
		int i, j, k;
		string lWinDisStr = default(string), lDistanceStr="", lVenueStr="";
		long lWinDis;
		
		// The venue and race line is drawn only for race 0 or when gStrNo is set, and only when
		// the race date is non-empty.
		if(StartupF.gStrNo!=0 || RunV.gRacNo==0){
			if(StartupF.gSRacDate[RunV.gRacNo]!=string.Empty && StartupF.gSRacDate[RunV.gRacNo]!=null){
				var lDate=DateTime.Parse(StartupF.gSRacDate[RunV.gRacNo]);
				
				lVenueStr=string.Empty;
				// Race 0 gets fixed venue text and no date or time. Other races show the venue,
				// the track, the date as d/m/yy and the time split from gSRacTime, so "1430" shows
				// as 14:30.
				if(RunV.gRacNo==0){
					if(RunV.gLang==1){
						lVenueStr+=@"Sha Tin (Turf) ";
					}else{
						lVenueStr+=@"沙田 (草地) ";
					}
				}else{
					if(RunV.gLang==1){
						lVenueStr+=StartupF.gStrEngVenue+" ("+StartupF.gSRacETrack[RunV.gRacNo]+") ";
					}else{
						lVenueStr+=StartupF.gStrChiVenue+" ("+StartupF.gSRacCTrack[RunV.gRacNo]+") ";
					}
				}
				
				if(RunV.gRacNo!=0){
					lVenueStr+=lDate.Day+"/"+lDate.Month+"/"+PubF.Right(lDate.Year+"",2)+" "+PubF.Left(StartupF.gSRacTime[RunV.gRacNo],2)+":"+PubF.Right(StartupF.gSRacTime[RunV.gRacNo],2);
				}
				
				lDistanceStr=string.Empty;
				if(RunV.gLang==1){
					if(RunV.gRacNo>0){
						lDistanceStr+=@"Race "+(RunV.gRacNo+"")+", ";
					}
					lDistanceStr+=StartupF.gSRacEClass[RunV.gRacNo]+", ";
					lDistanceStr+=StartupF.gSRacDistance[RunV.gRacNo]+@"M";
				}else{
					if(RunV.gRacNo>0){
						lDistanceStr+=@"場次 "+(RunV.gRacNo+"")+", ";
					}
					lDistanceStr+=StartupF.gSRacCClass[RunV.gRacNo]+", ";
					lDistanceStr+=StartupF.gSRacDistance[RunV.gRacNo]+@"米";
				}
				
				// Chinese text starts at x=30 rather than 19.
				if(RunV.gLang==1){
					PubF.DrawText(lVenueStr, 19, 5, 800, 30, 1.2f, 1.1f, Color.yellow, Color.white, 3);
					PubF.DrawText(lDistanceStr, 19, 37, 800, 30, 1.2f, 1.1f, Color.yellow, Color.white, 3);
				}else{
					PubF.DrawText(lVenueStr, 30, 5, 800, 30, 1.2f, 1.1f, Color.yellow, Color.white, 3);
					PubF.DrawText(lDistanceStr, 30, 37, 800, 30, 1.2f, 1.1f, Color.yellow, Color.white, 3);
				}
			}
		}
		
		PubF.DrawText(lSanTime, 575, 37, 800, 30, 1.2f, 1.1f, new Color((float)0.9,(float)0.9,(float)0.9,(float)0.9), Color.white, 3);
		
		// i is the finishing place and k=gRacRunResult[i] is the runner in that place. Each row's
		// y position is set by the place.
		i=1;
		lWinDis=0;
		while(i<=RunV.gNoofRacingHorse){
			k=(int)RunV.gRacRunResult[i];
			
			if(StartupF.gSRunStrNo[RunV.gRacNo,k]>0 && StartupF.gSRunScratch[RunV.gRacNo,k]==0){
				PubF.DrawText(i+"", 0, 118+(i-1)*43, 76, 43, 1.1f, 1.1f, Color.yellow, Color.white, 4);
				PubF.DrawText(k+"", 76, 118+(i-1)*43, 75, 43, 1.1f, 1.1f, new Color(1,1,1,(float)0.9), Color.white, 4);
				if(RunV.gLang==1){
					PubF.DrawText(StartupF.gSRunHorEName[RunV.gRacNo, k], 152, 118+(i-1)*43, 348, 43, 0.9f, 1.1f, new Color(1,1,1,(float)0.9), Color.white, 4);
				}else{
					PubF.DrawText(StartupF.gSRunHorCName[RunV.gRacNo, k], 152, 118+(i-1)*43, 348, 43, 1.3f, 1.2f, new Color(1,1,1,(float)0.9), Color.white, 4);
				}
				
				// lDistanceStr is reused here as the weight allowance suffix "(-n)" appended to
				// the jockey's name. It is left empty when there is no allowance.
				lDistanceStr=string.Empty;
				if(StartupF.gSRunLessWeight[RunV.gRacNo,k]!=0){
					lDistanceStr="(-"+StartupF.gSRunLessWeight[RunV.gRacNo,k]+")";
				}
				
				if(RunV.gLang==1){
					PubF.DrawText(StartupF.gSRunJockeyEName[RunV.gRacNo, k]+lDistanceStr, 500, 118+(i-1)*43, 218, 43, 0.9f, 1.1f, new Color(1,1,1,(float)0.9), Color.white, 4);
				}else{
					PubF.DrawText(StartupF.gSRunJockeyCName[RunV.gRacNo, k]+lDistanceStr, 500, 118+(i-1)*43, 218, 43, 1.3f, 1.2f, new Color(1,1,1,(float)0.9), Color.white, 4);
				}
				PubF.DrawText(StartupF.gSRunHandWeight[RunV.gRacNo, k]+"", 718, 118+(i-1)*43, 70, 43, 1.1f, 1.1f, new Color(1,1,1,(float)0.9), Color.white, 4);
				PubF.DrawText(StartupF.gSRunDraw[RunV.gRacNo, k]+"", 789, 118+(i-1)*43, 78, 43, 1.1f, 1.1f, new Color(1,1,1,(float)0.9), Color.white, 4);
				// lWinDis adds up the gap recorded for the runner one place ahead, giving the
				// total margin behind the winner. That total is shown as a margin and also turned
				// into a time based on the winner's time. The winner's own row shows its raw time
				// instead.
				if(i>1){
					j=RunV.gRacRunResult[i-1];
					
					lWinDis=lWinDis+RunV.gRacRunWinDistance[j];
					lWinDisStr=RunF.getWinDistance(lWinDis, RunV.gLang);
					
					PubF.DrawText(lWinDisStr, 868, 118+(i-1)*43, 205, 43, 1.2f, 1.1f, new Color(1,1,1,(float)0.9), Color.white, 4);
					PubF.DrawText(DisplayFinishTime(lWinDis,RunV.gRacRunTime[RunV.gRacRunResult[1]]), 1073, 118+(i-1)*43, 207, 43, 1.2f, 1.1f, new Color(1,1,1,(float)0.9), Color.white, 4);
				}else{
					PubF.DrawText(DispRacTime(RunV.gRacRunTime[k], 2), 1073, 118+(i-1)*43, 207, 43, 1.2f, 1.1f, new Color(1,1,1,(float)0.9), Color.white, 4);
				}
			}
			i++;
		}
	}
	
	/// <summary>
	/// Turns a margin behind the winner into a finish time string. A margin of 9999 or more (a
	/// runner placed by the cut-off) gives an empty string.
	/// </summary>
	public virtual string DisplayFinishTime(long lWinDistance, long lFirstHorseTime){
		string lFinishTime=null;
		double lTime;
		double lMin;
		double lSec;
		string lFinishMin;
		string lFinishSec;
		string lFinishMinSec;
		double lMinSec;
		float lWinDis;
		
		if(lWinDistance>=9999){
			lFinishTime=string.Empty;
		}else{
			lWinDis=lWinDistance;
			// Each 320 margin units add 160 ms. Example: a winner time of 83450 with a margin of
			// 640 gives 83770, which yields minutes 1, seconds 23 and the last three digits 770,
			// shown as "1:23.77".
			lTime=lFirstHorseTime+(lWinDis/320)*160;
			lTime=PubF.Round((float)lTime,0);
			
			lMin=PubF.Int(lTime/1000/60);
			lFinishMin=lMin.ToString();
			
			lSec=PubF.Int(lTime/1000)%60;
			lFinishSec=lSec.ToString();
			
			lMinSec=PubF.Val(PubF.Right(PubF.CStr(lTime),3));
			lFinishMinSec=PubF.Right("000"+lMinSec,3);
			
			// Under one minute the seconds are not zero-padded, so 58770 shows as "58.77".
			if(!(lMin<=0)){
				lFinishSec=PubF.Right("0"+lFinishSec.ToString(),2);
				lFinishTime=lFinishMin+":"+lFinishSec+"."+PubF.Left(lFinishMinSec,2);
			}else{
				lFinishTime=lFinishSec+"."+PubF.Left(lFinishMinSec,2);
			}
		}
		
		return lFinishTime;
	}
	
	public virtual void MouseUp(){
		int i;		
		Event e=Event.current;
		
		// Runs once per GUI event. A press counts only when the left button is released this
		// frame; otherwise the call only updates hover highlights.
		lPressPos.x=e.mousePosition.x;
		lPressPos.y=e.mousePosition.y;
		
		lButtonUp=false;
		if(Input.GetMouseButtonUp(0)){
			lButtonUp=true;
		}else{
			// On touch devices 1 and 2 with no touches, the position is moved off-screen to
			// (-100,-100) so that no hover highlight stays lit.
			if (PubF.gDevice==1 || PubF.gDevice==2) {
				if (Input.touchCount==0){
					lPressPos.x=-100;
					lPressPos.y=-100;
				}
			}
			PubF.gButUpLastStr="";
		}
		
		// isPress stops the checks after the first button that reacts, whether by a click or a
		// hover, within one call. The order of the checks below sets the priority.
		isPress=false;

		// While lShareStatus is positive, no button is handled.
		if(lShareStatus>0){
			
		}else if(RaceCard.gDisplayErrMsg){
			if(isPress==false && lButtonUp && PubF.isButtonUp(ButMessageQuit, lPressPos.x, lPressPos.y, "ButMessageQuit", RunV.gTimeElapsed)){
				lPressHold=1000;
				RaceCard.gDisplayErrMsg=false;
				SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
				isPress=true;
			}
		}else if(lResultScreen && !(lPressHold>0)){
			if(isPress==false){
				// Back is live with no tutorial open, or when the tutorial is at step 5 or 11.
				if(StartupF.gShowHowToPlay==0 || (StartupF.gShowHowToPlay==1 && (StartupF.gHowToPlayStep==5 || StartupF.gHowToPlayStep==11))){
					if(lButtonUp && PubF.isButtonUp(ButCloseResult, lPressPos.x, lPressPos.y, "ButCloseResult", RunV.gTimeElapsed)){
						SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
						
						// Stores the first three places in the tip line or the user input,
						// depending on gSelectTip. Only the system tip path calls PrefsSave.
						if(RaceCard.gSelectTip==1){
							RaceCard.SaveResultToSysTipStr(StartupF.gSysTempTipNo[RaceCard.gCurTipLineNo], RunV.gRacNo, RunV.gRacRunResult[1], RunV.gRacRunResult[2], RunV.gRacRunResult[3], false);
							StartupF.PrefsSave();
						}else if(RaceCard.gSelectTip==2){
							RaceCard.SaveResultToUserInputStr(RaceCard.gCurUserInputNo, RunV.gRacNo, RunV.gRacRunResult[1], RunV.gRacRunResult[2], RunV.gRacRunResult[3], false);
						}
						
						// The sound setting is written to PlayerPrefs only when it differs from
						// lDefStopSound.
						if(lDefStopSound!=SoundF.gStopSound){
							PlayerPrefs.SetInt("StopSound", SoundF.gStopSound);
							PlayerPrefs.Save();
						}
						
						lBackLoading=true;
						
						lPressHold=1000;
						isPress=true;
					}else if(PubF.isMouseOver(ButCloseResult, lPressPos.x, lPressPos.y)){
						GUI.DrawTexture(PubF.ARect(1195,3,TexResult_back_light.width,TexResult_back_light.height),TexResult_back_light,ScaleMode.StretchToFill,true,0);
						StartupF.DrawTagMouseOver((int)ButCloseResult.xMin, (int)ButCloseResult.yMin, "Back", "返回");
						isPress=true;
					}
				}
				
				// Tutorial on race 0: Next moves step 4 to step 5, and Close ends the tutorial at
				// step 4 or 11. Step 5 is covered by the check after this block.
				if(isPress==false && RunV.gRacNo==0 && StartupF.gShowHowToPlay==1){
					if(StartupF.gHowToPlayStep==4 || StartupF.gHowToPlayStep==11){
						if(StartupF.gHowToPlayStep==4 && lButtonUp && PubF.isButtonUp(ButHowToPlayNext, lPressPos.x, lPressPos.y, "ButHowToPlayNext", RunV.gTimeElapsed)){
							StartupF.gHowToPlayStep=5;
							SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
							isPress=true;
						}
						
						if(lButtonUp && PubF.isButtonUp(ButHowToPlayClose, lPressPos.x, lPressPos.y, "ButHowToPlayClose", RunV.gTimeElapsed)){
							StartupF.ClearHowToPlayTexture();
							StartupF.gShowHowToPlay=0;
							SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
							isPress=true;
						}
					}
				}
				
				if(isPress==false && RunV.gRacNo==0 && StartupF.gShowHowToPlay==1 && StartupF.gHowToPlayStep==5 && lButtonUp && PubF.isButtonUp(ButHowToPlayClose, lPressPos.x, lPressPos.y, "ButHowToPlayClose", RunV.gTimeElapsed)){
					StartupF.ClearHowToPlayTexture();
					StartupF.gShowHowToPlay=0;
					SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
					isPress=true;
				}
			}
		}else{
			// Focus boxes respond only after the last runner in the running order has moved and until
			// the leader is 50 m past gRacLastDistance[1].
			if(isPress==false && !(RunV.gRacRunHor[RunV.gRacRunSortHor[RunV.gNoofRacingHorse-RunV.gRacNoofScratch]]<=0) && !(RunV.gRacRunHor[RunV.gRacRunSortHor[1]]>=(RunV.gRacLastDistance[1]+5000))){
				// Box slot i stands for whichever runner is currently i-th in gRacRunSortHor, not
				// a fixed runner. Clicking the box of the focused runner again clears the focus to
				// 0.
				for(i=1; i<=RunV.gNoofRacingHorse; i++){
					if(lButtonUp && PubF.isButtonUp(ButRace_box_no[i], lPressPos.x, lPressPos.y, "Race_Box_no"+i, RunV.gTimeElapsed)){
						if(lRunViewerFocusHorse==RunV.gRacRunSortHor[i]){
							lRunViewerFocusHorse=0;
						}else{
							lRunViewerFocusHorse=(int)RunV.gRacRunSortHor[i];
						}
						
						SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
						
						lPressHold=1000;
						isPress=true;
						break;
					}else if(PubF.isMouseOver(ButRace_box_no[i], lPressPos.x, lPressPos.y)){
						DrawRaceBoxMouseOver(i);
						isPress=true;
						break;
					}
				}
			}
			
			if(isPress==false){
				// Turning sound off also stops every sound that is playing.
				if(lButtonUp && PubF.isButtonUp(ButSoundOnOff, lPressPos.x, lPressPos.y, "ButSoundOnOff", RunV.gTimeElapsed)){
					if(SoundF.gStopSound==0){
						SoundF.gStopSound=1;
						SoundF.StopAllSound();
					}else{
						SoundF.gStopSound=0;
					}
					SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
					lPressHold=1000;
					isPress=true;
				}else if(PubF.isMouseOver(ButSoundOnOff, lPressPos.x, lPressPos.y)){
					GUI.DrawTexture(new Rect(ButSoundOnOff.xMin,ButSoundOnOff.yMin,PubF.AWidth(TexRace_music_light.width),PubF.AHeight(TexRace_music_light.height)),TexRace_music_light,ScaleMode.StretchToFill,true,0);
					isPress=true;
				}
			}
			
			if(isPress==false){
				if(lButtonUp && PubF.isButtonUp(ButPauseOnOff, lPressPos.x, lPressPos.y, "ButPauseOnOff", RunV.gTimeElapsed)){
					// Pausing freezes every horse and jockey animator and moves the turf and mud
					// particles to y=-1000 to hide them. Unpausing here only clears the flag.
					if(!lProgramPause){
						lProgramPause=true;
						for(i=1; i<=RunV.gNoofRacingHorse; i++){
							gRunHorseAnimator[i].speed=0;
							gRunJockeyAnimator[i].speed=0;
							
							if(gRunningGrass_Particle[i]!=null){
								gRunningGrass_Particle[i].transform.position=new Vector3(0, -1000, 0);
							}
							if(gRunningMuddy_Particle[i]!=null){
								gRunningMuddy_Particle[i].transform.position=new Vector3(0, -1000, 0);
							}
						}
					}else{
						lProgramPause=false;
					}
					SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
					lPressHold=1000;
					isPress=true;
				}else if(PubF.isMouseOver(ButPauseOnOff, lPressPos.x, lPressPos.y)){
					GUI.DrawTexture(new Rect(ButPauseOnOff.xMin,ButPauseOnOff.yMin,PubF.AWidth(TexRace_play_pause_light.width),PubF.AHeight(TexRace_play_pause_light.height)),TexRace_play_pause_light,ScaleMode.StretchToFill,true,0);
					isPress=true;
				}
			}
			
			// Last 200 can be used only once, since nothing here resets lLast200. It is offered
			// only while the leader has moved and has not yet reached gRacLastDistance[2].
			if(isPress==false && lLast200==false && !(RunV.gRacRunHor[RunV.gRacRunSortHor[1]]<=0) && !(RunV.gRacRunHor[RunV.gRacRunSortHor[1]]>=RunV.gRacLastDistance[2])){
				if(lButtonUp && PubF.isButtonUp(ButLast200, lPressPos.x, lPressPos.y, "ButLast200", RunV.gTimeElapsed)){
					lLast200=true;
					SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
					lPressHold=1000;
					isPress=true;
				}else if(PubF.isMouseOver(ButLast200, lPressPos.x, lPressPos.y)){
					GUI.DrawTexture(new Rect(ButLast200.xMin,ButLast200.yMin,PubF.AWidth(TexRace_last200m_light.width),PubF.AHeight(TexRace_last200m_light.height)),TexRace_last200m_light,ScaleMode.StretchToFill,true,0);
					isPress=true;
				}
			}

			if(isPress==false){
				if(lButtonUp && PubF.isButtonUp(ButCloseOnOff, lPressPos.x, lPressPos.y, "ButCloseOnOff", RunV.gTimeElapsed)){
					// Close clears the pause before setting lProgramClose.
					lProgramPause=false;
					lProgramClose=true;
					SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false);
					lPressHold=1000;
					isPress=true;
				}else if(PubF.isMouseOver(ButCloseOnOff, lPressPos.x, lPressPos.y)){
					GUI.DrawTexture(new Rect(ButCloseOnOff.xMin,ButCloseOnOff.yMin,PubF.AWidth(TexRace_cancel_light.width),PubF.AHeight(TexRace_cancel_light.height)),TexRace_cancel_light,ScaleMode.StretchToFill,true,0);
					isPress=true;
				}
			}
		}
		
		// When nothing was clicked or hovered, the pop-menu hover interval is reset.
		if(isPress==false){
			StartupF.PopMenuMouseOverInterval=0;
		}
	}
	
	public virtual void DrawRaceBoxMouseOver(int lBoxNo){
		// Draws the highlight at the box's top-left corner, sized through AWidth and AHeight.
		GUI.DrawTexture(new Rect(ButRace_box_no[lBoxNo].xMin,ButRace_box_no[lBoxNo].yMin,PubF.AWidth(TexRace_box_light.width),PubF.AHeight(TexRace_box_light.height)),TexRace_box_light,ScaleMode.StretchToFill,true,0);
	}
	
}
