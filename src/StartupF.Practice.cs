/*
 * Builds a fixed eight-runner practice race in slot 0 of the class's shared static race and runner
 * arrays. It also gathers the distinct jockeys of the loaded races into the selection arrays, and
 * turns a horse's ability rating into a maximum speed and top power. getPracticeModeInfo writes
 * the race fields, then runner defaults, then names chosen by the mode number, then per-horse and
 * per-jockey attributes keyed on the English names it has just written, so the naming step must
 * come before the lookup loop. getSelectJockeyList reads races from index 1 upward, so it does not
 * include the practice race in slot 0. AbilitytoSpeedTopPower rescales the stored ability through
 * DisplayAbilityToAbility using the race's min and max points, adjusts a base speed by surface,
 * distance, class and ability band, and stores speed and power per runner.
 */
using System;
using UnityEngine;
using System.Text;    //in order to use string builder
using System.Globalization;// For Datetime format
//===================================

public partial class StartupF : MonoBehaviour
{

	/// <summary>
	/// Fills race slot 0 and its runners 1 to 8; runner index 0 is never written. lCase 1, 2 and 3
	/// are the modes marked Classic, New and Hard below. All three write the same horses and
	/// jockeys at the same positions and differ only in the Classic draw swap, the per-horse
	/// overrides and the Classic cut to starting values. Any other lCase leaves the name arrays as
	/// they were, so the attribute loop then keys off whatever names slot 0 already held.
	/// </summary>
	public static void getPracticeModeInfo(int lCase)
	{
		int iCount = 0;
		
		// The race lives at index 0 of every race array and its runners at [0, n]; gSRunRacNo is
		// set to 0 and gSRunStrNo to 1 in the loop below to match these two values.
		gSRacNo[0] = 0;
		gSRacStrNo[0] = 1;
		gSRacClass[0] = "INT GI";   
		gSRacEClass[0] = "INT GI";
		gSRacCClass[0] = "國際一級賽";
		// 1200 falls within the minimum to maximum distance range given to each of the eight
		// horses in the attribute loop below.
		gSRacDistance[0] = 1200;    
		gSRacETrack[0] = "Turf"; 
		gSRacCTrack[0] = "草地";  							
		// Min and max points both 0 make DisplayAbilityToAbility fall back to a 0 to 100 scale.
		// Stored abilities such as 110 therefore pass through unchanged for this race.
		gSRacMinPoint[0] = 0;
		gSRacMaxPoint[0] = 0;
		// Built from the local clock. Month and day are not zero-padded, so single-digit values
		// take one character.
		gSRacDate[0] = System.DateTime.Now.Year.ToString() + "/" + System.DateTime.Now.Month.ToString() + "/" + System.DateTime.Now.Day.ToString();
		// The time, by contrast, is always four digits because of the "00" format: for example,
		// 9:05 gives "0905".
		gSRacTime[0] = System.DateTime.Now.Hour.ToString("00") + System.DateTime.Now.Minute.ToString("00");

		// Defaults written before any name is known, so they hold in every mode and for any lCase
		// value. Fields not set here, such as distance range, ability and starting value, come
		// only from the name-keyed branches further down.
		for(iCount=1;iCount <= 8;iCount++)
		{
			gSRunStrNo[0,iCount]= 1;				
			gSRunRacNo[0,iCount] = 0;               
			gSRunNo[0,iCount] = iCount;                     
			// Draws run in reverse of runner number: runner 1 gets 8, runner 2 gets 7, and so on
			// down to runner 8 with draw 1.
			gSRunDraw[0,iCount] = 8 - (iCount - 1);              
			gSRunHandWeight[0,iCount] = 126;         			
			gSRunLessWeight[0,iCount] = 0;          
			gSRunRating[0,iCount] = 0;             
			gSRunFirst400Pos[0,iCount] = 0;
			gSRunLast400Ver[0,iCount] = 0;
			gSRunGoodGreenDistance[0, iCount] = "12";
			gSRunGoodDirtDistance[0, iCount] = string.Empty;
			gSRunGreen[0,iCount] = 1;
			gSRunDirt[0,iCount] = 0;
			gSRunRain[0,iCount] = 0;
			// Every runner starts at condition 100. The per-horse branches repeat it and two Hard
			// overrides lower it, while a runner whose name matches no branch keeps this value.
			gSRunCondition[0,iCount] = 100;			
		}
		//-------
		if(lCase == 1)//Classic
		{
			// English and Chinese names share an index. The attribute loop matches only the
			// English strings, so renaming a horse here also needs the same change to its branch
			// test below, or the runner gets no distances, ability, starting value or silks.
			gSRunHorEName[0,1] = "Silent Witness";
			gSRunHorCName[0,1] = "精英大師";
			gSRunHorEName[0,2] = "Beat The Clock";
			gSRunHorCName[0,2] = "爭分奪秒";
			gSRunHorEName[0,3] = "Lucky Nine";
			gSRunHorCName[0,3] = "天久";
			gSRunHorEName[0,4] = "Aerovelocity";
			gSRunHorCName[0,4] = "友瑩格";
			gSRunHorEName[0,5] = "Electronic Unicorn";
			gSRunHorCName[0,5] = "電子麒麟";
			gSRunHorEName[0,6] = "Sacred Kingdom";
			gSRunHorCName[0,6] = "蓮華生輝";
			gSRunHorEName[0,7] = "Voyage Warrior";
			gSRunHorCName[0,7] = "遨遊戰士";
			gSRunHorEName[0,8] = "Fairy King Prawn";
			gSRunHorCName[0,8] = "靚蝦王";
			
			// Jockeys are likewise matched later by English name only, and the Chinese name is
			// just copied alongside.
			gSRunJockeyEName[0,1] ="F Coetzee";
			gSRunJockeyCName[0,1] ="高雅志";
			gSRunJockeyEName[0,2] ="J Moreira";
			gSRunJockeyCName[0,2] ="莫雷拉";
			gSRunJockeyEName[0,3] ="B Prebble";
			gSRunJockeyCName[0,3] ="柏寶";
			gSRunJockeyEName[0,4] ="Z Purton";
			gSRunJockeyCName[0,4] ="潘頓";
			gSRunJockeyEName[0,5] ="R Fradd";
			gSRunJockeyCName[0,5] ="霍達";
			gSRunJockeyEName[0,6] ="G Mosse";
			gSRunJockeyCName[0,6] ="巫斯義";
			gSRunJockeyEName[0,7] ="C Y Ho";
			gSRunJockeyCName[0,7] ="何澤堯";
			gSRunJockeyEName[0,8] ="WC Marwing";
			gSRunJockeyCName[0,8] ="馬偉昌";

			// Classic swaps two draws: runner 1 moves from its default 8 to 2, and runner 7 from
			// its default 2 to 8. The eight draws stay a permutation of 1 to 8.
			gSRunDraw[0,1] = 2;
			gSRunDraw[0,7] = 8;
		}
		else if(lCase == 2)//New
		{             
			gSRunHorEName[0,1] = "Silent Witness";
			gSRunHorCName[0,1] = "精英大師";
			gSRunHorEName[0,2] = "Beat The Clock";
			gSRunHorCName[0,2] = "爭分奪秒";
			gSRunHorEName[0,3] = "Lucky Nine";
			gSRunHorCName[0,3] = "天久";
			gSRunHorEName[0,4] = "Aerovelocity";
			gSRunHorCName[0,4] = "友瑩格";
			gSRunHorEName[0,5] = "Electronic Unicorn";
			gSRunHorCName[0,5] = "電子麒麟";
			gSRunHorEName[0,6] = "Sacred Kingdom";
			gSRunHorCName[0,6] = "蓮華生輝";
			gSRunHorEName[0,7] = "Voyage Warrior";
			gSRunHorCName[0,7] = "遨遊戰士";
			gSRunHorEName[0,8] = "Fairy King Prawn";
			gSRunHorCName[0,8] = "靚蝦王";
			
			gSRunJockeyEName[0,1] ="F Coetzee";
			gSRunJockeyCName[0,1] ="高雅志";
			gSRunJockeyEName[0,2] ="J Moreira";
			gSRunJockeyCName[0,2] ="莫雷拉";
			gSRunJockeyEName[0,3] ="B Prebble";
			gSRunJockeyCName[0,3] ="柏寶";
			gSRunJockeyEName[0,4] ="Z Purton";
			gSRunJockeyCName[0,4] ="潘頓";
			gSRunJockeyEName[0,5] ="R Fradd";
			gSRunJockeyCName[0,5] ="霍達";
			gSRunJockeyEName[0,6] ="G Mosse";
			gSRunJockeyCName[0,6] ="巫斯義";
			gSRunJockeyEName[0,7] ="C Y Ho";
			gSRunJockeyCName[0,7] ="何澤堯";
			gSRunJockeyEName[0,8] ="WC Marwing";
			gSRunJockeyCName[0,8] ="馬偉昌";
		}
		else if(lCase == 3)//Hard
		{
			gSRunHorEName[0,1] = "Silent Witness";
			gSRunHorCName[0,1] = "精英大師";
			gSRunHorEName[0,2] = "Beat The Clock";
			gSRunHorCName[0,2] = "爭分奪秒";
			gSRunHorEName[0,3] = "Lucky Nine";
			gSRunHorCName[0,3] = "天久";
			gSRunHorEName[0,4] = "Aerovelocity";
			gSRunHorCName[0,4] = "友瑩格";
			gSRunHorEName[0,5] = "Electronic Unicorn";
			gSRunHorCName[0,5] = "電子麒麟";
			gSRunHorEName[0,6] = "Sacred Kingdom";
			gSRunHorCName[0,6] = "蓮華生輝";
			gSRunHorEName[0,7] = "Voyage Warrior";
			gSRunHorCName[0,7] = "遨遊戰士";
			gSRunHorEName[0,8] = "Fairy King Prawn";
			gSRunHorCName[0,8] = "靚蝦王";
			gSRunJockeyEName[0,1] ="F Coetzee";
			gSRunJockeyCName[0,1] ="高雅志";
			gSRunJockeyEName[0,2] ="J Moreira";
			gSRunJockeyCName[0,2] ="莫雷拉";
			gSRunJockeyEName[0,3] ="B Prebble";
			gSRunJockeyCName[0,3] ="柏寶";
			gSRunJockeyEName[0,4] ="Z Purton";
			gSRunJockeyCName[0,4] ="潘頓";
			gSRunJockeyEName[0,5] ="R Fradd";
			gSRunJockeyCName[0,5] ="霍達";
			gSRunJockeyEName[0,6] ="G Mosse";
			gSRunJockeyCName[0,6] ="巫斯義";
			gSRunJockeyEName[0,7] ="C Y Ho";
			gSRunJockeyCName[0,7] ="何澤堯";
			gSRunJockeyEName[0,8] ="WC Marwing";
			gSRunJockeyCName[0,8] ="馬偉昌";			
		}
		// Second pass over the same eight runners. Each English name selects a fixed distance
		// range, running method, ability, starting value and cap, body and sleeve style and colour
		// codes, then the mode adjusts a few of them. After the horse branch, Classic lowers every
		// runner's starting value by 20, so Silent Witness goes from 100 to 80 and Electronic
		// Unicorn from 60 to 40.
		for(iCount=1;iCount <= 8;iCount++)
		{
			if(gSRunHorEName[0,iCount] == "Silent Witness")
			{
				gSRunMinDistance[0,iCount] = 1000;
				gSRunMaxDistance[0,iCount] = 1400;
				gSRunRunningMethod[0,iCount] = 1;
				// gSRunBRunningMethod is a string kept beside the numeric running method. Every
				// base branch gives both the same digit, but the Hard overrides for this horse (3
				// against "1") and for Sacred Kingdom (1 against "3") set them apart.
				gSRunBRunningMethod[0,iCount] = "1";
				// Ability 110 is above 100. With this race's zero min and max points it stays 110
				// after rescaling, which puts it in the above-100 speed band of
				// AbilitytoSpeedTopPower.
				gSRunAbility[0,iCount] = 110; 
				gSRunCondition[0,iCount] = 100;
				gSRunStarting[0,iCount] = 100;
				gSRunHR[0,iCount] = 6;
				gSRunHair[0,iCount] = 3;
				gSRunCapStyle[0,iCount] = 0;
				gSRunCapColour0[0,iCount] = 20;
				gSRunCapColour1[0,iCount] = 0;
				gSRunCapColour2[0,iCount] = 0;
				gSRunBodyStyle[0,iCount] = 13;
				gSRunBodyColour0[0,iCount] = 20;
				gSRunBodyColour1[0,iCount] = 8;
				gSRunBodyColour2[0,iCount] = 0;
				gSRunSleeveStyle[0,iCount] = 0;
				gSRunSleeveColour0[0,iCount] = 20;
				gSRunSleeveColour1[0,iCount] = 0;
				gSRunSleeveColour2[0,iCount] = 0;
				// Hard overrides run after the base values so they replace them; here condition
				// drops from 100 to 65 along with the running-method change.
				if(lCase == 3)//Hard
				{
					gSRunRunningMethod[0,iCount] = 3;
					gSRunBRunningMethod[0,iCount] = "1";
					gSRunCondition[0,iCount] = 65;
				}
			}
			else if(gSRunHorEName[0,iCount] == "Beat The Clock")
			{
				gSRunMinDistance[0,iCount] = 1000;
				gSRunMaxDistance[0,iCount] = 1400;
				gSRunRunningMethod[0,iCount] = 3;
				gSRunBRunningMethod[0,iCount] = "3";
				gSRunAbility[0,iCount] = 98; 
				gSRunCondition[0,iCount] = 100;
				gSRunStarting[0,iCount] = 70;
				gSRunHR[0,iCount] = 8;
				gSRunHair[0,iCount] = 3;
				gSRunCapStyle[0,iCount] = 0;
				gSRunCapColour0[0,iCount] = 6;
				gSRunCapColour1[0,iCount] = 0;
				gSRunCapColour2[0,iCount] = 0;
				gSRunBodyStyle[0,iCount] = 12;
				gSRunBodyColour0[0,iCount] = 6;
				gSRunBodyColour1[0,iCount] = 21;
				gSRunBodyColour2[0,iCount] = 0;
				gSRunSleeveStyle[0,iCount] = 0;
				gSRunSleeveColour0[0,iCount] = 21;
				gSRunSleeveColour1[0,iCount] = 0;
				gSRunSleeveColour2[0,iCount] = 0;
			}
			else if(gSRunHorEName[0,iCount] == "Lucky Nine")
			{
				gSRunMinDistance[0,iCount] = 1200;
				gSRunMaxDistance[0,iCount] = 1600;
				gSRunRunningMethod[0,iCount] = 3;
				gSRunBRunningMethod[0,iCount] = "3";
				gSRunAbility[0,iCount] = 94; 
				gSRunCondition[0,iCount] = 100;
				gSRunStarting[0,iCount] = 70;
				gSRunHR[0,iCount] = 6;
				gSRunHair[0,iCount] = 3;
				gSRunCapStyle[0,iCount] = 0;
				gSRunCapColour0[0,iCount] = 5;
				gSRunCapColour1[0,iCount] = 0;
				gSRunCapColour2[0,iCount] = 0;
				gSRunBodyStyle[0,iCount] = 14;
				gSRunBodyColour0[0,iCount] = 1;
				gSRunBodyColour1[0,iCount] = 5;
				gSRunBodyColour2[0,iCount] = 0;
				gSRunSleeveStyle[0,iCount] = 14;
				gSRunSleeveColour0[0,iCount] = 1;
				gSRunSleeveColour1[0,iCount] = 5;
				gSRunSleeveColour2[0,iCount] = 0;
				// New mode changes only the running method, numeric and string together, leaving
				// condition and starting value as set above.
				if(lCase == 2)//New
				{
					gSRunRunningMethod[0,iCount] = 2;
					gSRunBRunningMethod[0,iCount] = "2";
				}
			}
			else if(gSRunHorEName[0,iCount] == "Aerovelocity")
			{
				gSRunMinDistance[0,iCount] = 1200;
				gSRunMaxDistance[0,iCount] = 1400;
				gSRunRunningMethod[0,iCount] = 2;
				gSRunBRunningMethod[0,iCount] = "2";
				gSRunAbility[0,iCount] = 102; 
				gSRunCondition[0,iCount] = 100;
				gSRunStarting[0,iCount] = 90;
				gSRunHR[0,iCount] = 6;
				gSRunHair[0,iCount] = 3;
				gSRunCapStyle[0,iCount] = 7;
				gSRunCapColour0[0,iCount] = 13;
				gSRunCapColour1[0,iCount] = 4;
				gSRunCapColour2[0,iCount] = 0;
				gSRunBodyStyle[0,iCount] = 14;
				gSRunBodyColour0[0,iCount] = 4;
				gSRunBodyColour1[0,iCount] = 7;
				gSRunBodyColour2[0,iCount] = 0;
				gSRunSleeveStyle[0,iCount] = 4;
				gSRunSleeveColour0[0,iCount] = 7;
				gSRunSleeveColour1[0,iCount] = 4;
				gSRunSleeveColour2[0,iCount] = 0;
				if(lCase == 2)//New
				{
					gSRunRunningMethod[0,iCount] = 1;
					gSRunBRunningMethod[0,iCount] = "1";
				}
			}
			else if(gSRunHorEName[0,iCount] == "Electronic Unicorn")
			{
				gSRunMinDistance[0,iCount] = 1200;
				gSRunMaxDistance[0,iCount] = 1600;
				gSRunRunningMethod[0,iCount] = 4;
				gSRunBRunningMethod[0,iCount] = "4";
				gSRunAbility[0,iCount] = 100; 
				gSRunCondition[0,iCount] = 100;
				gSRunStarting[0,iCount] = 60;
				gSRunHR[0,iCount] = 5;
				gSRunHair[0,iCount] = 3;
				gSRunCapStyle[0,iCount] = 0;
				gSRunCapColour0[0,iCount] = 4;
				gSRunCapColour1[0,iCount] = 0;
				gSRunCapColour2[0,iCount] = 0;
				gSRunBodyStyle[0,iCount] = 23;
				gSRunBodyColour0[0,iCount] = 5;
				gSRunBodyColour1[0,iCount] = 15;
				gSRunBodyColour2[0,iCount] = 0;
				gSRunSleeveStyle[0,iCount] = 13;
				gSRunSleeveColour0[0,iCount] = 4;
				gSRunSleeveColour1[0,iCount] = 5;
				gSRunSleeveColour2[0,iCount] = 0;
			}
			else if(gSRunHorEName[0,iCount] == "Sacred Kingdom")
			{
				gSRunMinDistance[0,iCount] = 1000;
				gSRunMaxDistance[0,iCount] = 1400;
				gSRunRunningMethod[0,iCount] = 2;
				gSRunBRunningMethod[0,iCount] = "2";
				gSRunAbility[0,iCount] = 100; 
				gSRunCondition[0,iCount] = 100;
				gSRunStarting[0,iCount] = 80;
				gSRunHR[0,iCount] = 6;
				gSRunHair[0,iCount] = 3;
				gSRunCapStyle[0,iCount] = 1;
				gSRunCapColour0[0,iCount] = 0;
				gSRunCapColour1[0,iCount] = 7;
				gSRunCapColour2[0,iCount] = 0;
				gSRunBodyStyle[0,iCount] = 29;
				gSRunBodyColour0[0,iCount] = 12;
				gSRunBodyColour1[0,iCount] = 15;
				gSRunBodyColour2[0,iCount] = 0;
				gSRunSleeveStyle[0,iCount] = 5;
				gSRunSleeveColour0[0,iCount] = 0;
				gSRunSleeveColour1[0,iCount] = 7;
				gSRunSleeveColour2[0,iCount] = 0;
				// Hard gives this horse the same condition cut to 65 as Silent Witness, with
				// mismatched numeric and string running methods.
				if(lCase == 3)//Hard
				{
					gSRunRunningMethod[0,iCount] = 1;
					gSRunBRunningMethod[0,iCount] = "3";
					gSRunCondition[0,iCount] = 65;
				}
			}
			else if(gSRunHorEName[0,iCount] == "Voyage Warrior")
			{
				gSRunMinDistance[0,iCount] = 1000;
				gSRunMaxDistance[0,iCount] = 1200;
				gSRunRunningMethod[0,iCount] = 2;
				gSRunBRunningMethod[0,iCount] = "2";
				gSRunAbility[0,iCount] = 90; 
				gSRunCondition[0,iCount] = 100;
				gSRunStarting[0,iCount] = 90;
				gSRunHR[0,iCount] = 9;
				gSRunHair[0,iCount] = 3;
				gSRunCapStyle[0,iCount] = 8;
				gSRunCapColour0[0,iCount] = 1;
				gSRunCapColour1[0,iCount] = 10;
				gSRunCapColour2[0,iCount] = 0;
				gSRunBodyStyle[0,iCount] = 34;
				gSRunBodyColour0[0,iCount] = 1;
				gSRunBodyColour1[0,iCount] = 10;
				gSRunBodyColour2[0,iCount] = 8;
				gSRunSleeveStyle[0,iCount] = 0;
				gSRunSleeveColour0[0,iCount] = 10;
				gSRunSleeveColour1[0,iCount] = 0;
				gSRunSleeveColour2[0,iCount] = 0;
				// Hard only moves this horse to running method 1, leaving condition at 100.
				if(lCase == 3)//Hard
				{
					gSRunRunningMethod[0,iCount] = 1;
					gSRunBRunningMethod[0,iCount] = "1";
				}
			}
			else if(gSRunHorEName[0,iCount] == "Fairy King Prawn")
			{
				gSRunMinDistance[0,iCount] = 1000;
				gSRunMaxDistance[0,iCount] = 1600;
				gSRunRunningMethod[0,iCount] = 4;
				gSRunBRunningMethod[0,iCount] = "4";
				gSRunAbility[0,iCount] = 104; 
				gSRunCondition[0,iCount] = 100;
				gSRunStarting[0,iCount] = 60;
				gSRunHR[0,iCount] = 9;
				gSRunHair[0,iCount] = 3;
				gSRunCapStyle[0,iCount] = 6;
				gSRunCapColour0[0,iCount] = 4;
				gSRunCapColour1[0,iCount] = 13;
				gSRunCapColour2[0,iCount] = 0;
				gSRunBodyStyle[0,iCount] = 22;
				gSRunBodyColour0[0,iCount] = 4;
				gSRunBodyColour1[0,iCount] = 13;
				gSRunBodyColour2[0,iCount] = 0;
				gSRunSleeveStyle[0,iCount] = 13;
				gSRunSleeveColour0[0,iCount] = 4;
				gSRunSleeveColour1[0,iCount] = 13;
				gSRunSleeveColour2[0,iCount] = 0;
				if(lCase == 2)//New
				{
					gSRunRunningMethod[0,iCount] = 1;
					gSRunBRunningMethod[0,iCount] = "1";
				}
			}
			//------------
			if(lCase ==1)//Classic
				gSRunStarting[0,iCount] = gSRunStarting[0,iCount] - 20;
			//-------------
			if(gSRunJockeyEName[0,iCount] == "O Doleuze")
			{
				// The jockey chain sets grade and four RM values by English jockey name, whatever
				// lCase is. Branches exist for names the three modes never assign, and a name
				// appearing in no branch reaches the final else.
				gSRunJockeyGrade[0,iCount] = 2;
				gSRunJockeyRM1[0,iCount] = 0;
				gSRunJockeyRM2[0,iCount] = 1;
				gSRunJockeyRM3[0,iCount] = 2;
				gSRunJockeyRM4[0,iCount] = 1;
			}
			else if(gSRunJockeyEName[0,iCount] == "M L Yeung")
			{
				gSRunJockeyGrade[0,iCount] = 1;
				gSRunJockeyRM1[0,iCount] = 0;
				gSRunJockeyRM2[0,iCount] = 1;
				gSRunJockeyRM3[0,iCount] = 1;
				gSRunJockeyRM4[0,iCount] = 0;				
			}
			else if(gSRunJockeyEName[0,iCount] == "B Prebble")
			{
				gSRunJockeyGrade[0,iCount] = 2;
				gSRunJockeyRM1[0,iCount] = 1;
				gSRunJockeyRM2[0,iCount] = 1;
				gSRunJockeyRM3[0,iCount] = 1;
				gSRunJockeyRM4[0,iCount] = 0;				
			}
			else if(gSRunJockeyEName[0,iCount] == "M Chadwick")
			{
				gSRunJockeyGrade[0,iCount] = 1;
				gSRunJockeyRM1[0,iCount] = 1;
				gSRunJockeyRM2[0,iCount] = 1;
				gSRunJockeyRM3[0,iCount] = 1;
				gSRunJockeyRM4[0,iCount] = 0;				
			}
			else if(gSRunJockeyEName[0,iCount] == "H W Lai")
			{
				gSRunJockeyGrade[0,iCount] = 1;
				gSRunJockeyRM1[0,iCount] = 0;
				gSRunJockeyRM2[0,iCount] = 1;
				gSRunJockeyRM3[0,iCount] = 1;
				gSRunJockeyRM4[0,iCount] = 0;				
			}
			else if(gSRunJockeyEName[0,iCount] == "Z Purton")
			{
				gSRunJockeyGrade[0,iCount] = 2;
				gSRunJockeyRM1[0,iCount] = 0;
				gSRunJockeyRM2[0,iCount] = 1;
				gSRunJockeyRM3[0,iCount] = 2;
				gSRunJockeyRM4[0,iCount] = 1;				
			}
			else if(gSRunJockeyEName[0,iCount] == "F Coetzee")
			{
				gSRunJockeyGrade[0,iCount] = 2;
				gSRunJockeyRM1[0,iCount] = 2;
				gSRunJockeyRM2[0,iCount] = 1;
				gSRunJockeyRM3[0,iCount] = 1;
				gSRunJockeyRM4[0,iCount] = 0;				
			}

			else if(gSRunJockeyEName[0,iCount] == "WC Marwing")
			{
				gSRunJockeyGrade[0,iCount] = 2;
				gSRunJockeyRM1[0,iCount] = 0;
				gSRunJockeyRM2[0,iCount] = 1;
				gSRunJockeyRM3[0,iCount] = 2;
				gSRunJockeyRM4[0,iCount] = 1;				
			}
			else if(gSRunJockeyEName[0,iCount] == "D Beadman")
			{
				gSRunJockeyGrade[0,iCount] = 2;
				gSRunJockeyRM1[0,iCount] = 0;
				gSRunJockeyRM2[0,iCount] = 1;
				gSRunJockeyRM3[0,iCount] = 1;
				gSRunJockeyRM4[0,iCount] = 2;				
			}
			else if(gSRunJockeyEName[0,iCount] == "Y T Cheng")
			{
				gSRunJockeyGrade[0,iCount] = 1;
				gSRunJockeyRM1[0,iCount] = 0;
				gSRunJockeyRM2[0,iCount] = 1;
				gSRunJockeyRM3[0,iCount] = 2;
				gSRunJockeyRM4[0,iCount] = 0;				
			}
			else if(gSRunJockeyEName[0,iCount] == "G Mosse")
			{
				gSRunJockeyGrade[0,iCount] = 2;
				gSRunJockeyRM1[0,iCount] = 0;
				gSRunJockeyRM2[0,iCount] = 0;
				gSRunJockeyRM3[0,iCount] = 2;
				gSRunJockeyRM4[0,iCount] = 2;				
			}
			else if(gSRunJockeyEName[0,iCount] == "C K Tong")
			{
				gSRunJockeyGrade[0,iCount] = 1;
				gSRunJockeyRM1[0,iCount] = 0;
				gSRunJockeyRM2[0,iCount] = 1;
				gSRunJockeyRM3[0,iCount] = 1;
				gSRunJockeyRM4[0,iCount] = 0;				
			}
			else if(gSRunJockeyEName[0,iCount] == "W M Lai")
			{
				gSRunJockeyGrade[0,iCount] = 1;
				gSRunJockeyRM1[0,iCount] = 1;
				gSRunJockeyRM2[0,iCount] = 1;
				gSRunJockeyRM3[0,iCount] = 0;
				gSRunJockeyRM4[0,iCount] = 0;				
			}
			else //other jockey
			{
				// Fallback for any jockey name without its own branch: grade 2 and 1 for each RM
				// value. In this practice field that covers J Moreira, R Fradd and C Y Ho.
				gSRunJockeyGrade[0,iCount] = 2;
				gSRunJockeyRM1[0,iCount] = 1;
				gSRunJockeyRM2[0,iCount] = 1;
				gSRunJockeyRM3[0,iCount] = 1;
				gSRunJockeyRM4[0,iCount] = 1;				
			}
				
		}//for(iCount=1;iCount <= 8;iCount++)	
	}	

    /// <summary>
    /// Rebuilds the list of distinct jockeys from every runner of races 1 upward into the gSelect
    /// arrays, counted in gNoofSelectJockey and stored 1-based, so entry n sits at index n. Race 0
    /// and index 0 of each gSelect array are left out. The first runner found for a jockey supplies
    /// the copied names, weight allowance, grade and RM values. Later runners with the same code
    /// are skipped, even if their values differ.
    /// </summary>
    public virtual void getSelectJockeyList()
    {
        int iCount, iCount2;
        string lJockeyCodeStr;
        gNoofSelectJockey = 0;

        // Clears from index 1 to the end, so entries left from an earlier, longer list do not
        // survive past the new count.
        for (iCount = 1; iCount < gSelectJockeyCode.Length; iCount++)
        {
            gSelectJockeyCode[iCount] = string.Empty;
            gSelectJockeyEName[iCount] = string.Empty;
            gSelectJockeyCName[iCount] = string.Empty;
            gSelectLessWeight[iCount] = 0;
            gSelectJockeyGrade[iCount] = 0;
            gSelectJockeyRM1[iCount] = 0;
            gSelectJockeyRM2[iCount] = 0;
            gSelectJockeyRM3[iCount] = 0;
            gSelectJockeyRM4[iCount] = 0;
        }
        
        // Holds the codes already taken, each followed by RunV.gSep, and is used only for the
        // duplicate test.
        lJockeyCodeStr = string.Empty;
        for (iCount = 1; iCount < gSRacNo.Length; iCount++)
        {
            // Runner positions 1 to 14 are read for each race, so the gSRun jockey arrays need at
            // least 15 entries in their second dimension.
            for (iCount2 = 1; iCount2 <= 14; iCount2++)
            {
                // Adds a runner's jockey only if three things hold. First, there must be room: the
                // count stops at Length - 1, the last usable 1-based slot, and any further jockeys
                // are dropped. Second, the code must not be empty. Third, PubF.inStr must return
                // -1, which is taken to mean the code is not found. For example, after codes A and
                // B the searched text is gSep, A, gSep, B, gSep, which contains gSep, B, gSep, so
                // a second B is skipped.
                if ((gNoofSelectJockey < gSelectJockeyCode.Length - 1) && 
                    (gSRunJockeyCode[iCount, iCount2] != string.Empty) &&
                    (PubF.inStr(RunV.gSep + lJockeyCodeStr, Convert.ToString (RunV.gSep + gSRunJockeyCode[iCount, iCount2] + RunV.gSep)) == -1)) 
                {
                    gNoofSelectJockey = gNoofSelectJockey + 1;
                    gSelectJockeyCode[gNoofSelectJockey] = gSRunJockeyCode[iCount, iCount2];
                    gSelectJockeyEName[gNoofSelectJockey] = gSRunJockeyEName[iCount, iCount2];
                    gSelectJockeyCName[gNoofSelectJockey] = gSRunJockeyCName[iCount, iCount2];
                    gSelectLessWeight[gNoofSelectJockey] = gSRunLessWeight[iCount, iCount2];

                    gSelectJockeyGrade[gNoofSelectJockey] = gSRunJockeyGrade[iCount, iCount2];
                    gSelectJockeyRM1[gNoofSelectJockey] = gSRunJockeyRM1[iCount, iCount2];
                    gSelectJockeyRM2[gNoofSelectJockey] = gSRunJockeyRM2[iCount, iCount2];
                    gSelectJockeyRM3[gNoofSelectJockey] = gSRunJockeyRM3[iCount, iCount2];
                    gSelectJockeyRM4[gNoofSelectJockey] = gSRunJockeyRM4[iCount, iCount2];

                    // Appending the separator along with the code, and searching with a separator on
                    // both sides, lets the search above match whole entries rather than any
                    // substring of the running list.
                    lJockeyCodeStr = lJockeyCodeStr + gSRunJockeyCode[iCount, iCount2] + RunV.gSep;
                }
            }//For iCount2 = 1 To 14
        }//For iCount = 1 To gSRacNo.Length - 1
    }
    /// <summary>
    /// Rescales a displayed ability from the range lMinPoint to lMaxPoint onto 0 to 100, rounding
    /// with PubF.Round to zero places. The float argument makes the subtraction and division float,
    /// not int. For example, min 40, max 120 and display 100 give (60 / 80) * 100 = 75. Nothing is
    /// clamped, so values outside the range map below 0 or above 100.
    /// </summary>
    public static int DisplayAbilityToAbility(float lDisplayAbility, int lMinPoint, int lMaxPoint)
    {
        int DisplayAbilityToAbilityRet = 0;

        // Both points 0, or a max not above the min, fall back to 0 to 100. This leaves the value
        // unchanged apart from rounding and keeps the divisor from being zero or negative.
        if ((lMinPoint == 0) && (lMaxPoint == 0))
        {
            lMinPoint = 0;
            lMaxPoint = 100;
        }
        else if (lMaxPoint <= lMinPoint)
        {
            lMinPoint = 0;
            lMaxPoint = 100;
        }

        DisplayAbilityToAbilityRet = (int)PubF.Round(((lDisplayAbility - lMinPoint) / (lMaxPoint - lMinPoint)) * 100f, 0);
        return DisplayAbilityToAbilityRet;
    }
    /// <summary>
    /// Computes runner lHorseNo's maximum speed and top power for race lRacNo and writes them to
    /// gSRunMaxSpeed and gSRunTopPower. Speed starts at 1010 and power at 353. Surface and distance
    /// select seven numbers that go, with the race class, to Set_AbilitytoSpeedTopPower, whose
    /// return replaces the speed. The ability band then adds to or subtracts from both values.
    /// </summary>
    public static void AbilitytoSpeedTopPower(int lRacNo, int lHorseNo, int lLand, int lRacDistance)
    {
        int DefaultMaxSpeed = 1010;
        int DefaultMaxPower = 353;
        int lAbility;
        // Ability is rescaled with the race's min and max points first, so the bands below see the
        // 0 to 100 scale, though values above 100 or below 0 can still arrive.
        lAbility = DisplayAbilityToAbility(gSRunAbility[lRacNo, lHorseNo], gSRacMinPoint[lRacNo], gSRacMaxPoint[lRacNo]);

        //===========Speed===========
        if (lLand == 1) //Turf
        {
            // lLand 1, 2 and 3 choose the turf, dirt and other-surface tables. A surface value or
            // distance with no case leaves speed at 1010 before the ability step, and these tables
            // never touch power.
            switch (lRacDistance)
            {
                case (1000):
                    DefaultMaxSpeed = Set_AbilitytoSpeedTopPower(gSRacClass[lRacNo], DefaultMaxSpeed, 10, 17, 4, 8, 10, 22, 8);
                    break;
                case (1200):
                    DefaultMaxSpeed = Set_AbilitytoSpeedTopPower(gSRacClass[lRacNo], DefaultMaxSpeed, 10, 20, 11, 11, 16, 24, 22);
                    break;
                case (1400):
                    DefaultMaxSpeed = Set_AbilitytoSpeedTopPower(gSRacClass[lRacNo], DefaultMaxSpeed, 7, 17, 15, 15, 18, 21, 23);
                    break;
                case (1600):
                    DefaultMaxSpeed = Set_AbilitytoSpeedTopPower(gSRacClass[lRacNo], DefaultMaxSpeed, 12, 25, 15, 12, 13, 24, 13);
                    break;
                case (1800):
                    DefaultMaxSpeed = Set_AbilitytoSpeedTopPower(gSRacClass[lRacNo], DefaultMaxSpeed, 1, 8, 4, 2, 8, 15, 12);
                    break;
                case (2000):
                    DefaultMaxSpeed = Set_AbilitytoSpeedTopPower(gSRacClass[lRacNo], DefaultMaxSpeed, 19, 25, 20, 21, 25, 34, 17);
                    break;
                case (2200):
                    DefaultMaxSpeed = Set_AbilitytoSpeedTopPower(gSRacClass[lRacNo], DefaultMaxSpeed, 6, 6, 9, 11, 7, 19, 17);
                    break;
                case (2400):
                    DefaultMaxSpeed = Set_AbilitytoSpeedTopPower(gSRacClass[lRacNo], DefaultMaxSpeed, 9, 9, 9, 11, 17, 19, 17);
                    break;
            }
        }
        else if (lLand == 2) //dirt
        {
            // The dirt table has its own distances: 1650 appears, but 1400, 1600, 2000 and 2400
            // have no entry.
            switch (lRacDistance)
            {
                case (1000):
                    DefaultMaxSpeed = Set_AbilitytoSpeedTopPower(gSRacClass[lRacNo], DefaultMaxSpeed, 0, 0, 1, 1, 3, 5, 3); //1000
                    break;
                case (1200):
                    DefaultMaxSpeed = Set_AbilitytoSpeedTopPower(gSRacClass[lRacNo], DefaultMaxSpeed, 4, 4, 4, 5, 7, 9, 7); //1200
                    break;
                case (1650):
                    DefaultMaxSpeed = Set_AbilitytoSpeedTopPower(gSRacClass[lRacNo], DefaultMaxSpeed, 12, 12, 12, 18, 22, 25, 18); //1650
                    break;
                case (1800):
                    DefaultMaxSpeed = Set_AbilitytoSpeedTopPower(gSRacClass[lRacNo], DefaultMaxSpeed, 5, 5, 4, 9, 11, 15, 11); //1800
                    break;
                case (2200):
                    DefaultMaxSpeed = Set_AbilitytoSpeedTopPower(gSRacClass[lRacNo], DefaultMaxSpeed, 0, 0, 0, 0, 5, 8, 5); //2200
                    break;
            }
        }
        else if (lLand == 3) //Other Surface
        {
            // Only 1200, 1650, 1800 and 2000 have entries for this surface.
            switch (lRacDistance)
            {
                case (1200):
                    DefaultMaxSpeed = Set_AbilitytoSpeedTopPower(gSRacClass[lRacNo], DefaultMaxSpeed, 17, 17, 11, 14, 21, 31, 15);
                    break;
                case (1650):
                    DefaultMaxSpeed = Set_AbilitytoSpeedTopPower(gSRacClass[lRacNo], DefaultMaxSpeed, 20, 20, 16, 16, 17, 33, 11);
                    break;
                case (1800):
                    DefaultMaxSpeed = Set_AbilitytoSpeedTopPower(gSRacClass[lRacNo], DefaultMaxSpeed, 0, 0, 3, 8, 11, 18, 11);
                    break;
                case (2000):
                    DefaultMaxSpeed = Set_AbilitytoSpeedTopPower(gSRacClass[lRacNo], DefaultMaxSpeed, 0, 0, 3, 6, 11, 14, 11);
                    break;
            }
        }

        // Bands are five points wide. Speed moves by one per band, from +2 at 96 to 100 down to
        // -17 at 0 to 5. Power drops by one for every two bands, from 0 down to -9. Every integer
        // falls in exactly one branch, with open-ended branches above 100 and below 0.
        if (lAbility > 100)
        {
            DefaultMaxPower = DefaultMaxPower - 0;
            // (lAbility - 96) / 5 is int division done before rounding, so it truncates. For
            // example, 110 gives 14/5 = 2, so speed rises by 4 over the base. For 101 it gives 1,
            // so speed rises by 3.
            DefaultMaxSpeed = DefaultMaxSpeed + 2 + (int)PubF.Round((lAbility - 96) / 5, 0);
        }
        else if ((lAbility >= 96) && (lAbility <= 100))
        {
            DefaultMaxSpeed = DefaultMaxSpeed + 2;
            DefaultMaxPower = DefaultMaxPower - 0;
        }
        else if ((lAbility >= 91) && (lAbility <= 95))
        {
            DefaultMaxSpeed = DefaultMaxSpeed + 1;
            DefaultMaxPower = DefaultMaxPower - 0;
        }
        else if ((lAbility >= 86) && (lAbility <= 90))
        {
            DefaultMaxSpeed = DefaultMaxSpeed + 0;
            DefaultMaxPower = DefaultMaxPower - 1;
        }
        else if ((lAbility >= 81) && (lAbility <= 85))
        {
            DefaultMaxSpeed = DefaultMaxSpeed - 1;
            DefaultMaxPower = DefaultMaxPower - 1;
        }
        else if ((lAbility >= 76) && (lAbility <= 80))
        {
            DefaultMaxSpeed = DefaultMaxSpeed - 2;
            DefaultMaxPower = DefaultMaxPower - 2;
        }
        else if ((lAbility >= 71) && (lAbility <= 75))
        {
            DefaultMaxSpeed = DefaultMaxSpeed - 3;
            DefaultMaxPower = DefaultMaxPower - 2;
        }
        else if ((lAbility >= 66) && (lAbility <= 70))
        {
            DefaultMaxSpeed = DefaultMaxSpeed - 4;
            DefaultMaxPower = DefaultMaxPower - 3;
        }
        else if ((lAbility >= 61) && (lAbility <= 65))
        {
            DefaultMaxSpeed = DefaultMaxSpeed - 5;
            DefaultMaxPower = DefaultMaxPower - 3;
        }
        else if ((lAbility >= 56) && (lAbility <= 60))
        {
            DefaultMaxSpeed = DefaultMaxSpeed - 6;
            DefaultMaxPower = DefaultMaxPower - 4;
        }
        else if ((lAbility >= 51) && (lAbility <= 55))
        {
            DefaultMaxSpeed = DefaultMaxSpeed - 7;
            DefaultMaxPower = DefaultMaxPower - 4;
        }
        else if ((lAbility >= 46) && (lAbility <= 50))
        {
            DefaultMaxSpeed = DefaultMaxSpeed - 8;
            DefaultMaxPower = DefaultMaxPower - 5;
        }
        else if ((lAbility >= 41) && (lAbility <= 45))
        {
            DefaultMaxSpeed = DefaultMaxSpeed - 9;
            DefaultMaxPower = DefaultMaxPower - 5;
        }
        else if ((lAbility >= 36) && (lAbility <= 40))
        {
            DefaultMaxSpeed = DefaultMaxSpeed - 10;
            DefaultMaxPower = DefaultMaxPower - 6;
        }
        else if ((lAbility >= 31) && (lAbility <= 35))
        {
            DefaultMaxSpeed = DefaultMaxSpeed - 11;
            DefaultMaxPower = DefaultMaxPower - 6;
        }
        else if ((lAbility >= 26) && (lAbility <= 30))
        {
            DefaultMaxSpeed = DefaultMaxSpeed - 12;
            DefaultMaxPower = DefaultMaxPower - 7;
        }
        else if ((lAbility >= 21) && (lAbility <= 25))
        {
            DefaultMaxSpeed = DefaultMaxSpeed - 13;
            DefaultMaxPower = DefaultMaxPower - 7;
        }
        else if ((lAbility >= 16) && (lAbility <= 20))
        {
            DefaultMaxSpeed = DefaultMaxSpeed - 14;
            DefaultMaxPower = DefaultMaxPower - 8;
        }
        else if ((lAbility >= 11) && (lAbility <= 15))
        {
            DefaultMaxSpeed = DefaultMaxSpeed - 15;
            DefaultMaxPower = DefaultMaxPower - 8;
        }
        else if ((lAbility >= 6) && (lAbility <= 10))
        {
            DefaultMaxSpeed = DefaultMaxSpeed - 16;
            DefaultMaxPower = DefaultMaxPower - 9;
        }
        else if ((lAbility >= 0) && (lAbility <= 5))
        {
            DefaultMaxSpeed = DefaultMaxSpeed - 17;
            DefaultMaxPower = DefaultMaxPower - 9;
        }
        else if (lAbility < 0)
        {
            // Below zero, power stays at its floor of -9 while speed keeps falling past -17.
            // (lAbility - 4) / 5 is int division, which truncates toward zero. For example, -1
            // gives -5 / 5 = -1, so speed drops by 18 + 1 = 19, and -6 gives -10 / 5 = -2, a drop
            // of 20.
            DefaultMaxPower = DefaultMaxPower - 9;
            DefaultMaxSpeed = DefaultMaxSpeed - (18 - (int)PubF.Round(((lAbility - 4) / 5), 0));
        }
        // Both results overwrite the runner's previous values; nothing is returned, so callers
        // read these arrays afterwards.
        gSRunMaxSpeed[lRacNo, lHorseNo] = DefaultMaxSpeed;
        gSRunTopPower[lRacNo, lHorseNo] = DefaultMaxPower;
    }
}
