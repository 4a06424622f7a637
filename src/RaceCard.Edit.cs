/*
 * Edits the runners of the current race, held in StartupF arrays indexed as [RunV.gRacNo, runner],
 * where runner loops start at 1 and skip slot 0. Eight column selection arrays (draw, weight,
 * jockey, ability, min and max distance, condition, running method) mark chosen runners with 1.
 * SelecGrid and SelectAll set those marks, and the Change methods apply one picked value to every
 * marked runner. Before a Change method writes, it builds a text snapshot of that column for all
 * runners, headed by a type code from 1 to 8. The snapshot is pushed through SaveUndoList only if
 * a value really changed, and UndoProcess pops it and writes the old values back.
 */
using UnityEngine;
using System;


public partial class RaceCard : MonoBehaviour
{
	/// <summary>
	/// Stores the pointer position while the left button is held and resets it to -100,-100
	/// otherwise. It then tests that position against a box built from PubF.ATop(215..594) and
	/// PubF.ALeft(264..545). Inside the box, when gDevice is 1 or 2 and the first touch has moved,
	/// the touch's vertical delta is added to lFBScrollPos.y and true is returned.
	/// </summary>
	public virtual bool MouseMove()
	{
		bool lCheckClicked = false;
		Event e = Event.current;
		
		lPressPos.x=-100;
		lPressPos.y=-100;
		if (Input.GetMouseButton(0))
		{
			lPressPos.x=e.mousePosition.x;
			lPressPos.y=e.mousePosition.y;
		}
		
		if (!(lPressPos.y<PubF.ATop(215) || lPressPos.y>PubF.ATop(594) || lPressPos.x<PubF.ALeft(264) || lPressPos.x>PubF.ALeft(545)))
		{
			if (PubF.gDevice==1 || PubF.gDevice==2)
			{
				Touch touch = Input.touches[0];
				if (touch.phase==TouchPhase.Moved)
				{
					lFBScrollPos.y=lFBScrollPos.y+touch.deltaPosition.y;
					lCheckClicked=true;
				}
			}	
		}
		return lCheckClicked;
	}
	
	/// <summary>
	/// Records the press position the same way as MouseMove. On release it also clears
	/// PubF.gButLastStr and gButInterval. It resets isPress and so returns false on every path.
	/// </summary>
	public virtual bool MouseDown()
	{
		Event e = Event.current;
		
		lPressPos.x=-100;
		lPressPos.y=-100;
		if (Input.GetMouseButton(0))
		{
			lPressPos.x=e.mousePosition.x;
			lPressPos.y=e.mousePosition.y;
		}
		else
		{
			PubF.gButLastStr="";
			PubF.gButInterval=0;
		}
		
		isPress = false;
		return isPress;
	}
	
	/// <summary>
	/// Maps a condition score to a grade in bands six wide, checked from the top down. For example,
	/// 70 falls in 67–72 and gives "B+". Because 79 is already caught by the "A" test, the "A-"
	/// branch only sees 73–78. Anything below 13, including negative input, gives "E".
	/// </summary>
	public virtual String getCondition(int lCondition)
	{
		String lConditionStr=null;
		
		if (lCondition>=85)
			lConditionStr="A+";
		else if (lCondition>=79 && lCondition<=84)
			lConditionStr="A";
		else if (lCondition>=73 && lCondition<=79)
			lConditionStr="A-";
		else if (lCondition>=67 && lCondition<=72)
			lConditionStr="B+";
		else if (lCondition>=61 && lCondition<=66)
			lConditionStr="B";
		else if (lCondition>=55 && lCondition<=60)
			lConditionStr="B-";	
		else if (lCondition>=49 && lCondition<=54)
			lConditionStr="C+";
		else if (lCondition>=43 && lCondition<=48)
			lConditionStr="C";
		else if (lCondition>=37 && lCondition<=42)
			lConditionStr="C-";
		else if (lCondition>=31 && lCondition<=36)
			lConditionStr="D+";
		else if (lCondition>=25 && lCondition<=30)
			lConditionStr="D";
		else if (lCondition>=19 && lCondition<=24)
			lConditionStr="D-";
		else if (lCondition>=13 && lCondition<=18)
			lConditionStr="E+";
		else
			lConditionStr="E";
		
		return lConditionStr;
					
	}
	
	
	/// <summary>
	/// Clears the marks in every column except lSelGrid, which is compared against
	/// ClearAllSelectGrid's column codes 1 to 8, so only one column holds marks at a time. It then
	/// flips cell lGridNo between 0 and 1. Finally it sets the column's PopMenu flag to true when
	/// any runner from index 1 up is still marked.
	/// </summary>
	public virtual void SelecGrid(int lSelGrid, int lGridNo)
	{
		int i=0;
		ClearAllSelectGrid(0,lSelGrid);
		switch (lSelGrid)
		{
			case (int)eSelGrid.Draw:
				if (lSelDraw[lGridNo]==0)
				{
					// When a draw cell is being selected, the whole draw column is cleared first,
					// so at most one draw is marked. SwapDrawNo reads only the first marked
					// runner.
					ClearAllSelectGrid(1,0);
					lSelDraw[lGridNo]=1;
				}
				else
					lSelDraw[lGridNo]=0;
				
				lSelDrawPopMenu=false;
				for (i=1;i<lSelDraw.Length;i++)
					if (lSelDraw[i]==1)
					{
						lSelDrawPopMenu=true;
						break;
					}
				break;
			case (int)eSelGrid.Hw:
				if (lSelWeight[lGridNo]==0)
					lSelWeight[lGridNo]=1;
				else
					lSelWeight[lGridNo]=0;
				
				lSelWeightPopMenu=false;
				for (i=1;i<lSelWeight.Length;i++)
					if (lSelWeight[i]==1)
					{
						lSelWeightPopMenu=true;
						break;
					}
				break;
			case (int)eSelGrid.Jockey:
				if (lSelJockey[lGridNo]==0)
					lSelJockey[lGridNo]=1;
				else
					lSelJockey[lGridNo]=0;
				
				lSelJockeyPopMenu=false;
				for (i=1;i<lSelJockey.Length;i++)
					if (lSelJockey[i]==1)
					{
						lSelJockeyPopMenu=true;
						break;
					}
				break;
			case (int)eSelGrid.Ability:
				if (lSelAbility[lGridNo]==0)
					lSelAbility[lGridNo]=1;
				else
					lSelAbility[lGridNo]=0;
				
				lSelAbilityPopMenu=false;
				for (i=1;i<lSelAbility.Length;i++)
					if (lSelAbility[i]==1)
					{
						// The current ability of the first marked runner is copied into
						// lSelAbilityInput when the menu opens.
						lSelAbilityInput=StartupF.gSRunAbility[RunV.gRacNo,i];
						lSelAbilityPopMenu=true;
						break;
					}
				break;				
			case (int)eSelGrid.MinDistance:
				if (lSelMinDistance[lGridNo]==0)
					lSelMinDistance[lGridNo]=1;
				else
					lSelMinDistance[lGridNo]=0;
				lSelMinDistancePopMenu=false;
				for (i=1;i<lSelMinDistance.Length;i++)
					if (lSelMinDistance[i]==1)
					{
						lSelMinDistancePopMenu=true;
						break;
					}
				break;
			case (int)eSelGrid.MaxDistance:
				if (lSelMaxDistance[lGridNo]==0)
					lSelMaxDistance[lGridNo]=1;
				else
					lSelMaxDistance[lGridNo]=0;
				lSelMaxDistancePopMenu=false;
				for (i=1;i<lSelMaxDistance.Length;i++)
					if (lSelMaxDistance[i]==1)
					{
						lSelMaxDistancePopMenu=true;
						break;
					}
				break;
			case (int)eSelGrid.Condition:
				if (lSelCondition[lGridNo]==0)
					lSelCondition[lGridNo]=1;
				else
					lSelCondition[lGridNo]=0;
				lSelConditionPopMenu=false;
				for (i=1;i<lSelCondition.Length;i++)
					if (lSelCondition[i]==1)
					{
						lSelConditionPopMenu=true;
						break;
					}
				break;
			case (int)eSelGrid.RunningMethod:
				if (lSelRunningMethod[lGridNo]==0)
					lSelRunningMethod[lGridNo]=1;
				else
					lSelRunningMethod[lGridNo]=0;
				lSelRunningMethodPopMenu=false;
				for (i=1;i<lSelRunningMethod.Length;i++)
					if (lSelRunningMethod[i]==1)
					{
						lSelRunningMethodPopMenu=true;
						break;
					}
				break;
		}
	}
	
	/// <summary>
	/// lSelGrid 0 targets every column and 1 to 8 target one column, while lBesideGridNo names a
	/// column to leave untouched. For example, (0,3) clears all columns except jockey, and (1,0)
	/// clears only draw. Every loop is bounded by lSelDraw.Length, so each selection array must be
	/// at least that long.
	/// </summary>
	public virtual void ClearAllSelectGrid(int lSelGrid, int lBesideGridNo)
	{
		int i=0;
		
		if (lBesideGridNo!=1 && (lSelGrid==1 || lSelGrid==0))
		{
			for (i=1;i<lSelDraw.Length;i++)
				lSelDraw[i]=0;
			lSelDrawPopMenu=false;
		}
		if (lBesideGridNo!=2 && (lSelGrid==2 || lSelGrid==0))
		{
			for (i=1;i<lSelDraw.Length;i++)
				lSelWeight[i]=0;
			lSelWeightPopMenu=false;
		}
		if (lBesideGridNo!=3 && (lSelGrid==3 || lSelGrid==0))
		{
			for (i=1;i<lSelDraw.Length;i++)
				lSelJockey[i]=0;
			lSelJockeyPopMenu=false;
		}
		if (lBesideGridNo!=4 && (lSelGrid==4 || lSelGrid==0))
		{
			for (i=1;i<lSelDraw.Length;i++)
				lSelAbility[i]=0;
			lSelAbilityPopMenu=false;
		}
		if (lBesideGridNo!=5 && (lSelGrid==5 || lSelGrid==0))
		{
			for (i=1;i<lSelDraw.Length;i++)
				lSelMinDistance[i]=0;
			lSelMinDistancePopMenu=false;
		}		
		if (lBesideGridNo!=6 && (lSelGrid==6 || lSelGrid==0))
		{
			for (i=1;i<lSelDraw.Length;i++)
				lSelMaxDistance[i]=0;
			lSelMaxDistancePopMenu=false;
		}
		
		if (lBesideGridNo!=7 && (lSelGrid==7 || lSelGrid==0))
		{
			for (i=1;i<lSelDraw.Length;i++)
				lSelCondition[i]=0;
			lSelConditionPopMenu=false;
		}
		if (lBesideGridNo!=8 && (lSelGrid==8 || lSelGrid==0))
		{
			for (i=1;i<lSelDraw.Length;i++)
				lSelRunningMethod[i]=0;
			lSelRunningMethodPopMenu=false;
		}
	}
	
	/// <summary>
	/// Takes the draw of the first marked runner as the old draw, then swaps it with the runner
	/// that holds lNewDraw. For example, if runner 3 has draw 5 and runner 7 holds draw 2, picking
	/// 2 records code 1 with indices 3 and 7, then gives runner 7 draw 5 and runner 3 draw 2.
	/// </summary>
	public virtual void SwapDrawNo(int lNewDraw)
	{
		int i,lOldDraw=0,lOldIndex=0,lNewIndex=0;
		
		for (i=1;i<lSelDraw.Length;i++)
			if (lSelDraw[i]==1)
			{
				lOldDraw=StartupF.gSRunDraw[RunV.gRacNo,i];
				break;
			}
		
		if (lOldDraw!=lNewDraw)
		{
			for (i=1;i<lSelDraw.Length;i++)
			{
				if (StartupF.gSRunDraw[RunV.gRacNo,i]==lOldDraw)
					lOldIndex=i;
				if (StartupF.gSRunDraw[RunV.gRacNo,i]==lNewDraw)
					lNewIndex=i;
			}
			// The undo entry stores the two runner indices, not the draws, so UndoProcess only has
			// to swap those two slots again.
			SaveUndoList("1"+RunV.gSep+lOldIndex.ToString()+RunV.gSep+lNewIndex.ToString()+RunV.gSep);
			StartupF.gSRunDraw[RunV.gRacNo,lNewIndex]=lOldDraw;
			StartupF.gSRunDraw[RunV.gRacNo,lOldIndex]=lNewDraw;
		}
		
	}
	
	/// <summary>
	/// The stored hand weight is 134 minus the picked value. For example, 8 gives 126. Code 2
	/// snapshots every runner's weight.
	/// </summary>
	public virtual void ChangeWeight(int lNewWeight)
	{
		int	i=0,lHandWgt=134-lNewWeight;
		string lList;
		bool lIsChange=false;
		
		lIsChange=false;
		lList="2"+RunV.gSep;
		for (i=1;i<lSelWeight.Length;i++)
		{
			// Each runner's value is added to the snapshot before that runner can change in the
			// same pass, so the list always holds the values from before the edit.
			lList=lList+StartupF.gSRunHandWeight[RunV.gRacNo,i].ToString()+RunV.gSep;
			if (lSelWeight[i]==1)
				if (StartupF.gSRunHandWeight[RunV.gRacNo,i]!=lHandWgt)
				{
					StartupF.gSRunHandWeight[RunV.gRacNo,i]=lHandWgt;
					lIsChange=true;
				}
		}
		if (lIsChange==true)
			SaveUndoList(lList);
	}
	
	/// <summary>
	/// Copies nine fields from selection entry lNewJockey to each marked runner whose jockey code
	/// differs. Code 3 snapshots the same nine fields per runner, in the order UndoProcess reads
	/// them back.
	/// </summary>
	public virtual void ChangeJockey(int lNewJockey)
	{
		int i=0;
		string lOldCode=null;
		string lList;
		bool lIsChange=false;
		
		lIsChange=false;
		lList="3"+RunV.gSep;
		for (i=1;i<lSelJockey.Length;i++)
		{
			lList=lList+StartupF.gSRunJockeyCode[RunV.gRacNo,i]+RunV.gSep;
			lList=lList+StartupF.gSRunJockeyEName[RunV.gRacNo,i]+RunV.gSep;
			lList=lList+StartupF.gSRunJockeyCName[RunV.gRacNo,i]+RunV.gSep;
			lList=lList+StartupF.gSRunLessWeight[RunV.gRacNo,i].ToString()+RunV.gSep;
			lList=lList+StartupF.gSRunJockeyGrade[RunV.gRacNo,i].ToString()+RunV.gSep;
			lList=lList+StartupF.gSRunJockeyRM1[RunV.gRacNo,i].ToString()+RunV.gSep;
			lList=lList+StartupF.gSRunJockeyRM2[RunV.gRacNo,i].ToString()+RunV.gSep;
			lList=lList+StartupF.gSRunJockeyRM3[RunV.gRacNo,i].ToString()+RunV.gSep;
			lList=lList+StartupF.gSRunJockeyRM4[RunV.gRacNo,i].ToString()+RunV.gSep;
			
			if (lSelJockey[i]==1)
			{
				lOldCode=StartupF.gSRunJockeyCode[RunV.gRacNo,i];
				if (lOldCode!=StartupF.gSelectJockeyCode[lNewJockey])
				{
					StartupF.gSRunJockeyCode[RunV.gRacNo,i]=StartupF.gSelectJockeyCode[lNewJockey];
					StartupF.gSRunJockeyEName[RunV.gRacNo,i]=StartupF.gSelectJockeyEName[lNewJockey];
					StartupF.gSRunJockeyCName[RunV.gRacNo,i]=StartupF.gSelectJockeyCName[lNewJockey];
					StartupF.gSRunLessWeight[RunV.gRacNo,i]=StartupF.gSelectLessWeight[lNewJockey];
					StartupF.gSRunJockeyGrade[RunV.gRacNo,i]=StartupF.gSelectJockeyGrade[lNewJockey];
					StartupF.gSRunJockeyRM1[RunV.gRacNo,i]=StartupF.gSelectJockeyRM1[lNewJockey];
					StartupF.gSRunJockeyRM2[RunV.gRacNo,i]=StartupF.gSelectJockeyRM2[lNewJockey];
					StartupF.gSRunJockeyRM3[RunV.gRacNo,i]=StartupF.gSelectJockeyRM3[lNewJockey];
					StartupF.gSRunJockeyRM4[RunV.gRacNo,i]=StartupF.gSelectJockeyRM4[lNewJockey];
					lIsChange=true;
				}
			}
		}
		if (lIsChange==true)
			SaveUndoList(lList);
	}
	
	/// <summary>
	/// lNewAbility is an index into lSelAbilityList, not the ability value itself. Code 4 snapshots
	/// each runner's ability.
	/// </summary>
	public virtual void ChangeAbility(int lNewAbility)
	{
		int i=0;
		string lList;
		bool lIsChange=false;
		
		lIsChange=false;
		lList="4"+RunV.gSep;
		for (i=1;i<lSelAbility.Length;i++)
		{
			lList=lList+StartupF.gSRunAbility[RunV.gRacNo,i]+RunV.gSep;
			if (lSelAbility[i]==1)
				if (StartupF.gSRunAbility[RunV.gRacNo,i]!=lSelAbilityList[lNewAbility])
				{
					StartupF.gSRunAbility[RunV.gRacNo,i]=lSelAbilityList[lNewAbility];
					lIsChange=true;
				}
		}
		if (lIsChange==true)
			SaveUndoList(lList);
	}
	
	/// <summary>
	/// lNewMinDistance indexes lSelDistanceList. If the new minimum exceeds a runner's maximum, the
	/// maximum is raised to match, so min never ends above max. For example, max 1400 with new min
	/// 1600 leaves both at 1600. Because of this, the snapshot records both min and max.
	/// </summary>
	public virtual void ChangeMinDistance(int lNewMinDistance)
	{
		int i=0;
		string lList;
		bool lIsChange=false;
		
		lIsChange=false;
		lList="5"+RunV.gSep;
		for (i=1;i<lSelMinDistance.Length;i++)
		{
			lList=lList+StartupF.gSRunMinDistance[RunV.gRacNo,i]+RunV.gSep;
			lList=lList+StartupF.gSRunMaxDistance[RunV.gRacNo,i]+RunV.gSep;
			if (lSelMinDistance[i]==1)
				if (StartupF.gSRunMinDistance[RunV.gRacNo,i]!=lSelDistanceList[lNewMinDistance])
				{
					StartupF.gSRunMinDistance[RunV.gRacNo,i]=lSelDistanceList[lNewMinDistance];
					if (StartupF.gSRunMinDistance[RunV.gRacNo,i]>StartupF.gSRunMaxDistance[RunV.gRacNo,i])
						StartupF.gSRunMaxDistance[RunV.gRacNo,i]=StartupF.gSRunMinDistance[RunV.gRacNo,i];
					lIsChange=true;
				}
		}
		if (lIsChange==true)
			SaveUndoList(lList);
	}
	
	/// <summary>
	/// This mirrors ChangeMinDistance: a new maximum below the minimum pulls the minimum down to
	/// match. Code 6 uses the same two-value layout as code 5.
	/// </summary>
	public virtual void ChangeMaxDistance(int lNewMaxDistance)
	{
		int i=0;
		string lList;
		bool lIsChange=false;
		
		lIsChange=false;
		lList="6"+RunV.gSep;
		for (i=1;i<lSelMaxDistance.Length;i++)
		{
			lList=lList+StartupF.gSRunMinDistance[RunV.gRacNo,i]+RunV.gSep;
			lList=lList+StartupF.gSRunMaxDistance[RunV.gRacNo,i]+RunV.gSep;
			if (lSelMaxDistance[i]==1)
				if (StartupF.gSRunMaxDistance[RunV.gRacNo,i]!=lSelDistanceList[lNewMaxDistance])
				{
					StartupF.gSRunMaxDistance[RunV.gRacNo,i]=lSelDistanceList[lNewMaxDistance];
					if (StartupF.gSRunMaxDistance[RunV.gRacNo,i]<StartupF.gSRunMinDistance[RunV.gRacNo,i])
						StartupF.gSRunMinDistance[RunV.gRacNo,i]=StartupF.gSRunMaxDistance[RunV.gRacNo,i];
					lIsChange=true;
				}
		}
		if (lIsChange==true)
			SaveUndoList(lList);
	}	
	
	/// <summary>
	/// lNewCondition indexes lSelConditionList. Code 7 snapshots each runner's condition.
	/// </summary>
	public virtual void ChangeCondition(int lNewCondition)
	{
		int i=0;
		string lList;
		bool lIsChange=false;
		
		lIsChange=false;
		lList="7"+RunV.gSep;
		for (i=1;i<lSelCondition.Length;i++)
		{
			lList=lList+StartupF.gSRunCondition[RunV.gRacNo,i]+RunV.gSep;
			if (lSelCondition[i]==1)
				if (StartupF.gSRunCondition[RunV.gRacNo,i]!=lSelConditionList[lNewCondition])
				{
					StartupF.gSRunCondition[RunV.gRacNo,i]=lSelConditionList[lNewCondition];
					lIsChange=true;
				}
		}
		if (lIsChange==true)
			SaveUndoList(lList);
	}	
	
	/// <summary>
	/// Unlike the other Change methods, the running method is stored exactly as passed, with no
	/// list lookup. Code 8 snapshots each runner's value.
	/// </summary>
	public virtual void ChangeRunningMethod(int lNewRunningMethod)
	{
		int i=0;
		string lList;
		bool lIsChange=false;
		
		lIsChange=false;
		lList="8"+RunV.gSep;
		for (i=1;i<lSelRunningMethod.Length;i++)
		{
			lList=lList+StartupF.gSRunRunningMethod[RunV.gRacNo,i]+RunV.gSep;
			if (lSelRunningMethod[i]==1)
				if (StartupF.gSRunRunningMethod[RunV.gRacNo,i]!=lNewRunningMethod)
				{
					StartupF.gSRunRunningMethod[RunV.gRacNo,i]=lNewRunningMethod;
					lIsChange=true;
				}
		}
		if (lIsChange==true)
			SaveUndoList(lList);
	}
	/// <summary>
	/// With status 1, marks every runner in the current lSelGrid column that has a starting number
	/// above 0 and is not scratched, keeping existing marks. Status 2 clears every column, and any
	/// other status does nothing.
	/// </summary>
	public virtual void SelectAll()
	{
		int i;
		
		if (lSelectAllButtonStatus==1)
		{
			if (lSelGrid==1)
				for (i=1;i<lSelDraw.Length;i++)
					if (StartupF.gSRunStrNo[RunV.gRacNo,i]>0 && StartupF.gSRunScratch[RunV.gRacNo,i]==0)
						lSelDraw[i]=1;
			if (lSelGrid==2)
				for (i=1;i<lSelDraw.Length;i++)
					if (StartupF.gSRunStrNo[RunV.gRacNo,i]>0 && StartupF.gSRunScratch[RunV.gRacNo,i]==0)
						lSelWeight[i]=1;
			if (lSelGrid==3)
				for (i=1;i<lSelDraw.Length;i++)
					if (StartupF.gSRunStrNo[RunV.gRacNo,i]>0 && StartupF.gSRunScratch[RunV.gRacNo,i]==0)
						lSelJockey[i]=1;
			if (lSelGrid==4)
				for (i=1;i<lSelDraw.Length;i++)
					if (StartupF.gSRunStrNo[RunV.gRacNo,i]>0 && StartupF.gSRunScratch[RunV.gRacNo,i]==0)
						lSelAbility[i]=1;
			if (lSelGrid==5)
				for (i=1;i<lSelDraw.Length;i++)
					if (StartupF.gSRunStrNo[RunV.gRacNo,i]>0 && StartupF.gSRunScratch[RunV.gRacNo,i]==0)
						lSelMinDistance[i]=1;
			if (lSelGrid==6)
				for (i=1;i<lSelDraw.Length;i++)
					if (StartupF.gSRunStrNo[RunV.gRacNo,i]>0 && StartupF.gSRunScratch[RunV.gRacNo,i]==0)
						lSelMaxDistance[i]=1;
			if (lSelGrid==7)
				for (i=1;i<lSelDraw.Length;i++)
					if (StartupF.gSRunStrNo[RunV.gRacNo,i]>0 && StartupF.gSRunScratch[RunV.gRacNo,i]==0)
						lSelCondition[i]=1;
			if (lSelGrid==8)
				for (i=1;i<lSelDraw.Length;i++)
					if (StartupF.gSRunStrNo[RunV.gRacNo,i]>0 && StartupF.gSRunScratch[RunV.gRacNo,i]==0)
						lSelRunningMethod[i]=1;
		}
		else if (lSelectAllButtonStatus==2)
			ClearAllSelectGrid(0,0);
	}
	
	/// <summary>
	/// lUndoList is a bounded stack using slots 1 to Length-1, with lUndoIndex as its top and slot
	/// 0 unused. When the top is the last slot, entries shift down one place, dropping the oldest.
	/// For example, with Length 11 and index 10, the entries shift, the index becomes 9, and the
	/// new entry then lands in slot 10. The call also sets lSaveButton, gSelectTip 2 and
	/// gCurUserInputNo 0.
	/// </summary>
	public virtual void SaveUndoList(String lList)
	{
		int i=0;
		if (lUndoIndex==lUndoList.Length-1)
		{
			for (i=2;i<lUndoList.Length;i++)
				lUndoList[i-1]=lUndoList[i];
			lUndoIndex=lUndoList.Length-2;
		}
		lUndoIndex=lUndoIndex+1;
		lUndoList[lUndoIndex]=lList;
		lSaveButton=true;
		gSelectTip=2;
		gCurUserInputNo=0;
	}
	
	/// <summary>
	/// Expects lUndoIndex to point at a saved entry. It clears all marks, reads the top entry's
	/// type code and restores the matching column for the current race. It then blanks that slot
	/// and lowers lUndoIndex by one.
	/// </summary>
	public virtual void UndoProcess()
	{
		String lList=null;
		int lUndoFun=0,i,lVal1,lVal2,lVal3,lVal4,lVal5,lVal6;
		String lJockeyCode,lJockeyEName,lJockeyCName;
		
		ClearAllSelectGrid(0,0);
		lList=lUndoList[lUndoIndex];
		
		// As used here, element 0 of getData's result is the next field and element 1 is the rest
		// of the string. Each step peels one field off lList.
		RunV.gGDArr=PubF.getData(lList,RunV.gSep);
		lList=RunV.gGDArr[1];
		lUndoFun=(int)PubF.Val(RunV.gGDArr[0]);
			
		if (lUndoFun==1)
		{
			RunV.gGDArr=PubF.getData(lList,RunV.gSep);
			lList=RunV.gGDArr[1];
			lVal1=(int)PubF.Val(RunV.gGDArr[0]);
			
			RunV.gGDArr=PubF.getData(lList,RunV.gSep);
			lList=RunV.gGDArr[1];
			lVal2=(int)PubF.Val(RunV.gGDArr[0]);
			// Swaps the draws at the two recorded runner indices again, which reverses SwapDrawNo.
			lVal3=StartupF.gSRunDraw[RunV.gRacNo,lVal1];
			StartupF.gSRunDraw[RunV.gRacNo,lVal1]=StartupF.gSRunDraw[RunV.gRacNo,lVal2];
			StartupF.gSRunDraw[RunV.gRacNo,lVal2]=lVal3;
			
			lUndoList[lUndoIndex]="";
			lUndoIndex=lUndoIndex-1;
		}
		else if (lUndoFun==2)
		{
			for (i=1;i<lSelWeight.Length;i++)
			{
				RunV.gGDArr=PubF.getData(lList,RunV.gSep);
				lList=RunV.gGDArr[1];
				lVal1=(int)PubF.Val(RunV.gGDArr[0]);
				StartupF.gSRunHandWeight[RunV.gRacNo,i]=lVal1;
			}
			lUndoList[lUndoIndex]="";
			lUndoIndex=lUndoIndex-1;
		}
		else if (lUndoFun==3)
		{
			// Reads nine fields per runner in the same order ChangeJockey wrote them: three
			// strings, then six integers.
			for (i=1;i<lSelJockey.Length;i++)
			{
				RunV.gGDArr=PubF.getData(lList,RunV.gSep);
				lList=RunV.gGDArr[1];
				lJockeyCode=RunV.gGDArr[0];
				RunV.gGDArr=PubF.getData(lList,RunV.gSep);
				lList=RunV.gGDArr[1];
				lJockeyEName=RunV.gGDArr[0];
				RunV.gGDArr=PubF.getData(lList,RunV.gSep);
				lList=RunV.gGDArr[1];
				lJockeyCName=RunV.gGDArr[0];
				RunV.gGDArr=PubF.getData(lList,RunV.gSep);
				lList=RunV.gGDArr[1];
				lVal1=(int)PubF.Val(RunV.gGDArr[0]);
				RunV.gGDArr=PubF.getData(lList,RunV.gSep);
				lList=RunV.gGDArr[1];
				lVal2=(int)PubF.Val(RunV.gGDArr[0]);
				RunV.gGDArr=PubF.getData(lList,RunV.gSep);
				lList=RunV.gGDArr[1];
				lVal3=(int)PubF.Val(RunV.gGDArr[0]);
				RunV.gGDArr=PubF.getData(lList,RunV.gSep);
				lList=RunV.gGDArr[1];
				lVal4=(int)PubF.Val(RunV.gGDArr[0]);
				RunV.gGDArr=PubF.getData(lList,RunV.gSep);
				lList=RunV.gGDArr[1];
				lVal5=(int)PubF.Val(RunV.gGDArr[0]);
				RunV.gGDArr=PubF.getData(lList,RunV.gSep);
				lList=RunV.gGDArr[1];
				lVal6=(int)PubF.Val(RunV.gGDArr[0]);
				StartupF.gSRunJockeyCode[RunV.gRacNo,i]=lJockeyCode;
				StartupF.gSRunJockeyEName[RunV.gRacNo,i]=lJockeyEName;
				StartupF.gSRunJockeyCName[RunV.gRacNo,i]=lJockeyCName;
				StartupF.gSRunLessWeight[RunV.gRacNo,i]=lVal1;
				StartupF.gSRunJockeyGrade[RunV.gRacNo,i]=lVal2;
				StartupF.gSRunJockeyRM1[RunV.gRacNo,i]=lVal3;
				StartupF.gSRunJockeyRM2[RunV.gRacNo,i]=lVal4;
				StartupF.gSRunJockeyRM3[RunV.gRacNo,i]=lVal5;
				StartupF.gSRunJockeyRM4[RunV.gRacNo,i]=lVal6;
				
			}
			lUndoList[lUndoIndex]="";
			lUndoIndex=lUndoIndex-1;
		}
		else if (lUndoFun==4)
		{
			for (i=1;i<lSelAbility.Length;i++)
			{
				RunV.gGDArr=PubF.getData(lList,RunV.gSep);
				lList=RunV.gGDArr[1];
				lVal1=(int)PubF.Val(RunV.gGDArr[0]);
				StartupF.gSRunAbility[RunV.gRacNo,i]=lVal1;
			}
			lUndoList[lUndoIndex]="";
			lUndoIndex=lUndoIndex-1;
		}
		else if (lUndoFun==5 || lUndoFun==6)
		{
			// Codes 5 and 6 share one restore, because both snapshots hold a min and max pair for
			// each runner.
			for (i=1;i<lSelMinDistance.Length;i++)
			{
				RunV.gGDArr=PubF.getData(lList,RunV.gSep);
				lList=RunV.gGDArr[1];
				lVal1=(int)PubF.Val(RunV.gGDArr[0]);
				RunV.gGDArr=PubF.getData(lList,RunV.gSep);
				lList=RunV.gGDArr[1];
				lVal2=(int)PubF.Val(RunV.gGDArr[0]);
				StartupF.gSRunMinDistance[RunV.gRacNo,i]=lVal1;
				StartupF.gSRunMaxDistance[RunV.gRacNo,i]=lVal2;
			}
			lUndoList[lUndoIndex]="";
			lUndoIndex=lUndoIndex-1;
		}
		else if (lUndoFun==7)
		{
			for (i=1;i<lSelCondition.Length;i++)
			{
				RunV.gGDArr=PubF.getData(lList,RunV.gSep);
				lList=RunV.gGDArr[1];
				lVal1=(int)PubF.Val(RunV.gGDArr[0]);
				StartupF.gSRunCondition[RunV.gRacNo,i]=lVal1;
			}
			lUndoList[lUndoIndex]="";
			lUndoIndex=lUndoIndex-1;
		}
		else if (lUndoFun==8)
		{
			for (i=1;i<lSelRunningMethod.Length;i++)
			{
				RunV.gGDArr=PubF.getData(lList,RunV.gSep);
				lList=RunV.gGDArr[1];
				lVal1=(int)PubF.Val(RunV.gGDArr[0]);
				StartupF.gSRunRunningMethod[RunV.gRacNo,i]=lVal1;
			}
			lUndoList[lUndoIndex]="";
			lUndoIndex=lUndoIndex-1;
		}
		// Once the stack is empty, lSaveButton is set to true.
		if (lUndoIndex==0)
		{
			lSaveButton=true;
		}
	}
	
	/// <summary>
	/// Race 0 always passes. For any other race, the check fails when the first runner's starting
	/// number is 0 or its horse number is empty. The else binds to the inner if, so the
	/// horse-number test runs only when the starting number is nonzero.
	/// </summary>
	public virtual bool CheckRaceInfoValid()
	{
		bool lRet=false;
		
		lRet=true;
		if (RunV.gRacNo!=0)
			if ((int)StartupF.gSRunStrNo[RunV.gRacNo,1]==0)
				lRet=false;
			else if (StartupF.gSHorNo[RunV.gRacNo,1]==String.Empty)
				lRet=false;
		return lRet;
	}
	
	/// <summary>
	/// Fails when any non-scratched runner from 1 to gNoofRacingHorse still has draw 0. Scratched
	/// runners may keep draw 0.
	/// </summary>
	public virtual bool CheckDrawValid()
	{
		int i;
		bool lRet=false;
		
		lRet=true;
		for (i=1;i<=RunV.gNoofRacingHorse;i++)
			if (StartupF.gSRunScratch[RunV.gRacNo,i]==0 && StartupF.gSRunDraw[RunV.gRacNo,i]==0)
			{
				lRet=false;
				break;
			}
		return lRet;
	}
}
