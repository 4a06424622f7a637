/*
 * Builds the screen rectangles for the race card's toolbar, race picker, runner grid, popup lists,
 * help, save, tips and login panels, and draws highlight overlays on the runner grid. Init_Button
 * is the only code here that sets these rectangles, and both draw methods read them by row index,
 * so the layout must be built before drawing. Rows and entries are 1-based, and index 0 of each
 * array is never set. DrawSelectGrid paints the lasting marks on rows flagged in the current
 * column's lSel array. DrawSelectGridMouseOver paints the hover highlight for one row and, once
 * its delay counter passes 1000, a zoomed tag showing that runner's value read from StartupF
 * arrays by RunV.gRacNo and row.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;

public partial class RaceCard : MonoBehaviour
{
	/// <summary>
	/// Every coordinate is a fixed number passed through PubF.ALeft, ATop, AWidth or AHeight.
	/// Calling this again rebuilds all rectangles from the same numbers and keeps no earlier
	/// layout.
	/// </summary>
	public virtual void Init_Button()
	{
		int i;
		
		// Input.ResetInputAxes zeroes Unity's input axes, so axis values held from before this
		// layout do not carry into the new screen. With multi-touch off, Unity reports a single
		// touch.
		Input.ResetInputAxes();
		Input.multiTouchEnabled = false;
		
		// The shared PubF button fields are cleared before any rectangle is set, so this screen
		// starts from a zero interval and no last string.
		PubF.gButLastStr="";
		PubF.gButInterval=0;
	
		// The toolbar runs left to right: DefaultTips 571, Help 661, SelectRace 749, Save 837,
		// SelectAll 927, Undo 1015, Run 1105 and Back 1195, about 88 to 90 apart. Help alone sits
		// at top 5 rather than 0, and Back is 72 wide rather than 70.
		ButHelp = new Rect(PubF.ALeft(661),PubF.ATop(5),PubF.AWidth(70),PubF.AHeight(75));
		
		ButSelectRace = new Rect(PubF.ALeft(749),PubF.ATop(0),PubF.AWidth(70),PubF.AHeight(75));
		ButDefaultTips = new Rect(PubF.ALeft(571),PubF.ATop(0),PubF.AWidth(70),PubF.AHeight(75));
		
		ButSave = new Rect(PubF.ALeft(837),PubF.ATop(0),PubF.AWidth(70),PubF.AHeight(75));
		ButSelectAll = new Rect(PubF.ALeft(927),PubF.ATop(0),PubF.AWidth(70),PubF.AHeight(75));
		ButUndo = new Rect(PubF.ALeft(1015),PubF.ATop(0),PubF.AWidth(70),PubF.AHeight(75));
		ButRun = new Rect(PubF.ALeft(1105),PubF.ATop(0),PubF.AWidth(70),PubF.AHeight(75));
		ButBack = new Rect(PubF.ALeft(1195),PubF.ATop(0),PubF.AWidth(72),PubF.AHeight(75));
		
		// Race buttons form two columns, odd numbers at left 640 and even numbers at 832. Rows
		// step 78 down from top 137, so races 11 and 12 sit at 527.
		ButRaceNo[1] = new Rect(PubF.ALeft(640),PubF.ATop(137),PubF.AWidth(179),PubF.AHeight(74));
		ButRaceNo[2] = new Rect(PubF.ALeft(832),PubF.ATop(137),PubF.AWidth(179),PubF.AHeight(74));
		
		ButRaceNo[3] = new Rect(PubF.ALeft(640),PubF.ATop(215),PubF.AWidth(179),PubF.AHeight(74));
		ButRaceNo[4] = new Rect(PubF.ALeft(832),PubF.ATop(215),PubF.AWidth(179),PubF.AHeight(74));
		
		ButRaceNo[5] = new Rect(PubF.ALeft(640),PubF.ATop(293),PubF.AWidth(179),PubF.AHeight(74));
		ButRaceNo[6] = new Rect(PubF.ALeft(832),PubF.ATop(293),PubF.AWidth(179),PubF.AHeight(74));
		
		ButRaceNo[7] = new Rect(PubF.ALeft(640),PubF.ATop(371),PubF.AWidth(179),PubF.AHeight(74));
		ButRaceNo[8] = new Rect(PubF.ALeft(832),PubF.ATop(371),PubF.AWidth(179),PubF.AHeight(74));
		
		ButRaceNo[9] = new Rect(PubF.ALeft(640),PubF.ATop(449),PubF.AWidth(179),PubF.AHeight(74));
		ButRaceNo[10] = new Rect(PubF.ALeft(832),PubF.ATop(449),PubF.AWidth(179),PubF.AHeight(74));
		
		ButRaceNo[11] = new Rect(PubF.ALeft(640),PubF.ATop(527),PubF.AWidth(179),PubF.AHeight(74));
		ButRaceNo[12] = new Rect(PubF.ALeft(832),PubF.ATop(527),PubF.AWidth(179),PubF.AHeight(74));
		
		// The back button lies under the race grid: the last row ends at 527 + 74 = 601, and this
		// button starts at 627.
		ButSelectRaceBack = new Rect(PubF.ALeft(969),PubF.ATop(627),PubF.AWidth(52),PubF.AHeight(40));
		
		// Grid row i has top 118 + (i-1)*43, so row 3 is at 204. All cells in a row share that top
		// and height 43 and differ only by left edge. The loop is bounded by ButDraw.Length, so
		// every other per-row array filled here must be at least that long, or indexing throws
		// IndexOutOfRangeException.
		for(i=1;i<ButDraw.Length;i++)
		{
				ButHorseName[i] = new Rect(PubF.ALeft(0),PubF.ATop(118+(i-1)*43),PubF.AWidth(402),PubF.AHeight(43));
				ButDraw[i] = new Rect(PubF.ALeft(402),PubF.ATop(118+(i-1)*43),PubF.AWidth(80),PubF.AHeight(43));
				
				ButWeight[i] = new Rect(PubF.ALeft(483),PubF.ATop(118+(i-1)*43),PubF.AWidth(64),PubF.AHeight(43));
				ButJockey[i] = new Rect(PubF.ALeft(549),PubF.ATop(118+(i-1)*43),PubF.AWidth(220),PubF.AHeight(43));
				
				ButAbility[i] = new Rect(PubF.ALeft(770),PubF.ATop(118+(i-1)*43),PubF.AWidth(98),PubF.AHeight(43));
				ButMinDistance[i] = new Rect(PubF.ALeft(868),PubF.ATop(118+(i-1)*43),PubF.AWidth(82),PubF.AHeight(43));
				ButMaxDistance[i] = new Rect(PubF.ALeft(962),PubF.ATop(118+(i-1)*43),PubF.AWidth(82),PubF.AHeight(43));
				ButCondition[i] = new Rect(PubF.ALeft(1047),PubF.ATop(118+(i-1)*43),PubF.AWidth(110),PubF.AHeight(43));
				ButRunningMethod[i] = new Rect(PubF.ALeft(1158),PubF.ATop(118+(i-1)*43),PubF.AWidth(121),PubF.AHeight(43));	
		}
		
		// The draw popup entries line up with the grid rows, just left of the draw column at 402.
		for(i=1;i<ButPopDraw.Length;i++)
		{
			ButPopDraw[i]= new Rect (PubF.ALeft(278),PubF.ATop(118+(i-1)*43),PubF.AWidth(123),PubF.AHeight(43));
		}
		
		// After 14 entries the weight popup wraps into a second column at left 672, with top
		// restarting from 118. Entry 15 lands at 118 and entry 16 at 161.
		for(i=1;i<ButPopWeight.Length;i++)
		{
				if (i<=14) 
				{
					ButPopWeight[i] = new Rect(PubF.ALeft(549),PubF.ATop(118+(i-1)*43),PubF.AWidth(123),PubF.AHeight(43));			
				}
				else
				{
					ButPopWeight[i] = new Rect(PubF.ALeft(672),PubF.ATop(118+(i-15)*43),PubF.AWidth(123),PubF.AHeight(43));					
				}
				
		}
		
		// This uses the same wrap at 14 as the weight popup, with columns at 772 and 998.
		for(i=1;i<ButPopJockey.Length;i++)
		{
				if (i<=14) 
				{
					ButPopJockey[i] = new Rect(PubF.ALeft(772),PubF.ATop(118+(i-1)*43),PubF.AWidth(176),PubF.AHeight(43));					
				}
				else
				{
					ButPopJockey[i] = new Rect(PubF.ALeft(998),PubF.ATop(118+(i-15)*43),PubF.AWidth(176),PubF.AHeight(43));					
				}
		}
		
		
		for(i=1;i<ButPopCondition.Length;i++)
		{
			ButPopCondition[i]= new Rect (PubF.ALeft(926),PubF.ATop(118+(i-1)*43),PubF.AWidth(226),PubF.AHeight(43));
		}
				
		// Distance entries are double height, 86, so entry 2 is at 204. ButPopMaxDistance is
		// indexed up to ButPopMinDistance.Length, so it must be at least that long.
		for(i=1;i<ButPopMinDistance.Length;i++)
		{
				ButPopMinDistance[i] = new Rect(PubF.ALeft(642),PubF.ATop(118+(i-1)*86),PubF.AWidth(226),PubF.AHeight(86));
				ButPopMaxDistance[i] = new Rect(PubF.ALeft(1051),PubF.ATop(118+(i-1)*86),PubF.AWidth(226),PubF.AHeight(86));
		}
		
		// The ability list starts at 204, directly under ButPopAbilityUp (118 + 86 = 204). Row 10
		// would span 591 to 634, just above ButPopAbilityDown at 635.
		for(i=1;i<ButPopAbility.Length;i++)
		{
				ButPopAbility[i] = new Rect(PubF.ALeft(547),PubF.ATop(204+(i-1)*43),PubF.AWidth(226),PubF.AHeight(43));
		}
		
		ButPopAbilityUp = new Rect(PubF.ALeft(547),PubF.ATop(118),PubF.AWidth(226),PubF.AHeight(86));
		ButPopAbilityDown = new Rect(PubF.ALeft(547),PubF.ATop(635),PubF.AWidth(226),PubF.AHeight(86));
		
		for(i=1;i<ButPopRunningMethod.Length;i++)
		{
				ButPopRunningMethod[i] = new Rect(PubF.ALeft(932),PubF.ATop(118+(i-1)*86),PubF.AWidth(226),PubF.AHeight(86));
		}
		
		// The three case panels sit side by side, each 424 wide. The first ends at 430, so it
		// overlaps the second, which starts at 427, by 3.
		ButCase1 = new Rect(PubF.ALeft(6),PubF.ATop(479),PubF.AWidth(424),PubF.AHeight(243));
		ButCase2 = new Rect(PubF.ALeft(427),PubF.ATop(479),PubF.AWidth(424),PubF.AHeight(243));
		ButCase3 = new Rect(PubF.ALeft(852),PubF.ATop(479),PubF.AWidth(424),PubF.AHeight(243));
		
		ButHowToPlayNext = new Rect(PubF.ALeft(1129),PubF.ATop(666),PubF.AWidth(154),PubF.AHeight(52));
		ButHowToPlayClose = new Rect(PubF.ALeft(1220),PubF.ATop(450),PubF.AWidth(60),PubF.AHeight(80));
		
		ButHelp1 = new Rect(PubF.ALeft (329),PubF.ATop(242),PubF.AWidth(550),PubF.AHeight(115));
		ButHelp2 = new Rect(PubF.ALeft (329),PubF.ATop(364),PubF.AWidth(550),PubF.AHeight(115));
		ButHelpMainClose = new Rect(PubF.ALeft(947),PubF.ATop(210),PubF.AWidth(63),PubF.AHeight(70));			
		
		
		ButHelpClose = new Rect(PubF.ALeft(1181),PubF.ATop(30),PubF.AWidth(75),PubF.AHeight(60));
		
		ButHelpLeft = new Rect(PubF.ALeft(47),PubF.ATop(619),PubF.AWidth(106),PubF.AHeight(60));
		ButHelpRight = new Rect(PubF.ALeft(1150),PubF.ATop(619),PubF.AWidth(106),PubF.AHeight(60));
		
		ButSaveYes = new Rect(PubF.ALeft(440),PubF.ATop(435),PubF.AWidth(150),PubF.AHeight(65));
		ButSaveNo = new Rect(PubF.ALeft(735),PubF.ATop(435),PubF.AWidth(150),PubF.AHeight(65));
		ButSaveClose = new Rect(PubF.ALeft(949),PubF.ATop(224),PubF.AWidth(62),PubF.AHeight(50));	
		
		ButCloseTips = new Rect(PubF.ALeft(689),PubF.ATop(615),PubF.AWidth(60),PubF.AHeight(60));
		
		// ButFBRefresh and ButFBLogout have the same rectangles as ButFriendRefresh and
		// ButFriendLogout below. ButFriendLogin has the same rectangle as ButFriendAddConfirm, so
		// a click inside one also lies inside its twin.
		ButFBRefresh = new Rect(PubF.ALeft(264),PubF.ATop(599),PubF.AWidth(48),PubF.AHeight(41));
		ButFBLogout = new Rect(PubF.ALeft(321),PubF.ATop(599),PubF.AWidth(48),PubF.AHeight(41));	
		ButFBLogin = new Rect(PubF.ALeft(310),PubF.ATop(302),PubF.AWidth(220),PubF.AHeight(56));	
			
		ButFriendLogin = new Rect(PubF.ALeft(267),PubF.ATop(384),PubF.AWidth(301),PubF.AHeight(44));
		ButFriendRegister = new Rect(PubF.ALeft(409),PubF.ATop(451),PubF.AWidth(158),PubF.AHeight(40));			
		ButFriendRefresh = new Rect(PubF.ALeft(264),PubF.ATop(599),PubF.AWidth(48),PubF.AHeight(41));
		ButFriendLogout = new Rect(PubF.ALeft(321),PubF.ATop(599),PubF.AWidth(48),PubF.AHeight(41));
		ButFriendAdd = new Rect(PubF.ALeft(381),PubF.ATop(599),PubF.AWidth(48),PubF.AHeight(41));
		ButFriendAddConfirm = new Rect(PubF.ALeft(267),PubF.ATop(384),PubF.AWidth(301),PubF.AHeight(44));
		ButFriendAddConfirmExit = new Rect(PubF.ALeft(459),PubF.ATop(454),PubF.AWidth(110),PubF.AHeight(40));
		
		ButRegisterOK = new Rect(PubF.ALeft(267),PubF.ATop(461),PubF.AWidth(157),PubF.AHeight(40));
		ButRegisterBack = new Rect(PubF.ALeft(464),PubF.ATop(461),PubF.AWidth(102),PubF.AHeight(40));
		
		ButMessageQuit = new Rect(PubF.ALeft(678),PubF.ATop(192),PubF.AWidth(60),PubF.AHeight(60));
		
		ButInputHintsClose = new Rect(PubF.ALeft(454),PubF.ATop(245),PubF.AWidth(66),PubF.AHeight(63));
		
		ButInputHintsClick = new Rect(PubF.ALeft(95),PubF.ATop(450),PubF.AWidth(66),PubF.AHeight(60));
		
		// The second tip tab is 8 lower than the first, at 93 rather than 85.
		ButSelectTip[1] = new Rect(PubF.ALeft(227),PubF.ATop(85),PubF.AWidth(165),PubF.AHeight(55));
		ButSelectTip[2] = new Rect(PubF.ALeft(396),PubF.ATop(93),PubF.AWidth(165),PubF.AHeight(55));
		
		// System tip rows step 43 down from top 182. Row 2 is at 225.
		for(i=1;i<ButSystemTip.Length;i++)
		{
			ButSystemTip[i] = new Rect(PubF.ALeft(272),PubF.ATop(182+(i-1)*43),PubF.AWidth(480),PubF.AHeight(43));
		}
		
		// User tip rows share the system rows' tops but are 400 wide, with a delete button at left
		// 709 on the same row. ButUserInputDelete must be at least as long as ButUserInputTip.
		for(i=1;i<ButUserInputTip.Length;i++)
		{
			ButUserInputTip[i] = new Rect(PubF.ALeft(272),PubF.ATop(182+(i-1)*43),PubF.AWidth(400),PubF.AHeight(43));
			ButUserInputDelete[i] = new Rect(PubF.ALeft(709),PubF.ATop(182+(i-1)*43),PubF.AWidth(53),PubF.AHeight(43));		
		}
	}
	
	/// <summary>
	/// This draws the lasting "_2" marks for column lSelGrid. A row is marked when its lSel flag
	/// for that column equals 1, and it gets the mark on both its horse name cell and the column
	/// cell. An lSelGrid value outside the eSelGrid cases draws nothing.
	/// </summary>
	public virtual void DrawSelectGrid()
	{
		int i;
		
		for(i=1;i<ButDraw.Length;i++)
		{
			// A row whose gSRunScratch entry for the current race is nonzero gets no mark, even if
			// its selection flag is 1.
			if (StartupF.gSRunScratch[RunV.gRacNo, i]==0) 
			{
				//Draw lSelGrid Effect
				switch(lSelGrid)
				{
					case (int)eSelGrid.Draw:
						if (lSelDraw[i]==1)
						{
							// Only the cell's top-left corner is used. Width and height come from
							// the texture's own size through AWidth/AHeight, not from the cell
							// Rect.
							GUI.DrawTexture(new Rect(ButHorseName[i].xMin,ButHorseName[i].yMin,PubF.AWidth(Texgrid_light_HorseName_2.width),PubF.AHeight(Texgrid_light_HorseName_2.height)), Texgrid_light_HorseName_2);
							GUI.DrawTexture(new Rect(ButDraw[i].xMin,ButDraw[i].yMin,PubF.AWidth(Texgrid_light_Draw_2.width),PubF.AHeight(Texgrid_light_Draw_2.height)), Texgrid_light_Draw_2);
						}
						break;
					case (int)eSelGrid.Hw:
						if (lSelWeight[i]==1)
						{
							GUI.DrawTexture(new Rect(ButHorseName[i].xMin,ButHorseName[i].yMin,PubF.AWidth(Texgrid_light_HorseName_2.width),PubF.AHeight(Texgrid_light_HorseName_2.height)), Texgrid_light_HorseName_2);
							GUI.DrawTexture(new Rect(ButWeight[i].xMin,ButWeight[i].yMin,PubF.AWidth(Texgrid_light_Wt_2.width),PubF.AHeight(Texgrid_light_Wt_2.height)), Texgrid_light_Wt_2);
						}
						break;
					case (int)eSelGrid.Jockey:
						if (lSelJockey[i]==1)
						{
							GUI.DrawTexture(new Rect(ButHorseName[i].xMin,ButHorseName[i].yMin,PubF.AWidth(Texgrid_light_HorseName_2.width),PubF.AHeight(Texgrid_light_HorseName_2.height)), Texgrid_light_HorseName_2);
							GUI.DrawTexture(new Rect(ButJockey[i].xMin,ButJockey[i].yMin,PubF.AWidth(Texgrid_light_Jockey_2.width),PubF.AHeight(Texgrid_light_Jockey_2.height)), Texgrid_light_Jockey_2);
						}
						break;
					case (int)eSelGrid.Ability:
						if (lSelAbility[i]==1)
						{							
							GUI.DrawTexture(new Rect(ButHorseName[i].xMin,ButHorseName[i].yMin,PubF.AWidth(Texgrid_light_HorseName_2.width),PubF.AHeight(Texgrid_light_HorseName_2.height)), Texgrid_light_HorseName_2);
							GUI.DrawTexture(new Rect(ButAbility[i].xMin,ButAbility[i].yMin,PubF.AWidth(Texgrid_light_Ability_2.width),PubF.AHeight(Texgrid_light_Ability_2.height)), Texgrid_light_Ability_2);
						}
						break;
					case (int)eSelGrid.MinDistance:
						if (lSelMinDistance[i]==1)
						{
							GUI.DrawTexture(new Rect(ButHorseName[i].xMin,ButHorseName[i].yMin,PubF.AWidth(Texgrid_light_HorseName_2.width),PubF.AHeight(Texgrid_light_HorseName_2.height)),Texgrid_light_HorseName_2);
							GUI.DrawTexture(new Rect(ButMinDistance[i].xMin,ButMinDistance[i].yMin,PubF.AWidth(Texgrid_light_Distance_2.width),PubF.AHeight(Texgrid_light_Distance_2.height)), Texgrid_light_Distance_2);
						}
						break;
					case (int)eSelGrid.MaxDistance:
						if (lSelMaxDistance[i]==1)
						{
							GUI.DrawTexture(new Rect(ButHorseName[i].xMin,ButHorseName[i].yMin,PubF.AWidth(Texgrid_light_HorseName_2.width),PubF.AHeight(Texgrid_light_HorseName_2.height)),Texgrid_light_HorseName_2);
							GUI.DrawTexture(new Rect(ButMaxDistance[i].xMin,ButMaxDistance[i].yMin,PubF.AWidth(Texgrid_light_Distance_2.width),PubF.AHeight(Texgrid_light_Distance_2.height)), Texgrid_light_Distance_2);
						}
						break;
					case (int)eSelGrid.Condition:
						if (lSelCondition[i]==1)
						{
							GUI.DrawTexture(new Rect(ButHorseName[i].xMin,ButHorseName[i].yMin,PubF.AWidth(Texgrid_light_HorseName_2.width),PubF.AHeight(Texgrid_light_HorseName_2.height)),Texgrid_light_HorseName_2);
							GUI.DrawTexture(new Rect(ButCondition[i].xMin,ButCondition[i].yMin,PubF.AWidth(Texgrid_light_Condition_2.width),PubF.AHeight(Texgrid_light_Condition_2.height)), Texgrid_light_Condition_2);
						}
						break;
					case (int)eSelGrid.RunningMethod:
						if (lSelRunningMethod[i]==1)
						{
							GUI.DrawTexture(new Rect(ButHorseName[i].xMin,ButHorseName[i].yMin,PubF.AWidth(Texgrid_light_HorseName_2.width),PubF.AHeight(Texgrid_light_HorseName_2.height)),Texgrid_light_HorseName_2);
							GUI.DrawTexture(new Rect(ButRunningMethod[i].xMin,ButRunningMethod[i].yMin,PubF.AWidth(Texgrid_light_Style_2.width),PubF.AHeight(Texgrid_light_Style_2.height)), Texgrid_light_Style_2);
						}
						break;
				}
			}
		}
	}	
	
	/// <summary>
	/// This draws the hover highlight for runner lGridNo in column lSelGrid. After the delay it
	/// also draws a zoomed tag with that runner's value. lGridNo is used as an index directly, so
	/// it must be a valid row for the Rect and race data arrays.
	/// </summary>
	public virtual void DrawSelectGridMouseOver(int lSelGrid,int lGridNo)
	{
		bool bZoom;
		
		bZoom=true;
		// The zoom tag waits until the counter reaches 1000. For example, with gTimeElapsed at 16
		// per call and the counter starting at 0, call 63 raises it from 992 to 1008 but still
		// shows no tag, and call 64 shows it. Nothing in this method resets the counter, so once
		// it reaches 1000 every later call zooms at once.
		if (SelectGridMouseOverInterval<1000)
		{
			SelectGridMouseOverInterval=SelectGridMouseOverInterval+RunV.gTimeElapsed;
			bZoom=false;
		}
		// GUI.color is set to white so the highlight textures draw untinted, and it is restored to
		// lDefaultColor at the end.
		GUI.color=Color.white;
		GUI.DrawTexture(new Rect(ButHorseName[lGridNo].xMin,ButHorseName[lGridNo].yMin,PubF.AWidth(Texgrid_light_HorseName.width),PubF.AHeight(Texgrid_light_HorseName.height)), Texgrid_light_HorseName);

		switch(lSelGrid)
		{
			case (int)eSelGrid.Draw:
				GUI.DrawTexture(new Rect(ButDraw[lGridNo].xMin,ButDraw[lGridNo].yMin,PubF.AWidth(Texgrid_light_Draw.width),PubF.AHeight(Texgrid_light_Draw.height)), Texgrid_light_Draw);
				if (bZoom==true) {DrawTag(lGridNo,ButDraw[lGridNo],TexS_ZOOM,(StartupF.gSRunDraw[RunV.gRacNo, lGridNo]).ToString(),172,115,242,137,Color.white,lDefaultColor,2,2);}
				break;
			case (int)eSelGrid.Hw:
				GUI.DrawTexture(new Rect(ButWeight[lGridNo].xMin,ButWeight[lGridNo].yMin,PubF.AWidth(Texgrid_light_Wt.width),PubF.AHeight(Texgrid_light_Wt.height)), Texgrid_light_Wt);
				if (bZoom==true) {DrawTag(lGridNo,ButWeight[lGridNo],TexS_ZOOM,(StartupF.gSRunHandWeight[RunV.gRacNo,lGridNo]).ToString(),172,115,242,137,Color.white,lDefaultColor,2,2);}
				break;
			case (int)eSelGrid.Jockey:
				GUI.DrawTexture(new Rect(ButJockey[lGridNo].xMin,ButJockey[lGridNo].yMin,PubF.AWidth(Texgrid_light_Jockey.width),PubF.AHeight(Texgrid_light_Jockey.height)), Texgrid_light_Jockey);
				// This if has no braces, so it governs the whole language if/else that follows.
				// The jockey name is chosen and drawn only when zooming: the English name when
				// RunV.gLang is 1, and the other name otherwise. The jockey tag uses TexL_ZOOM and
				// a wider set of numbers than the other columns.
				if (bZoom==true) 
				if (RunV.gLang==1)
				{
					DrawTag(lGridNo,ButJockey[lGridNo],TexL_ZOOM,(StartupF.gSRunJockeyEName[RunV.gRacNo, lGridNo]).ToString(),338,115,410,137,Color.white,lDefaultColor,2,2);					
				}
				else
				{
					DrawTag(lGridNo,ButJockey[lGridNo],TexL_ZOOM,(StartupF.gSRunJockeyCName[RunV.gRacNo, lGridNo]).ToString(),338,115,410,137,Color.white,lDefaultColor,2,2);
				}
				break;
			case (int)eSelGrid.Ability:
				GUI.DrawTexture(new Rect(ButAbility[lGridNo].xMin,ButAbility[lGridNo].yMin,PubF.AWidth(Texgrid_light_Ability.width),PubF.AHeight(Texgrid_light_Ability.height)), Texgrid_light_Ability);
				if (bZoom==true) {DrawTag(lGridNo,ButAbility[lGridNo],TexS_ZOOM,(StartupF.gSRunAbility[RunV.gRacNo, lGridNo]).ToString(),172,115,242,137,Color.white,lDefaultColor,2,2);}
				break;
			case (int)eSelGrid.MinDistance:
				GUI.DrawTexture(new Rect(ButMinDistance[lGridNo].xMin,ButMinDistance[lGridNo].yMin,PubF.AWidth(Texgrid_light_Distance.width),PubF.AHeight(Texgrid_light_Distance.height)),Texgrid_light_Distance);
				// The distance value is shown with "m" appended, for example 1200 becomes "1200m".
				if (bZoom==true) {DrawTag(lGridNo,ButMinDistance[lGridNo],TexS_ZOOM,(StartupF.gSRunMinDistance[RunV.gRacNo, lGridNo] + "m"),172,115,242,137,Color.white,lDefaultColor,2,2);}
				break;
			case (int)eSelGrid.MaxDistance:
				GUI.DrawTexture(new Rect(ButMaxDistance[lGridNo].xMin,ButMaxDistance[lGridNo].yMin,PubF.AWidth(Texgrid_light_Distance.width),PubF.AHeight(Texgrid_light_Distance.height)),Texgrid_light_Distance);
				if (bZoom==true) {DrawTag(lGridNo,ButMaxDistance[lGridNo],TexS_ZOOM,(StartupF.gSRunMaxDistance[RunV.gRacNo, lGridNo] + "m"),172,115,242,137,Color.white,lDefaultColor,2,2);}
				break;
			case (int)eSelGrid.Condition:
				GUI.DrawTexture(new Rect(ButCondition[lGridNo].xMin,ButCondition[lGridNo].yMin,PubF.AWidth(Texgrid_light_Condition.width),PubF.AHeight(Texgrid_light_Condition.height)),Texgrid_light_Condition);
				// The condition tag shows the text getCondition returns for the stored value, not
				// the raw number.
				if (bZoom==true) {DrawTag(lGridNo,ButCondition[lGridNo],TexS_ZOOM,getCondition(StartupF.gSRunCondition[RunV.gRacNo, lGridNo]),172,115,242,137,Color.white,lDefaultColor,2,2);}
				break;
			case (int)eSelGrid.RunningMethod:
				GUI.DrawTexture(new Rect(ButRunningMethod[lGridNo].xMin,ButRunningMethod[lGridNo].yMin,PubF.AWidth(Texgrid_light_Style.width),PubF.AHeight(Texgrid_light_Style.height)),Texgrid_light_Style);
				// The running method tag shows a texture, not text. The stored value is used
				// directly as an index into Texstyle, so it must be a valid index there.
				if (bZoom==true) {DrawTagRunningMethod(lGridNo,ButRunningMethod[lGridNo],TexS_ZOOM,Texstyle[StartupF.gSRunRunningMethod[RunV.gRacNo,lGridNo]],172,115,242,137);}
				break;
		}		
		// Restoring the colour is the last step. Any return added earlier in this method would
		// leave GUI.color white for whatever is drawn next.
		GUI.color=lDefaultColor;
	}
}
