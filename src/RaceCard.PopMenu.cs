/*
 * Draws the race card's filter pop-up menus, their hover highlights and their tag labels with
 * Unity's immediate-mode GUI, so these methods only work during an OnGUI pass. DrawPopMenu tests
 * the menu flags in a fixed else-if order and renders only the first menu whose flag is set. Each
 * menu is a grid of striped bars from DrawPopMenuBar with text from PubF.DrawText, and the
 * select-all texture is then chosen from lSelectAllButtonStatus. DrawPopMenuMouseOver lays a white
 * highlight over the hovered entry's stored button rect and advances a shared hover timer.
 */
using UnityEngine;

public partial class RaceCard : MonoBehaviour
{
	public virtual void DrawPopMenu()
	{
		int horseNo = 0;
		int i = 0;
		int left = 0;
		int row = 0;
		string lessWeight = null;
		// Reset on every call, so the draw number menu, or no open menu at all, leaves status 0
		// and shows the dark select-all texture.
		lSelectAllButtonStatus = 0;
		if (lSelDrawPopMenu == true)
		{
			horseNo = 1;
			checked
			{
				// Horse numbers are 1-based and run to gNoofRacingHorse. The checked block makes
				// any int overflow throw instead of wrapping.
				for (; horseNo <= RunV.gNoofRacingHorse; horseNo++)
				{
					// Only horses with a positive gSRunStrNo and a zero gSRunScratch get a bar.
					// Because the row equals horseNo, a skipped horse leaves a gap, and horse 3
					// always sits at y 118 + 2*43 = 204.
					if (StartupF.gSRunStrNo[RunV.gRacNo, horseNo] > 0L && StartupF.gSRunScratch[RunV.gRacNo, horseNo] == 0)
					{
						DrawPopMenuBar(horseNo, 278, 1);
						PubF.DrawText(horseNo.ToString(), 278, 118 + (horseNo - 1) * 43, 123, 43, 1.2f, 1.2f, Color.white, lDefaultColor, 4);
					}
				}
			}
		}
		else if (lSelWeightPopMenu == true)
		{
			checked
			{
				i = 1;
				// The 28 cells form two columns of 14. For example, i = 15 goes to x 672 and row
				// 1.
				for (; i <= 28; i++)
				{
					if (i <= 14)
					{
						left = 549;
						row = i;
					}
					else
					{
						left = 672;
						row = i - 14;
					}
					DrawPopMenuBar(row, left, 1);
					// Only the first 21 cells get a label, which is 134 - i, so i = 1 shows 133
					// and i = 21 shows 113. Cells 22 to 28 are blank bars.
					if (i <= 21)
					{
						PubF.DrawText((134 - i).ToString(), left, 118 + (row - 1) * 43, 123, 43, 1.2f, 1.2f, Color.white, lDefaultColor, 4);
					}
				}
				// Status 2 stands when every eligible horse has a nonzero entry. The first
				// eligible horse with a zero entry sets it to 1 and stops the scan. Index i serves
				// both as the array index and as the horse number in the race tables, and index 0
				// is never read.
				lSelectAllButtonStatus = 2;
				i = 1;
				for (; i < lSelWeight.Length; i++)
				{
					if (lSelWeight[i] == 0 && StartupF.gSRunStrNo[RunV.gRacNo, i] > 0L && StartupF.gSRunScratch[RunV.gRacNo, i] == 0)
					{
						lSelectAllButtonStatus = 1;
						break;
					}
				}
			}
		}
		else if (lSelJockeyPopMenu == true)
		{
			checked
			{
				i = 1;
				for (; i <= 28; i++)
				{
					if (i <= 14)
					{
						left = 772;
						row = i;
					}
					else
					{
						left = 998;
						row = i - 14;
					}
					DrawPopMenuBar(row, left, 2);
					// Names are drawn only for the first gNoofSelectJockey cells, and at most 28
					// fit.
					if (i <= StartupF.gNoofSelectJockey)
					{
						lessWeight = string.Empty;
						// A nonzero allowance is appended in brackets, so a value of 3 gives
						// "(-3)". A zero allowance adds nothing.
						if (StartupF.gSelectLessWeight[i] != 0)
						{
							lessWeight = "(-" + StartupF.gSelectLessWeight[i].ToString() + ")";
						}
						// A gLang of 1 picks the E-name array, and any other value picks the
						// C-name array.
						if (RunV.gLang == 1)
						{
							PubF.DrawText(StartupF.gSelectJockeyEName[i] + lessWeight, left, 118 + (row - 1) * 43, 226, 43, 1.3f, 1.3f, Color.white, lDefaultColor, 4);
						}
						else
						{
							PubF.DrawText(StartupF.gSelectJockeyCName[i] + lessWeight, left, 118 + (row - 1) * 43, 226, 43, 1.3f, 1.3f, Color.white, lDefaultColor, 4);
						}
					}
				}
				lSelectAllButtonStatus = 2;
				i = 1;
				for (; i < lSelJockey.Length; i++)
				{
					if (lSelJockey[i] == 0 && StartupF.gSRunStrNo[RunV.gRacNo, i] > 0L && StartupF.gSRunScratch[RunV.gRacNo, i] == 0)
					{
						lSelectAllButtonStatus = 1;
						break;
					}
				}
			}
		}
		else if (lSelAbilityPopMenu == true)
		{
			checked
			{
				i = 1;
				// Ten half-width bars fill rows 3 to 12 (y 204 to 591). This leaves y 118 free for
				// the upper paging bar and y 634 for the lower one, both drawn below.
				for (; i <= 10; i++)
				{
					left = 545;
					row = i + 2;
					DrawPopMenuBar(row, left, 4);
					PubF.DrawText(lSelAbilityList[i].ToString(), left, 118 + (row - 1) * 43, 226, 43, 1.3f, 1.3f, Color.white, lDefaultColor, 4);
				}
				GUI.DrawTexture(PubF.ARect(left, 118, Texbutton_bar_H_bg01.width, Texbutton_bar_H_bg01.height), Texbutton_bar_H_bg01, ScaleMode.StretchToFill, true, 0f);
				GUI.DrawTexture(PubF.ARect(left, 634, Texbutton_bar_H_bg02.width, Texbutton_bar_H_bg02.height), Texbutton_bar_H_bg02, ScaleMode.StretchToFill, true, 0f);
				// The upper bar shows the range just before lSelectAbilityStart, so a start of 21
				// shows "11...20". It is labelled only when the start is 11 or more.
				if (lSelectAbilityStart >= 11)
				{
					PubF.DrawText((lSelectAbilityStart - 10).ToString() + "..." + (lSelectAbilityStart - 1).ToString(), left - 2, 118, 226, 86, 1.4f, 1.4f, Color.yellow, lDefaultColor, 4);
				}
				// The lower bar shows start+10 to start+19, so a start of 21 shows "31...40". It
				// is labelled only while the start is 131 or less.
				if (lSelectAbilityStart <= 131)
				{
					PubF.DrawText((lSelectAbilityStart + 10).ToString() + "..." + (lSelectAbilityStart + 19).ToString(), left - 2, 634, 226, 86, 1.4f, 1.4f, Color.yellow, lDefaultColor, 4);
				}
				lSelectAllButtonStatus = 2;
				i = 1;
				for (; i < lSelAbility.Length; i++)
				{
					if (lSelAbility[i] == 0 && StartupF.gSRunStrNo[RunV.gRacNo, i] > 0L && StartupF.gSRunScratch[RunV.gRacNo, i] == 0)
					{
						lSelectAllButtonStatus = 1;
						break;
					}
				}
			}
		}
		else if (lSelMinDistancePopMenu == true)
		{
			checked
			{
				i = 1;
				// There are seven tall bars at an 86 pitch, so the seventh sits at y 634. A bar is
				// labelled only if lSelDistanceList has that index, so a shorter list leaves blank
				// bars.
				for (; i <= 7; i++)
				{
					DrawPopMenuBar(i, 640, 3);
					if (i < lSelDistanceList.Length)
					{
						PubF.DrawText(lSelDistanceList[i].ToString() + "m", 640, 118 + (i - 1) * 86, 226, 86, 1.3f, 1.3f, Color.white, lDefaultColor, 4);
					}
				}
				lSelectAllButtonStatus = 2;
				i = 1;
				for (; i < lSelMinDistance.Length; i++)
				{
					if (lSelMinDistance[i] == 0 && StartupF.gSRunStrNo[RunV.gRacNo, i] > 0L && StartupF.gSRunScratch[RunV.gRacNo, i] == 0)
					{
						lSelectAllButtonStatus = 1;
						break;
					}
				}
			}
		}
		else if (lSelMaxDistancePopMenu == true)
		{
			checked
			{
				i = 1;
				for (; i <= 7; i++)
				{
					// Uses the same layout and list as the minimum distance menu, placed at x 1048
					// and checked against lSelMaxDistance.
					DrawPopMenuBar(i, 1048, 3);
					if (i < lSelDistanceList.Length)
					{
						PubF.DrawText(lSelDistanceList[i].ToString() + "m", 1048, 118 + (i - 1) * 86, 226, 86, 1.3f, 1.3f, Color.white, lDefaultColor, 4);
					}
				}
				lSelectAllButtonStatus = 2;
				i = 1;
				for (; i < lSelMaxDistance.Length; i++)
				{
					if (lSelMaxDistance[i] == 0 && StartupF.gSRunStrNo[RunV.gRacNo, i] > 0L && StartupF.gSRunScratch[RunV.gRacNo, i] == 0)
					{
						lSelectAllButtonStatus = 1;
						break;
					}
				}
			}
		}
		else if (lSelConditionPopMenu == true)
		{
			checked
			{
				i = 1;
				// The bar count follows lSelConditionList.Length - 1 instead of a fixed number.
				// Each label comes from getCondition.
				for (; i < lSelConditionList.Length; i++)
				{
					DrawPopMenuBar(i, 923, 1);
					PubF.DrawText(getCondition(lSelConditionList[i]), 923, 118 + (i - 1) * 43, 123, 43, 1.3f, 1.3f, Color.white, lDefaultColor, 4);
				}
				lSelectAllButtonStatus = 2;
				i = 1;
				for (; i < lSelCondition.Length; i++)
				{
					if (lSelCondition[i] == 0 && StartupF.gSRunStrNo[RunV.gRacNo, i] > 0L && StartupF.gSRunScratch[RunV.gRacNo, i] == 0)
					{
						lSelectAllButtonStatus = 1;
						break;
					}
				}
			}
		}
		else if (lSelRunningMethodPopMenu == true)
		{
			checked
			{
				i = 1;
				// Seven tall bars are drawn first. The four style textures then go over the first
				// four, 20 units lower, scaled by 1.1 and truncated to int.
				for (; i <= 7; i++)
				{
					DrawPopMenuBar(i, 932, 3);
				}
				i = 1;
				for (; i <= 4; i++)
				{
					GUI.DrawTexture(PubF.ARect(922, 138 + (i - 1) * 86, (int)(Texbig_bar_style[i].width * 1.1f), (int)(Texbig_bar_style[i].height * 1.1f)), Texbig_bar_style[i], ScaleMode.StretchToFill, true, 0f);
				}
				lSelectAllButtonStatus = 2;
				i = 1;
				for (; i < lSelRunningMethod.Length; i++)
				{
					if (lSelRunningMethod[i] == 0 && StartupF.gSRunStrNo[RunV.gRacNo, i] > 0L && StartupF.gSRunScratch[RunV.gRacNo, i] == 0)
					{
						lSelectAllButtonStatus = 1;
						break;
					}
				}
			}
		}
		// Status 1 draws Texselect_all when some eligible horse is still unselected. Status 2
		// draws Texselect_all_non when all are selected. Status 0 draws the dark version.
		if (lSelectAllButtonStatus == 0)
		{
			GUI.DrawTexture(PubF.ARect(927, 3, Texselect_all_dark.width, Texselect_all_dark.height), Texselect_all_dark, ScaleMode.StretchToFill, true, 0f);
		}
		else if (lSelectAllButtonStatus == 1)
		{
			GUI.DrawTexture(PubF.ARect(927, 3, Texselect_all.width, Texselect_all.height), Texselect_all, ScaleMode.StretchToFill, true, 0f);
		}
		else if (lSelectAllButtonStatus == 2)
		{
			GUI.DrawTexture(PubF.ARect(927, 3, Texselect_all_non.width, Texselect_all_non.height), Texselect_all_non, ScaleMode.StretchToFill, true, 0f);
		}
	}

	public virtual void DrawPopMenuBar(int lRow, int lLeft, int lBarSize)
	{
		// Odd rows 1 to 29 use the bg01 textures, while even rows and any other value use bg02,
		// which gives alternating stripes. The row also sets the y position at 118 + (lRow - 1) *
		// 43.
		switch (lRow)
		{
		case 1:
		case 3:
		case 5:
		case 7:
		case 9:
		case 11:
		case 13:
		case 15:
		case 17:
		case 19:
		case 21:
		case 23:
		case 25:
		case 27:
		case 29:
			if (lBarSize == 1)
			{
				GUI.DrawTexture(PubF.ARect(lLeft, 118 + (lRow - 1) * 43, Texbutton_bar_S_bg01.width, Texbutton_bar_S_bg01.height), Texbutton_bar_S_bg01, ScaleMode.StretchToFill, true, 0f);
			}
			else if (lBarSize == 2)
			{
				GUI.DrawTexture(PubF.ARect(lLeft, 118 + (lRow - 1) * 43, Texbutton_bar_L_bg01.width, Texbutton_bar_L_bg01.height), Texbutton_bar_L_bg01, ScaleMode.StretchToFill, true, 0f);
			}
			else if (lBarSize == 3)
			{
				// Size 3 uses the 86 row pitch, so its lRow must be counted in tall rows.
				GUI.DrawTexture(PubF.ARect(lLeft, 118 + (lRow - 1) * 86, Texbutton_bar_H_bg01.width, Texbutton_bar_H_bg01.height), Texbutton_bar_H_bg01, ScaleMode.StretchToFill, true, 0f);
			}
			else
			{
				// Any lBarSize other than 1, 2 or 3 falls back to the half-width bar at the 43
				// pitch.
				GUI.DrawTexture(PubF.ARect(lLeft, 118 + (lRow - 1) * 43, Texbutton_bar_H_half_01.width, Texbutton_bar_H_half_01.height), Texbutton_bar_H_half_01, ScaleMode.StretchToFill, true, 0f);
			}
			break;
		default:
			if (lBarSize == 1)
			{
				GUI.DrawTexture(PubF.ARect(lLeft, 118 + (lRow - 1) * 43, Texbutton_bar_S_bg02.width, Texbutton_bar_S_bg02.height), Texbutton_bar_S_bg02, ScaleMode.StretchToFill, true, 0f);
			}
			else if (lBarSize == 2)
			{
				GUI.DrawTexture(PubF.ARect(lLeft, 118 + (lRow - 1) * 43, Texbutton_bar_L_bg02.width, Texbutton_bar_L_bg02.height), Texbutton_bar_L_bg02, ScaleMode.StretchToFill, true, 0f);
			}
			else if (lBarSize == 3)
			{
				GUI.DrawTexture(PubF.ARect(lLeft, 118 + (lRow - 1) * 86, Texbutton_bar_H_bg02.width, Texbutton_bar_H_bg02.height), Texbutton_bar_H_bg02, ScaleMode.StretchToFill, true, 0f);
			}
			else
			{
				GUI.DrawTexture(PubF.ARect(lLeft, 118 + (lRow - 1) * 43, Texbutton_bar_H_half_02.width, Texbutton_bar_H_half_02.height), Texbutton_bar_H_half_02, ScaleMode.StretchToFill, true, 0f);
			}
			break;
		}
	}

	public virtual void DrawPopMenuMouseOver(int lSelGrid, int lEntryNo)
	{
		// The timer grows by gTimeElapsed until it reaches 1000 or more, then stops. The checked
		// add throws on int overflow.
		if (StartupF.PopMenuMouseOverInterval < 1000)
		{
			checked
			{
				StartupF.PopMenuMouseOverInterval += RunV.gTimeElapsed;
			}
		}
		// The white tint applies only to the highlight. It is set back to lDefaultColor at the end
		// so that later GUI draws are not tinted. An unmatched lSelGrid draws nothing but still
		// restores the colour.
		GUI.color = Color.white;
		switch (lSelGrid)
		{
		case (int)eSelGrid.Draw:
			// The position comes from the stored button rect, which is already in screen
			// coordinates. Only the size goes through PubF scaling.
			GUI.DrawTexture(new Rect(ButPopDraw[lEntryNo].xMin, ButPopDraw[lEntryNo].yMin, PubF.AWidth(Texbutton_bar_S_light.width), PubF.ATop(Texbutton_bar_S_light.height)), Texbutton_bar_S_light, ScaleMode.StretchToFill, true, 0f);
			break;
		case (int)eSelGrid.Hw:
			GUI.DrawTexture(new Rect(ButPopWeight[lEntryNo].xMin, ButPopWeight[lEntryNo].yMin, PubF.AWidth(Texbutton_bar_S_light.width), PubF.ATop(Texbutton_bar_S_light.height)), Texbutton_bar_S_light, ScaleMode.StretchToFill, true, 0f);
			break;
		case (int)eSelGrid.Jockey:
			GUI.DrawTexture(new Rect(ButPopJockey[lEntryNo].xMin, ButPopJockey[lEntryNo].yMin, PubF.AWidth(Texbutton_bar_L_light.width), PubF.ATop(Texbutton_bar_L_light.height)), Texbutton_bar_L_light, ScaleMode.StretchToFill, true, 0f);
			break;
		case (int)eSelGrid.Ability:
			GUI.DrawTexture(new Rect(ButPopAbility[lEntryNo].xMin, ButPopAbility[lEntryNo].yMin, PubF.AWidth(Texbutton_bar_H_half_light.width), PubF.ATop(Texbutton_bar_H_half_light.height)), Texbutton_bar_H_half_light, ScaleMode.StretchToFill, true, 0f);
			break;
		// Cases 41 and 42 are the rating page up and page down bars, and they ignore lEntryNo.
		case 41:
			GUI.DrawTexture(new Rect(ButPopAbilityUp.xMin, ButPopAbilityUp.yMin, PubF.AWidth(Texbutton_bar_H_light.width), PubF.ATop(Texbutton_bar_H_light.height)), Texbutton_bar_H_light, ScaleMode.StretchToFill, true, 0f);
			break;
		case 42:
			GUI.DrawTexture(new Rect(ButPopAbilityDown.xMin, ButPopAbilityDown.yMin, PubF.AWidth(Texbutton_bar_H_light.width), PubF.ATop(Texbutton_bar_H_light.height)), Texbutton_bar_H_light, ScaleMode.StretchToFill, true, 0f);
			break;
		case (int)eSelGrid.MinDistance:
			GUI.DrawTexture(new Rect(ButPopMinDistance[lEntryNo].xMin, ButPopMinDistance[lEntryNo].yMin, PubF.AWidth(Texbutton_bar_H_light.width), PubF.ATop(Texbutton_bar_H_light.height)), Texbutton_bar_H_light, ScaleMode.StretchToFill, true, 0f);
			break;
		case (int)eSelGrid.MaxDistance:
			GUI.DrawTexture(new Rect(ButPopMaxDistance[lEntryNo].xMin, ButPopMaxDistance[lEntryNo].yMin, PubF.AWidth(Texbutton_bar_H_light.width), PubF.ATop(Texbutton_bar_H_light.height)), Texbutton_bar_H_light, ScaleMode.StretchToFill, true, 0f);
			break;
		case (int)eSelGrid.Condition:
			GUI.DrawTexture(new Rect(ButPopCondition[lEntryNo].xMin, ButPopCondition[lEntryNo].yMin, PubF.AWidth(Texbutton_bar_S_light.width), PubF.ATop(Texbutton_bar_S_light.height)), Texbutton_bar_S_light, ScaleMode.StretchToFill, true, 0f);
			break;
		case (int)eSelGrid.RunningMethod:
			GUI.DrawTexture(new Rect(ButPopRunningMethod[lEntryNo].xMin, ButPopRunningMethod[lEntryNo].yMin, PubF.AWidth(Texbutton_bar_H_light.width), PubF.ATop(Texbutton_bar_H_light.height)), Texbutton_bar_H_light, ScaleMode.StretchToFill, true, 0f);
			break;
		}
		GUI.color = lDefaultColor;
	}

	public virtual void DrawButtonShine()
	{
		// Setting white and then lDefaultColor straight away means the net effect is only
		// GUI.color = lDefaultColor.
		GUI.color = Color.white;
		GUI.color = lDefaultColor;
	}

	public virtual void DrawTag(int lGridNo, Rect ButRect, Texture Tex1, string lText, int lLeft, int lTop, int lWidth, int lHeight, Color lColor, Color lDefaultColor, float lTextWRatio, float lTextHRatio)
	{
		// The tag texture's top-left is offset from the button rect by the scaled lLeft and lTop -
		// 40, with a fixed height of 80 design units. The lDefaultColor parameter hides the field
		// of the same name inside this method.
		GUI.DrawTexture(new Rect(ButRect.xMin - PubF.ALeft(lLeft), ButRect.yMin - PubF.ATop(checked(lTop - 40)), PubF.AWidth(Tex1.width), PubF.AHeight(80)), Tex1, ScaleMode.StretchToFill, true, 0f);
		checked
		{
			// The text uses offsets lLeft - 5 and lTop - 10 in place of lLeft and lTop - 40, so it
			// is placed relative to the same button rect as the texture.
			PubF.DrawText2(lText, (int)(ButRect.xMin - PubF.ALeft(lLeft - 5)), (int)(ButRect.yMin - PubF.ATop(lTop - 10)), (int)PubF.AWidth(lWidth), (int)PubF.AHeight(lHeight), PubF.ALeft(lTextWRatio), PubF.ATop(lTextHRatio), lColor, lDefaultColor, 4);
		}
	}

	public virtual void DrawTagRunningMethod(int lGridNo, Rect ButRect, Texture Tex1, Texture Tex2, int lLeft, int lTop, int lWidth, int lHeight)
	{
		// Two layers are drawn. Tex1 is the background, shifted by lLeft + 10, and Tex2 is drawn
		// on top at 1.3 times its size, shifted by lLeft - 35 and lTop - 50.
		GUI.DrawTexture(new Rect(ButRect.xMin - PubF.ALeft(checked(lLeft + 10)), ButRect.yMin - PubF.ATop(checked(lTop - 40)), PubF.AWidth(Tex1.width), PubF.AHeight(80)), Tex1, ScaleMode.StretchToFill, true, 0f);
		GUI.DrawTexture(new Rect(ButRect.xMin - PubF.ALeft(checked(lLeft - 35)), ButRect.yMin - PubF.ATop(checked(lTop - 50)), PubF.AWidth(Tex2.width * 1.3f), PubF.AHeight(Tex2.height * 1.3f)), Tex2, ScaleMode.StretchToFill, true, 0f);
	}
}
