/*
 * Fills and empties the static Texture fields that RaceCard draws with. LoadPrivateTexture reads
 * each image from a Resources folder by name. It picks _ENG or _CHI names from RunV.gLang and _S
 * names for two grid highlights from StartupF.gMode, and it skips some groups when RunV.gRacNo is
 * 0 or StartupF.gInputHints is not 0. Numbered families go into arrays from index 1 upward, so
 * slot 0 is never set. ClearTexture sets the same fields and slots back to null, and because the
 * fields are static, one load or clear affects every RaceCard at once.
 */
using UnityEngine;

public partial class RaceCard : MonoBehaviour
{
	/// <summary>
	/// Every field written here is static, since the static ClearTexture assigns them too, so this
	/// instance method fills state that all RaceCard objects share. Calling it again simply reloads
	/// each field it reaches. The arrays indexed below must already be allocated, because their
	/// Length is read and a null array throws NullReferenceException.
	/// </summary>
	public virtual void LoadPrivateTexture()
	{
		int num;
		// A RunV.gLang of exactly 1 selects the _ENG names. Every other value, including 0 or an
		// unexpected code, falls through to the _CHI names.
		if (RunV.gLang == 1)
		{
			// Resources.Load without a type argument returns a UnityEngine.Object. The cast yields
			// null when no asset has that name and throws InvalidCastException when the asset
			// found is not a Texture.
			Texheading = (Texture)(object)Resources.Load("heading_ENG");
			Texheading_2 = (Texture)(object)Resources.Load("heading_ENG_2");
			Texhelp_select_button = (Texture)(object)Resources.Load("help_select_button_ENG");
			Texcase = (Texture)(object)Resources.Load("case_ENG");
			TexSave_confirm_box = (Texture)(object)Resources.Load("Save_confirm_box_ENG");
		}
		else
		{
			Texheading = (Texture)(object)Resources.Load("heading_CHI");
			Texheading_2 = (Texture)(object)Resources.Load("heading_CHI_2");
			Texhelp_select_button = (Texture)(object)Resources.Load("help_select_button_CHI");
			Texcase = (Texture)(object)Resources.Load("case_CHI");
			TexSave_confirm_box = (Texture)(object)Resources.Load("Save_confirm_box_CHI");
		}
		// From here on, most loads do not depend on language. Only the system box, the pulsing box
		// and the TP screen images below branch on RunV.gLang again.
		TexRaceCard_bar1 = (Texture)(object)Resources.Load("RaceCard_bar1");
		TexRaceCard_bar2 = (Texture)(object)Resources.Load("RaceCard_bar2");
		TexRaceCard_bar1_2 = (Texture)(object)Resources.Load("RaceCard_bar1_2");
		TexRaceCard_bar2_2 = (Texture)(object)Resources.Load("RaceCard_bar2_2");
		TexRaceCard_bar1_3 = (Texture)(object)Resources.Load("RaceCard_bar1_3");
		TexRaceCard_bar2_3 = (Texture)(object)Resources.Load("RaceCard_bar2_3");
		TexRaceCard_barBG = (Texture)(object)Resources.Load("bar13_14");
		Texhelp_light = (Texture)(object)Resources.Load("help_light");
		TexRaceCard_back_light = (Texture)(object)Resources.Load("back_PC_light");
		Texplay_light = (Texture)(object)Resources.Load("play_light");
		Texrace_light = (Texture)(object)Resources.Load("race_light");
		Texrace_light_Dirt = (Texture)(object)Resources.Load("race_light_Dirt");
		Textips_light = (Texture)(object)Resources.Load("tips_light");
		Texsave_light = (Texture)(object)Resources.Load("save_light");
		Texundo_light = (Texture)(object)Resources.Load("undo_light");
		Texundo_dark = (Texture)(object)Resources.Load("undo_dark");
		Texselect_all_light = (Texture)(object)Resources.Load("select_all_light");
		Texselect_all_dark = (Texture)(object)Resources.Load("select_all_dark");
		Texselect_all = (Texture)(object)Resources.Load("select_all");
		Texselect_all_non = (Texture)(object)Resources.Load("select_all_non");
		Textag_1_grass = (Texture)(object)Resources.Load("tag_1_grass");
		Textag_1_mud = (Texture)(object)Resources.Load("tag_1_mud");
		Textag_2_grass = (Texture)(object)Resources.Load("tag_2_grass");
		Textag_2_mud = (Texture)(object)Resources.Load("tag_2_mud");
		Texfocus_light = (Texture)(object)Resources.Load("focus_light");
		TexSelectRace_back_light = (Texture)(object)Resources.Load("SelectRace_back_light");
		TexSelectRace_box = (Texture)(object)Resources.Load("SelectRace_box");
		// The loop starts at 1, so slot 0 is left as it was, and the array's own Length decides
		// how many images are read. For example, a length of 9 loads SelectRace_no1 through
		// SelectRace_no8.
		for (num = 1; num < TexSelectRace_no.Length; num++)
		{
			// The prefix and the number are joined, so num 3 gives the resource name
			// SelectRace_no3.
			TexSelectRace_no[num] = (Texture)(object)Resources.Load("SelectRace_no" + num.ToString());
		}
		TexSelectRace_no_light = (Texture)(object)Resources.Load("SelectRace_no_light");
		TexSelectRace_Green = (Texture)(object)Resources.Load("SelectRace_Green");
		TexSelectRace_Dirt = (Texture)(object)Resources.Load("SelectRace_Dirt");
		Texrace_button_Dirt = (Texture)(object)Resources.Load("race_button_Dirt");
		// The bound comes from Texstyle alone, yet the same index also writes Texbig_bar_style.
		// That array must be at least as long, or IndexOutOfRangeException is thrown. With a
		// Texstyle length of 5, style1 to style4 and big_bar_style1 to big_bar_style4 are loaded.
		for (num = 1; num < Texstyle.Length; num++)
		{
			Texstyle[num] = (Texture)(object)Resources.Load("style" + num.ToString());
			Texbig_bar_style[num] = (Texture)(object)Resources.Load("big_bar_style" + num.ToString());
		}
		// A StartupF.gMode of 1 swaps in the _S images for the two HorseName highlights only.
		// Every other grid highlight has a single image whatever the mode.
		if (StartupF.gMode == 1)
		{
			Texgrid_light_HorseName = (Texture)(object)Resources.Load("grid_light_HorseName_S");
			Texgrid_light_HorseName_2 = (Texture)(object)Resources.Load("grid_light_HorseName_2_S");
		}
		else
		{
			Texgrid_light_HorseName = (Texture)(object)Resources.Load("grid_light_HorseName");
			Texgrid_light_HorseName_2 = (Texture)(object)Resources.Load("grid_light_HorseName_2");
		}
		Texgrid_light_Ability = (Texture)(object)Resources.Load("grid_light_Ability");
		Texgrid_light_Condition = (Texture)(object)Resources.Load("grid_light_Condition");
		Texgrid_light_Distance = (Texture)(object)Resources.Load("grid_light_Distance");
		Texgrid_light_Draw = (Texture)(object)Resources.Load("grid_light_Draw");
		Texgrid_light_Jockey = (Texture)(object)Resources.Load("grid_light_Jockey");
		Texgrid_light_Wt = (Texture)(object)Resources.Load("grid_light_Wt");
		Texgrid_light_Style = (Texture)(object)Resources.Load("grid_light_Style");
		Texgrid_light_Ability_2 = (Texture)(object)Resources.Load("grid_light_Ability_2");
		Texgrid_light_Condition_2 = (Texture)(object)Resources.Load("grid_light_Condition_2");
		Texgrid_light_Distance_2 = (Texture)(object)Resources.Load("grid_light_Distance_2");
		Texgrid_light_Draw_2 = (Texture)(object)Resources.Load("grid_light_Draw_2");
		Texgrid_light_Jockey_2 = (Texture)(object)Resources.Load("grid_light_Jockey_2");
		Texgrid_light_Wt_2 = (Texture)(object)Resources.Load("grid_light_Wt_2");
		Texgrid_light_Style_2 = (Texture)(object)Resources.Load("grid_light_Style_2");
		Texbutton_bar_L_bg01 = (Texture)(object)Resources.Load("button_bar_L_bg01");
		Texbutton_bar_L_bg02 = (Texture)(object)Resources.Load("button_bar_L_bg02");
		Texbutton_bar_L_light = (Texture)(object)Resources.Load("button_bar_L_light");
		Texbutton_bar_S_bg01 = (Texture)(object)Resources.Load("button_bar_S_bg01");
		Texbutton_bar_S_bg02 = (Texture)(object)Resources.Load("button_bar_S_bg02");
		Texbutton_bar_S_light = (Texture)(object)Resources.Load("button_bar_S_light");
		Texbutton_bar_H_bg01 = (Texture)(object)Resources.Load("button_bar_H_bg01");
		Texbutton_bar_H_bg02 = (Texture)(object)Resources.Load("button_bar_H_bg02");
		Texbutton_bar_H_light = (Texture)(object)Resources.Load("button_bar_H_light");
		Texbutton_bar_H_half_01 = (Texture)(object)Resources.Load("button_bar_H_half_01");
		Texbutton_bar_H_half_02 = (Texture)(object)Resources.Load("button_bar_H_half_02");
		Texbutton_bar_H_half_light = (Texture)(object)Resources.Load("button_bar_H_half_light");
		Texbutton_bar_S_ZOOM = (Texture)(object)Resources.Load("button_bar_S_ZOOM");
		Texbutton_bar_L_ZOOM = (Texture)(object)Resources.Load("button_bar_L_ZOOM");
		// This loop follows the same 1-based rule: a TexRacNo_tag of length n loads RacNo_tag1 up
		// to RacNo_tag(n-1).
		for (num = 1; num < TexRacNo_tag.Length; num++)
		{
			TexRacNo_tag[num] = (Texture)(object)Resources.Load("RacNo_tag" + num.ToString());
		}
		// Textips_tagNo uses the tips_tag prefix, which gives the same resource names that
		// Textips_tag loads just below. For indices 1 to 4, both arrays are filled from tips_tag1
		// to tips_tag4.
		for (num = 1; num < Textips_tagNo.Length; num++)
		{
			Textips_tagNo[num] = (Texture)(object)Resources.Load("tips_tag" + num.ToString());
		}
		TexS_ZOOM = (Texture)(object)Resources.Load("S_ZOOM");
		TexL_ZOOM = (Texture)(object)Resources.Load("L_ZOOM");
		Texcase1_light2 = (Texture)(object)Resources.Load("case1_light2");
		Texcase2_light2 = (Texture)(object)Resources.Load("case2_light2");
		Texcase3_light2 = (Texture)(object)Resources.Load("case3_light2");
		Texhelp_close_light = (Texture)(object)Resources.Load("help_close_light");
		Texhelp_select_button_light1 = (Texture)(object)Resources.Load("help_select_button_light1");
		Texhelp_select_button_light2 = (Texture)(object)Resources.Load("help_select_button_light2");
		Texhelp_select_close_light = (Texture)(object)Resources.Load("help_select_close_light");
		TexRG_L_button_light = (Texture)(object)Resources.Load("RG_L_button_light");
		TexRG_R_button_light = (Texture)(object)Resources.Load("RG_R_button_light");
		TexSave_box_light = (Texture)(object)Resources.Load("Save_box_light");
		TexSave_close_light = (Texture)(object)Resources.Load("Save_close_light");
		TexSave_save_dark = (Texture)(object)Resources.Load("Save_save_dark");
		// These fixed indices need Textips_tag to have a length of at least 5, or
		// IndexOutOfRangeException stops the load here. Every field after this line would then
		// keep its old value.
		Textips_tag[1] = (Texture)(object)Resources.Load("tips_tag1");
		Textips_tag[2] = (Texture)(object)Resources.Load("tips_tag2");
		Textips_tag[3] = (Texture)(object)Resources.Load("tips_tag3");
		Textips_tag[4] = (Texture)(object)Resources.Load("tips_tag4");
		Texpulsing_effect01 = (Texture)(object)Resources.Load("pulsing_effect01");
		Texpulsing_effect02 = (Texture)(object)Resources.Load("pulsing_effect02");
		Texpulsing_effect03 = (Texture)(object)Resources.Load("pulsing_effect03");
		// The box, click and close images load only when a race number is set and
		// StartupF.gInputHints is 0. Otherwise these three fields keep what they held before,
		// which is null after ClearTexture unless an earlier load met this condition.
		if (RunV.gRacNo != 0 && StartupF.gInputHints == 0)
		{
			if (RunV.gLang == 1)
			{
				Texpulsing_effect_box = (Texture)(object)Resources.Load("pulsing_effect_box_ENG");
			}
			else
			{
				Texpulsing_effect_box = (Texture)(object)Resources.Load("pulsing_effect_box_CHI");
			}
			Texpulsing_effect_click = (Texture)(object)Resources.Load("pulsing_effect_click");
			Texpulsing_effect_close_light = (Texture)(object)Resources.Load("pulsing_effect_close_light");
		}
		// The system box is loaded before the early return, so it is present even when RunV.gRacNo
		// is 0.
		if (RunV.gLang == 1)
		{
			Texsystem_box = (Texture)(object)Resources.Load("system_box_ENG");
		}
		else
		{
			Texsystem_box = (Texture)(object)Resources.Load("system_box_CHI");
		}
		// The two dark images also sit above the return, so they load for every race number.
		Texplay_dark = (Texture)(object)Resources.Load("play_dark");
		Textips_dark = (Texture)(object)Resources.Load("tips_dark");
		// When RunV.gRacNo is 0, every TP image below is skipped and those fields keep their
		// previous values. Any load moved below this line would be missing whenever no race number
		// is set.
		if (RunV.gRacNo == 0)
		{
			return;
		}
		// The language-neutral TP images come first, followed by the language-dependent block at
		// the end of the method.
		TexTP_back_light = (Texture)(object)Resources.Load("TP_back_light");
		TexTP_data = (Texture)(object)Resources.Load("TP_data");
		TexTP_data_light = (Texture)(object)Resources.Load("TP_data_light");
		TexTP_facebook = (Texture)(object)Resources.Load("TP_facebook");
		TexTP_facebook_light = (Texture)(object)Resources.Load("TP_facebook_light");
		TexTP_focus_select_light1 = (Texture)(object)Resources.Load("TP_focus_select_light1");
		TexTP_focus_select_light2 = (Texture)(object)Resources.Load("TP_focus_select_light2");
		TexTP_focus_select_light1_S = (Texture)(object)Resources.Load("TP_focus_select_light1_S");
		TexTP_focus_select_light2_S = (Texture)(object)Resources.Load("TP_focus_select_light2_S");
		TexTP_refresh = (Texture)(object)Resources.Load("TP_refresh");
		TexTP_refresh_light = (Texture)(object)Resources.Load("TP_refresh_light");
		TexTP_file = (Texture)(object)Resources.Load("TP_file");
		TexTP_file_light = (Texture)(object)Resources.Load("TP_file_light");
		TexTP_select_dark = (Texture)(object)Resources.Load("TP_select_dark");
		TexTP_tips_light = (Texture)(object)Resources.Load("TP_tips_light");
		TexTP_button_delete = (Texture)(object)Resources.Load("TP_button_delete");
		TexTP_button_delete_light = (Texture)(object)Resources.Load("TP_button_delete_light");
		TexTP_button_delete_Small = (Texture)(object)Resources.Load("TP_button_delete_Small");
		TexTP_button_delete_Small_light = (Texture)(object)Resources.Load("TP_button_delete_Small_light");
		TexTP_new_select03_bar = (Texture)(object)Resources.Load("TP_new_select03_bar");
		TexTP_connect_FB_sign = (Texture)(object)Resources.Load("TP_connect_FB_sign");
		TexTP_new_select03_connect_FB_bar = (Texture)(object)Resources.Load("TP_new_select03_connect_FB_bar");
		TexTP_new_select03_FB_login_light = (Texture)(object)Resources.Load("TP_new_select03_FB_login_light");
		TexTP_new_select03_FB_photo_box = (Texture)(object)Resources.Load("TP_new_select03_FB_photo_box");
		TexTP_new_select03_logout = (Texture)(object)Resources.Load("TP_new_select03_logout");
		TexTP_new_select03_logout_light = (Texture)(object)Resources.Load("TP_new_select03_logout_light");
		TexTP_new_select03_ScrollBar_bar1_OWN = (Texture)(object)Resources.Load("TP_new_select03_ScrollBar_bar1_OWN");
		TexTP_new_select03_ScrollBar_bar2_RS = (Texture)(object)Resources.Load("TP_new_select03_ScrollBar_bar2_RS");
		TexTP_new_select03_ScrollBar_bar3_RS_Result = (Texture)(object)Resources.Load("TP_new_select03_ScrollBar_bar3_RS_Result");
		TexTP_new_select04_ScrollBar_bar1_OWN = (Texture)(object)Resources.Load("TP_new_select04_ScrollBar_bar1_OWN");
		TexTP_new_select04_ScrollBar_bar2_RS = (Texture)(object)Resources.Load("TP_new_select04_ScrollBar_bar2_RS");
		// The field name ends in RSResult while the resource name ends in RS_Result. Only the
		// string decides which asset is loaded, so renaming the field does not change what is
		// read.
		TexTP_new_select04_ScrollBar_bar3_RSResult = (Texture)(object)Resources.Load("TP_new_select04_ScrollBar_bar3_RS_Result");
		// These strings must match the asset names character for character. Resources.Load returns
		// null when nothing matches, and no error is raised at this point.
		TexTP_new_select04_Registation_P1_light1 = (Texture)(object)Resources.Load("TP_new_select04_Registation_P1_light1");
		TexTP_new_select04_Registation_P1_light2 = (Texture)(object)Resources.Load("TP_new_select04_Registation_P1_light2");
		TexTP_new_select04_Registation_P2_light1 = (Texture)(object)Resources.Load("TP_new_select04_Registation_P2_light1");
		TexTP_new_select04_Registation_P2_light2 = (Texture)(object)Resources.Load("TP_new_select04_Registation_P2_light2");
		TexTP_PIC = (Texture)(object)Resources.Load("TP_PIC");
		TexTP_new_select0304_ScrollBar_BottomBar = (Texture)(object)Resources.Load("TP_new_select0304_ScrollBar_BottomBar");
		TexTP_new_select04_AddFriends = (Texture)(object)Resources.Load("TP_new_select04_AddFriends");
		TexTP_new_select04_AddFriends_light = (Texture)(object)Resources.Load("TP_new_select04_AddFriends_light");
		TexTP_TempDark = (Texture)(object)Resources.Load("TP_TempDark");
		// The same gLang rule applies here: 1 gives _ENG and anything else gives _CHI. Both
		// branches assign the identical set of fields, so none of them is left unset by a language
		// choice.
		if (RunV.gLang == 1)
		{
			TexTP_new_select03_connect_FB = (Texture)(object)Resources.Load("TP_new_select03_connect_FB_ENG");
			TexTP_new_select03_FB_login = (Texture)(object)Resources.Load("TP_new_select03_FB_login_ENG");
			TexTP_new_select01 = (Texture)(object)Resources.Load("TP_new_select01_ENG");
			TexTP_new_select02 = (Texture)(object)Resources.Load("TP_new_select02_ENG");
			TexTP_new_select03 = (Texture)(object)Resources.Load("TP_new_select03_ENG");
			TexTP_new_select03_loading = (Texture)(object)Resources.Load("TP_new_select03_loading_ENG");
			TexTP_new_select03_ScrollBar_TopBar = (Texture)(object)Resources.Load("TP_new_select03_ScrollBar_TopBar_ENG");
			TexTP_new_select04_ScrollBar = (Texture)(object)Resources.Load("TP_new_select04_ScrollBar_ENG");
			TexTP_new_select04_Registation_P1 = (Texture)(object)Resources.Load("TP_new_select04_Registation_P1_ENG");
			TexTP_new_select04_Registation_P2 = (Texture)(object)Resources.Load("TP_new_select04_Registation_P2_ENG");
			TexTP_new_select04_LoginProgram = (Texture)(object)Resources.Load("TP_new_select04_LoginProgram_ENG");
			TexTP_new_select04_Registration = (Texture)(object)Resources.Load("TP_new_select04_Registration_ENG");
			TexTP_new_select04_ScrollBar_TopBar = (Texture)(object)Resources.Load("TP_new_select04_ScrollBar_TopBar_ENG");
			TexTP_new_select04_AddFriends_Input = (Texture)(object)Resources.Load("TP_new_select04_AddFriends_Input_ENG");
			TexTP_new_select04_AddFriend_loading = (Texture)(object)Resources.Load("TP_new_select04_AddFriend_loading_ENG");
		}
		else
		{
			TexTP_new_select03_connect_FB = (Texture)(object)Resources.Load("TP_new_select03_connect_FB_CHI");
			TexTP_new_select03_FB_login = (Texture)(object)Resources.Load("TP_new_select03_FB_login_CHI");
			TexTP_new_select01 = (Texture)(object)Resources.Load("TP_new_select01_CHI");
			TexTP_new_select02 = (Texture)(object)Resources.Load("TP_new_select02_CHI");
			TexTP_new_select03 = (Texture)(object)Resources.Load("TP_new_select03_CHI");
			TexTP_new_select03_loading = (Texture)(object)Resources.Load("TP_new_select03_loading_CHI");
			TexTP_new_select03_ScrollBar_TopBar = (Texture)(object)Resources.Load("TP_new_select03_ScrollBar_TopBar_CHI");
			TexTP_new_select04_ScrollBar = (Texture)(object)Resources.Load("TP_new_select04_ScrollBar_CHI");
			TexTP_new_select04_Registation_P1 = (Texture)(object)Resources.Load("TP_new_select04_Registation_P1_CHI");
			TexTP_new_select04_Registation_P2 = (Texture)(object)Resources.Load("TP_new_select04_Registation_P2_CHI");
			TexTP_new_select04_LoginProgram = (Texture)(object)Resources.Load("TP_new_select04_LoginProgram_CHI");
			TexTP_new_select04_Registration = (Texture)(object)Resources.Load("TP_new_select04_Registration_CHI");
			TexTP_new_select04_ScrollBar_TopBar = (Texture)(object)Resources.Load("TP_new_select04_ScrollBar_TopBar_CHI");
			TexTP_new_select04_AddFriends_Input = (Texture)(object)Resources.Load("TP_new_select04_AddFriends_Input_CHI");
			TexTP_new_select04_AddFriend_loading = (Texture)(object)Resources.Load("TP_new_select04_AddFriend_loading_CHI");
		}
	}

	/// <summary>
	/// ClearTexture is static, so it can run without a RaceCard instance. It only drops references
	/// by assigning null and unloads no assets itself. Each array keeps its length and its slot 0,
	/// so each array must still exist when this method is called.
	/// </summary>
	public static void ClearTexture()
	{
		int num;
		Texheading = null;
		Texheading_2 = null;
		TexRaceCard_bar1 = null;
		TexRaceCard_bar2 = null;
		TexRaceCard_bar1_2 = null;
		TexRaceCard_bar2_2 = null;
		TexRaceCard_bar1_3 = null;
		TexRaceCard_bar2_3 = null;
		TexRaceCard_barBG = null;
		Texhelp_light = null;
		TexRaceCard_back_light = null;
		Texplay_light = null;
		Texrace_light = null;
		Texrace_light_Dirt = null;
		Textips_light = null;
		Texsave_light = null;
		Texundo_light = null;
		Texundo_dark = null;
		Texselect_all_light = null;
		Texselect_all_dark = null;
		Texselect_all = null;
		Texselect_all_non = null;
		Texplay_dark = null;
		Textips_dark = null;
		Texfocus_light = null;
		TexSelectRace_back_light = null;
		TexSelectRace_box = null;
		// The clearing loops mirror the load loops, running from 1 to Length-1. Slot 0 is never
		// touched here either.
		for (num = 1; num < TexSelectRace_no.Length; num++)
		{
			TexSelectRace_no[num] = null;
		}
		TexSelectRace_no_light = null;
		TexSelectRace_Green = null;
		TexSelectRace_Dirt = null;
		Texrace_button_Dirt = null;
		// Texbig_bar_style is cleared with Texstyle's bound, as in the loader. The same length
		// requirement holds: if Texbig_bar_style is shorter, this throws IndexOutOfRangeException.
		for (num = 1; num < Texstyle.Length; num++)
		{
			Texstyle[num] = null;
			Texbig_bar_style[num] = null;
		}
		// These lines run in a different order from the loader, but every grid highlight it sets
		// is cleared. That includes whichever _S or plain HorseName image was chosen, since both
		// choices share the same two fields.
		Texgrid_light_HorseName = null;
		Texgrid_light_Ability = null;
		Texgrid_light_Condition = null;
		Texgrid_light_Distance = null;
		Texgrid_light_Draw = null;
		Texgrid_light_Jockey = null;
		Texgrid_light_Wt = null;
		Texgrid_light_Style = null;
		Texgrid_light_HorseName_2 = null;
		Texgrid_light_Ability_2 = null;
		Texgrid_light_Condition_2 = null;
		Texgrid_light_Distance_2 = null;
		Texgrid_light_Draw_2 = null;
		Texgrid_light_Jockey_2 = null;
		Texgrid_light_Wt_2 = null;
		Texgrid_light_Style_2 = null;
		Texbutton_bar_L_bg01 = null;
		Texbutton_bar_L_bg02 = null;
		Texbutton_bar_L_light = null;
		Texbutton_bar_S_bg01 = null;
		Texbutton_bar_S_bg02 = null;
		Texbutton_bar_S_light = null;
		Texbutton_bar_H_bg01 = null;
		Texbutton_bar_H_bg02 = null;
		Texbutton_bar_H_light = null;
		Texbutton_bar_H_half_01 = null;
		Texbutton_bar_H_half_02 = null;
		Texbutton_bar_H_half_light = null;
		Texbutton_bar_S_ZOOM = null;
		Texbutton_bar_L_ZOOM = null;
		Textag_1_grass = null;
		Textag_1_mud = null;
		Textag_2_grass = null;
		Textag_2_mud = null;
		for (num = 1; num < TexRacNo_tag.Length; num++)
		{
			TexRacNo_tag[num] = null;
		}
		for (num = 1; num < Textips_tagNo.Length; num++)
		{
			Textips_tagNo[num] = null;
		}
		// Textips_tag is cleared by its Length rather than by the four fixed indices used in the
		// loader. Any slot above 4 is nulled too.
		for (num = 1; num < Textips_tag.Length; num++)
		{
			Textips_tag[num] = null;
		}
		TexS_ZOOM = null;
		TexL_ZOOM = null;
		Texcase1_light2 = null;
		Texcase2_light2 = null;
		Texcase3_light2 = null;
		Texcase = null;
		Texhelp_close_light = null;
		Texhelp_select_button = null;
		Texhelp_select_button_light1 = null;
		Texhelp_select_button_light2 = null;
		Texhelp_select_close_light = null;
		// TexRG_1 to TexRG_3, TexRG_ENG4, the TexUSING fields and Textips_back_light are nulled
		// here. LoadPrivateTexture never assigns any of them.
		TexRG_1 = null;
		TexRG_2 = null;
		TexRG_3 = null;
		TexRG_ENG4 = null;
		TexRG_L_button_light = null;
		TexRG_R_button_light = null;
		TexUSING_1 = null;
		TexUSING_2 = null;
		TexUSING_3 = null;
		TexUSING_4 = null;
		TexUSING_5 = null;
		TexUSING_6 = null;
		TexSave_box_light = null;
		TexSave_close_light = null;
		TexSave_confirm_box = null;
		Texsystem_box = null;
		TexSave_save_dark = null;
		Textips_back_light = null;
		Texpulsing_effect01 = null;
		Texpulsing_effect02 = null;
		Texpulsing_effect03 = null;
		// These three are cleared unconditionally, even though the loader sets them only under the
		// race number and input hint check. Assigning null to a field that is already null changes
		// nothing.
		Texpulsing_effect_box = null;
		Texpulsing_effect_click = null;
		Texpulsing_effect_close_light = null;
		// The TP fields are cleared whatever RunV.gRacNo is, so after this method they are null
		// until a load with a nonzero race number fills them again.
		TexTP_back_light = null;
		TexTP_data = null;
		TexTP_data_light = null;
		TexTP_facebook = null;
		TexTP_facebook_light = null;
		TexTP_focus_select_light1 = null;
		TexTP_focus_select_light2 = null;
		TexTP_focus_select_light1_S = null;
		TexTP_focus_select_light2_S = null;
		TexTP_refresh = null;
		TexTP_refresh_light = null;
		TexTP_file = null;
		TexTP_file_light = null;
		TexTP_select_dark = null;
		TexTP_tips_light = null;
		TexTP_button_delete = null;
		TexTP_button_delete_light = null;
		TexTP_button_delete_Small = null;
		TexTP_button_delete_Small_light = null;
		TexTP_new_select01 = null;
		TexTP_new_select02 = null;
		TexTP_new_select03 = null;
		TexTP_new_select03_bar = null;
		TexTP_connect_FB_sign = null;
		TexTP_new_select03_connect_FB = null;
		TexTP_new_select03_connect_FB_bar = null;
		TexTP_new_select03_FB_login = null;
		TexTP_new_select03_FB_login_light = null;
		TexTP_new_select03_FB_photo_box = null;
		TexTP_new_select03_logout = null;
		TexTP_new_select03_logout_light = null;
		TexTP_new_select03_ScrollBar_bar1_OWN = null;
		TexTP_new_select03_ScrollBar_bar2_RS = null;
		TexTP_new_select03_ScrollBar_bar3_RS_Result = null;
		TexTP_new_select03_loading = null;
		TexTP_new_select03_ScrollBar_TopBar = null;
		TexTP_new_select04_ScrollBar_bar1_OWN = null;
		TexTP_new_select04_ScrollBar_bar2_RS = null;
		TexTP_new_select04_ScrollBar_bar3_RSResult = null;
		TexTP_new_select04_ScrollBar = null;
		TexTP_new_select04_Registation_P1 = null;
		TexTP_new_select04_Registation_P1_light1 = null;
		TexTP_new_select04_Registation_P1_light2 = null;
		TexTP_new_select04_Registation_P2 = null;
		TexTP_new_select04_Registation_P2_light1 = null;
		TexTP_new_select04_Registation_P2_light2 = null;
		TexTP_new_select04_LoginProgram = null;
		TexTP_new_select04_Registration = null;
		TexTP_new_select04_ScrollBar_TopBar = null;
		TexTP_PIC = null;
		TexTP_new_select0304_ScrollBar_BottomBar = null;
		TexTP_new_select04_AddFriends = null;
		TexTP_new_select04_AddFriends_Input = null;
		TexTP_new_select04_AddFriends_light = null;
		TexTP_new_select04_AddFriend_loading = null;
		// This is the last field cleared. A field added to LoadPrivateTexture needs a matching
		// null assignment here, or its texture stays referenced after a clear.
		TexTP_TempDark = null;
	}
}
