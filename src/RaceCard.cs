/*
 * Holds the shared state of the race card screen in one partial MonoBehaviour: static textures and
 * screen, tip and version flags, plus per-instance button rectangles and per-horse selection
 * arrays. Start resets the version flags, picks a port and decides whether a default tip exists.
 * It then calls ChangeRace to clear the grid and rebuild race-dependent data, and Init to fill the
 * fixed condition and distance tables. After loading textures, sounds and button layout, it maps
 * the visible race buttons to race numbers, advances the how-to-play step and starts the version
 * check. The selectable ability values come from two calls in order: InitAbilityList picks a
 * starting value from the race class, and ChangeAbilityList fills ten consecutive values from it.
 */
using UnityEngine;

[System.Serializable]
public partial class RaceCard : MonoBehaviour {

	public GUISkin MenuSkin;

	/// <summary>
	/// Statics such as this keep their value across instances and scene loads, so any screen that
	/// touches them sees the last value written.
	/// </summary>
	public static int gSelectTip = 1;		
	public static int gCurTipLineNo = 1;	
	/// <summary>
	/// ChangeRace sets this to 9 for the default-tip screen or to 1 otherwise.
	/// </summary>
	public static int gRaceCardScreen;	

	public static bool gDisplayErrMsg = false;
	public static int gLastRacNo;
	public static bool gHaveSaveTips = false;	
	public static int gCurUserInputNo;		
	public static int gCurFBLineNo;
	public static int gCurFriendLineNo;

	public static Texture Texheading;
	public static Texture Texheading_2;
	public static Texture TexRaceCard_bar1;
	public static Texture TexRaceCard_bar2;
	public static Texture TexRaceCard_bar1_2;
	public static Texture TexRaceCard_bar2_2;
	public static Texture TexRaceCard_bar1_3;
	public static Texture TexRaceCard_bar2_3;
	public static Texture TexRaceCard_barBG;
	/// <summary>
	/// Sized 13 like the other race-number arrays; the Start loop fills lRealButRaceNo from index
	/// 1, which leaves room for twelve race slots.
	/// </summary>
	public static Texture[] TexSelectRace_no = new Texture[13];	
	public static Texture Texhelp_light;
	public static Texture TexRaceCard_back_light;

	public static Texture Texplay_light;
	public static Texture Texrace_light;
	public static Texture Texrace_light_Dirt;
	public static Texture Textips_light;
	public static Texture Texsave_light;
	public static Texture Texundo_light;
	public static Texture Texundo_dark;
	public static Texture Texselect_all_light;
	public static Texture Texplay_dark;
	
	public static Texture Textips_dark;
	public static Texture Texselect_all_dark;
	public static Texture Texselect_all;
	public static Texture Texselect_all_non;

	public static Texture Textag_1_grass;
	public static Texture Textag_1_mud;
	public static Texture Textag_2_grass;
	public static Texture Textag_2_mud;
	public static Texture Texfocus_light;

	public static Texture TexSelectRace_back_light;
	public static Texture TexSelectRace_box;
	public static Texture TexSelectRace_no_light;
	public static Texture TexSelectRace_Green;
	public static Texture TexSelectRace_Dirt;
	public static Texture Texrace_button_Dirt;

	public static Texture[] Texstyle = new Texture[5];
	public static Texture[] Texbig_bar_style = new Texture[5];
	public static Texture[] TexRacNo_tag = new Texture[13];
	public static Texture[] Textips_tagNo = new Texture[11];
	public static Texture[] Textips_tag = new Texture[5];
	public static Texture Texgrid_light_HorseName;
	public static Texture Texgrid_light_Ability;
	public static Texture Texgrid_light_Condition;
	public static Texture Texgrid_light_Distance;
	public static Texture Texgrid_light_Draw;
	public static Texture Texgrid_light_Jockey;		
	public static Texture Texgrid_light_Wt;
	public static Texture Texgrid_light_Style;
	
	public static Texture Texgrid_light_HorseName_2;
	public static Texture Texgrid_light_Ability_2;
	public static Texture Texgrid_light_Condition_2;
	public static Texture Texgrid_light_Distance_2;
	public static Texture Texgrid_light_Draw_2;
	public static Texture Texgrid_light_Jockey_2;		
	public static Texture Texgrid_light_Wt_2;
	public static Texture Texgrid_light_Style_2;
	
	public static Texture Texbutton_bar_L_bg01;
	public static Texture Texbutton_bar_L_bg02;
	public static Texture Texbutton_bar_L_light;
	public static Texture Texbutton_bar_S_bg01;
	public static Texture Texbutton_bar_S_bg02;
	public static Texture Texbutton_bar_S_light;          
	public static Texture Texbutton_bar_H_bg01;
	public static Texture Texbutton_bar_H_bg02;
	public static Texture Texbutton_bar_H_light;
	public static Texture Texbutton_bar_H_half_01;
	public static Texture Texbutton_bar_H_half_02;
	public static Texture Texbutton_bar_H_half_light;
	
	public static Texture Texbutton_bar_S_ZOOM;
	public static Texture Texbutton_bar_L_ZOOM;
	public static Texture TexS_ZOOM;	
	public static Texture TexL_ZOOM;	

	public static Texture Texcase1_light2;
	public static Texture Texcase2_light2;
	public static Texture Texcase3_light2;
	public static Texture Texcase;		
	public static Texture Texhelp_close_light;
	public static string gCheckVersionDateTime = "";

	public static Texture Texhelp_select_button;
	public static Texture Texhelp_select_button_light1;
	public static Texture Texhelp_select_button_light2;
	public static Texture Texhelp_select_close_light;
	public static Texture TexRG_1;
	public static Texture TexRG_2;
	public static Texture TexRG_3;
	public static Texture TexRG_ENG4;	
	public static Texture TexRG_L_button_light;
	public static Texture TexRG_R_button_light;
	public static Texture TexUSING_1;
	public static Texture TexUSING_2;
	public static Texture TexUSING_3;
	public static Texture TexUSING_4;
	public static Texture TexUSING_5;
	public static Texture TexUSING_6;
	
	public static Texture TexSave_box_light;
	public static Texture TexSave_close_light;
	public static Texture TexSave_confirm_box;
	public static Texture TexSave_save_dark;
	public static Texture Textips_back_light;
	
	public static Texture Texpulsing_effect01;
	public static Texture Texpulsing_effect02;
	public static Texture Texpulsing_effect03;
	public static Texture Texpulsing_effect_box;
	public static Texture Texpulsing_effect_click;
	public static Texture Texpulsing_effect_close_light;
	public static Texture Texsystem_box;
	
	public static Texture TexTP_back_light;
	public static Texture TexTP_data;
	public static Texture TexTP_data_light;
	public static Texture TexTP_facebook;
	public static Texture TexTP_facebook_light;
	public static Texture TexTP_focus_select_light1;
	public static Texture TexTP_focus_select_light2;
	public static Texture TexTP_focus_select_light1_S;
	public static Texture TexTP_focus_select_light2_S;
	public static Texture TexTP_new_select01;
	public static Texture TexTP_new_select02;
	public static Texture TexTP_new_select03;
	public static Texture TexTP_new_select03_bar;
	public static Texture TexTP_refresh;
	public static Texture TexTP_refresh_light;
	public static Texture TexTP_file;
	public static Texture TexTP_file_light;
	public static Texture TexTP_select_dark;
	public static Texture TexTP_tips_light;
	public static Texture TexTP_button_delete;
	public static Texture TexTP_button_delete_light;
	public static Texture TexTP_button_delete_Small;
	public static Texture TexTP_button_delete_Small_light;
	public static Texture TexTP_connect_FB_sign;
	public static Texture TexTP_new_select03_connect_FB;
	public static Texture TexTP_new_select03_connect_FB_bar;
	public static Texture TexTP_new_select03_FB_login;
	public static Texture TexTP_new_select03_FB_login_light;
	public static Texture TexTP_new_select03_FB_photo_box;
	public static Texture TexTP_new_select03_logout;
	public static Texture TexTP_new_select03_logout_light;
	public static Texture TexTP_new_select03_ScrollBar_bar1_OWN;
	public static Texture TexTP_new_select03_ScrollBar_bar2_RS;
	public static Texture TexTP_new_select03_ScrollBar_bar3_RS_Result;
	public static Texture TexTP_new_select03_loading;
	public static Texture TexTP_new_select03_ScrollBar_TopBar;
	public static Texture TexTP_PIC;
	public static Texture TexTP_new_select04_ScrollBar_bar1_OWN;
	public static Texture TexTP_new_select04_ScrollBar_bar2_RS;
	public static Texture TexTP_new_select04_ScrollBar_bar3_RSResult;
	public static Texture TexTP_new_select04_ScrollBar;
	public static Texture TexTP_new_select04_Registation_P1;
	public static Texture TexTP_new_select04_Registation_P1_light1;
	public static Texture TexTP_new_select04_Registation_P1_light2;
	public static Texture TexTP_new_select04_Registation_P2;
	public static Texture TexTP_new_select04_Registation_P2_light1;
	public static Texture TexTP_new_select04_Registation_P2_light2;
	public static Texture TexTP_new_select04_LoginProgram;
	public static Texture TexTP_new_select04_Registration;
	public static Texture TexTP_new_select04_ScrollBar_TopBar;
	public static Texture TexTP_new_select0304_ScrollBar_BottomBar;
	public static Texture TexTP_new_select04_AddFriends;
	public static Texture TexTP_new_select04_AddFriends_Input;
	public static Texture TexTP_new_select04_AddFriends_light;

	public static Texture TexTP_new_select04_AddFriend_loading;
	public static Texture TexTP_TempDark;



	public static int gCheckVersionStatus;
	public static bool gHaveNewVersion;
	public static bool gStopCheckVersion;
	public static bool gNeverStopCheckVersion;
	
	public bool lButtonUp = false;
	public Vector2 lPressPos;
	public bool isPress = false;
	
	
	public Rect ButHelp;
	public Rect ButSelectRace;
	public Rect ButSelectAll;
	public Rect ButUndo;
	public Rect ButDefaultTips;
	public Rect ButBack;
	public Rect ButRun;
	public Rect ButSave;
	/// <summary>
	/// One rectangle per race button; the matching race number for each slot is kept in
	/// lRealButRaceNo.
	/// </summary>
	public Rect[] ButRaceNo = new Rect[13];
	public Rect ButSelectRaceBack;
	/// <summary>
	/// Per-horse row arrays are sized 15, in step with the lSel arrays below.
	/// </summary>
	public Rect[] ButHorseName = new Rect[15];
	public Rect[] ButDraw = new Rect[15];
	public Rect[] ButWeight = new Rect[15];
	public Rect[] ButJockey = new Rect[15];
	public Rect[] ButAbility = new Rect[15];
	public Rect[] ButMinDistance = new Rect[15];
	public Rect[] ButMaxDistance = new Rect[15];
	public Rect[] ButCondition = new Rect[15];
	public Rect[] ButRunningMethod = new Rect[15];
	
	public Rect[] ButPopDraw = new Rect[15];
	public Rect[] ButPopWeight = new Rect[29];
	public Rect[] ButPopJockey = new Rect[29];
	public Rect[] ButPopCondition = new Rect[15];
	public Rect[] ButPopMinDistance = new Rect[8];
	public Rect[] ButPopMaxDistance = new Rect[8];
	public Rect[] ButPopAbility = new Rect[11];
	public Rect ButPopAbilityUp;
	public Rect ButPopAbilityDown;
	public Rect[] ButPopRunningMethod = new Rect[8];
	
	public Rect ButCase1;
	public Rect ButCase2;
	public Rect ButCase3;
	public Rect ButHowToPlayNext;
	public Rect ButHowToPlayClose;
	
	public Rect ButHelp1;
	public Rect ButHelp2;
	public Rect ButHelpMainClose;
	public Rect ButHelpClose;
	public Rect ButHelpLeft;
	public Rect ButHelpRight;
	
	public Rect ButSaveYes;
	public Rect ButSaveNo;	
	public Rect ButSaveClose;
	
	public Rect ButCloseTips;
	public Rect ButMessageQuit;
	public Rect ButInputHintsClose;
	public Rect ButInputHintsClick;
	
	public Rect[] ButSelectTip = new Rect[5];			
	public Rect[] ButSystemTip = new Rect[11];		
	public Rect[] ButUserInputTip = new Rect[11];			
	public Rect[] ButUserInputDelete = new Rect[11];			
	
	public Rect ButFBRefresh;
	public Rect ButFBLogout;
	public Rect ButFBLogin;

	public Rect ButFriendLogin;
	public Rect ButFriendRegister;
	public Rect ButFriendRefresh;
	public Rect ButFriendLogout;
	public Rect ButFriendAdd;
	public Rect ButFriendAddConfirm;
	public Rect ButFriendAddConfirmExit;

	public Rect ButRegisterOK;
	public Rect ButRegisterBack;
	
	public int lSelHorseName;	
	public int lSelGrid;
	public int[] lSelDraw = new int[15];
	public int[] lSelWeight = new int[15];
	public int[] lSelJockey = new int[15];
	public int[] lSelAbility = new int[15];
	public int[] lSelMinDistance = new int[15];
	public int[] lSelMaxDistance = new int[15];
	public int[] lSelCondition = new int[15];
	public int[] lSelRunningMethod = new int[15];

	public int lSelAbilityInput = 0;	
	public bool lSelDrawPopMenu = false;
	public bool lSelWeightPopMenu = false;
	public bool lSelJockeyPopMenu = false;
	public bool lSelAbilityPopMenu = false;
	public bool lSelMinDistancePopMenu = false;
	public bool lSelMaxDistancePopMenu = false;
	public bool lSelConditionPopMenu = false;
	public bool lSelRunningMethodPopMenu = false;

	/// <summary>
	/// Maps a compact button slot, from 1, to the real race index in StartupF.gSRacNo; index 0 is
	/// never written by Start and stays 0.
	/// </summary>
	public int[] lRealButRaceNo = new int[13];
	/// <summary>
	/// Init fills only slots 1 to 14, with condition values falling from 90 to 12.
	/// </summary>
	public int[] lSelConditionList = new int[16];
	/// <summary>
	/// Init fills slots 1 to 7 with distances; slot 0 is left at 0.
	/// </summary>
	public int[] lSelDistanceList = new int[8];
	/// <summary>
	/// ChangeAbilityList fills slots 1 to 10 with consecutive values from lSelectAbilityStart.
	/// </summary>
	public int[] lSelAbilityList = new int[11];
	/// <summary>
	/// ChangeAbilityList reads this field, so it must be set before that call, as Init and
	/// ChangeRace both do.
	/// </summary>
	public int lSelectAbilityStart;
	/// <summary>
	/// Static together with lUndoList, so undo history is shared by all instances until
	/// ClearUndoList resets it.
	/// </summary>
	public static int lUndoIndex;
	public static string[] lUndoList = new string[150];

	public bool lSaveButton = true;
	public float lPressHold;
	public Color lDefaultColor;		
	public Color lYellowColor;		
	public Color lWhiteColor;
	public int lSelectAllButtonStatus = 0;	
	public float SelectGridMouseOverInterval = 0.0f;	
	
	public int lHelpNo = 0;
	public int lMsgNo = 0;
	public bool lisLoading = false;
	
	public int lAfterConfirmSaveAction;
	public int lAfterConfirmSaveRacNo;
	public int lAfterConfirmSaveTipsNo;
	
	public bool lLoadHelpTexture = false;
	public bool lHaveDefaultTip = false;
	public float lInputHintsShrink = 0.0f;
	public int lInputHintsUpDown = 0;	
	public float lInputHintsInterval = 0.0f;
	public int lTempInputHintsClick;
	
	public string[] lSysTipEName = new string[11];
	public string[] lSysTipCName = new string[11];
	public string[] lSysTipRace =  new string[11];
	public string[] lSysTipResult = new string[11];		
	
	public static int[] lFBActID = new int[0];
	public WWW[] lFBWWW = new WWW[0];
	public int[] lFBGetPic = new int[0];
	public float lFBLoginBar = 0;
	public Vector2 lFBScrollPos = Vector2.zero;
	public float lFBScrollHigh = 0;
	public bool lFBGetList = false;
	public bool lFBGetMe = false;
	public float lFBGetMeInterval = 0;
     public bool lFBGetAllPic = false;
     public float lFBRotateAngle = 0;
	public int lFBgetStartNo = 2;
	public int lFBgetEndNo = 2;
	public static string lFBRefreshTime;	
	
	public string lLastSendData = "";
	public int lConnectionTrial = 0;
	public bool lDataArrived = false;
	
	/// <summary>
	/// Static and set by Start only while it is zero, so outside development mode the first random
	/// port is reused by later instances.
	/// </summary>
	public static int lPortNo = 0;
	
	public static int[] lFriendActID = new int[0];
	public string lSendFunc;
	public int lFriendRegisterStatus = 0;
	public int lFriendAddFriend = 0;
	
	public string lRegisterEmail = "";
	public string lNickName = "";
	public string lAddEmail = "";
	
	
	public virtual void Start () {
		

		// The version-check flags are reset before StartCheckVersion runs at the end of Start;
		// gNeverStopCheckVersion is left untouched.
		gCheckVersionStatus = 0;
		gHaveNewVersion = false;
		gStopCheckVersion = false;
		
        	// Development mode always forces port 2001. Otherwise a port is picked only once:
        	// 11001 plus PubF.Int applied to Random.value*5, where Random.value*5 lies between 0
        	// and 5.
        	if (StartupF.gDevelopmentMode) lPortNo = 2001;
		else if (lPortNo == 0) lPortNo = (int)(11001 + PubF.Int(Random.value*5));
		
		// A default tip is assumed unless a real race is chosen and StartupF.gSysTipStrNo[1]
		// differs from StartupF.gStrNo. This is set before ChangeRace because ChangeRace reads it
		// when choosing the screen.
		lHaveDefaultTip = true;
        	if (RunV.gRacNo > 0 && StartupF.gSysTipStrNo[1] != StartupF.gStrNo) lHaveDefaultTip = false;		
	
		// ChangeRace runs before Init, so Init reads RunV.gRacLand and RunV.gRacNo as ChangeRace
		// leaves them; outside mode 1 that means race 0.
		ChangeRace();
		
        	Init();
		LoadPrivateTexture();
		
		lPressHold = 1000;
		SoundF.Prepare_AudioChannel();
		SoundF.Prepare_PubSound();
		Init_Button();

              int no=0;		
		// Counts only races with a positive entry, skipping index 0, and packs them into
		// consecutive button slots. For example, with gSRacNo[1]=0, gSRacNo[2]=5 and gSRacNo[3]=7,
		// slot 1 maps to race 2 and slot 2 to race 3. At most twelve races may qualify, because
		// lRealButRaceNo has slots 1 to 12.
		for (int i=1; i<StartupF.gSRacNo.Length; i++) {
			if (StartupF.gSRacNo[i] > 0) {
				no += 1; 
				lRealButRaceNo[no] = i;
			}
		}
		
		// When the guide is shown, only steps 1, 5 and 11 move forward one step, to 2, 6 and 12;
		// any other step is left as it is.
		if (StartupF.gShowHowToPlay == 1) {
			if (StartupF.gHowToPlayStep == 1) StartupF.gHowToPlayStep = 2;
			else if (StartupF.gHowToPlayStep == 5) StartupF.gHowToPlayStep = 6;
			else if (StartupF.gHowToPlayStep == 11) StartupF.gHowToPlayStep = 12;
		}
				
			StartCheckVersion();				
			}
	

	/// <summary>
	/// Fills the fixed tables that the pop-up menus pick from, then rebuilds the ability list for
	/// the current race and re-enables saving.
	/// </summary>
	public virtual void Init () {
		// Condition values fall by about 6 per slot, from 90 in slot 1 to 12 in slot 14.
		lSelConditionList[1]=90;
		lSelConditionList[2]=84;
		lSelConditionList[3]=78;
		lSelConditionList[4]=71;
		lSelConditionList[5]=65;
		lSelConditionList[6]=59;
		lSelConditionList[7]=53;
		lSelConditionList[8]=47;
		lSelConditionList[9]=41;
		lSelConditionList[10]=35;
		lSelConditionList[11]=29;
		lSelConditionList[12]=23;
		lSelConditionList[13]=17;
		lSelConditionList[14]=12;
		
		lSelDistanceList[1]=1000;
		lSelDistanceList[2]=1200;
		lSelDistanceList[3]=1400;
		// Only slot 4 and slot 6 depend on the land. Land 1 gives 1600 in slot 4 and any other
		// land gives 1650. Land 2 gives 2200 in slot 6 and any other land gives 2000.
		if (RunV.gRacLand == 1) lSelDistanceList[4]=1600;
		else lSelDistanceList[4]=1650;
		lSelDistanceList[5]=1800;
		
		if (RunV.gRacLand == 2) lSelDistanceList[6]=2200;
		else lSelDistanceList[6]=2000;
		lSelDistanceList[7]=2400;
		
		lSelectAbilityStart = InitAbilityList();
		ChangeAbilityList();				
      	lSaveButton = true;					
	}
	

	/// <summary>
	/// Empties undo slots from 1 upward; slot 0 is not touched. The index is then reset to 0.
	/// </summary>
	public static void ClearUndoList() {
		for (int i=1; i<lUndoList.Length; i++) lUndoList[i] = "";
		lUndoIndex = 0;		
	}

	/// <summary>
	/// Maps the class string of RunV.gRacNo to the first ability value offered. All comparisons are
	/// exact and case-sensitive except GRIFFIN, which is upper-cased first. A class matching none
	/// of them keeps the default 11. For example, class "3" gives 71, so the list runs from 71 to
	/// 80.
	/// </summary>
	public virtual int InitAbilityList() {
		int SelectAbilityStart = 11;
		
		// G1 to G3, HKG1 to HKG3 and class "1" all start at 101.
		if (StartupF.gSRacClass[RunV.gRacNo] == "G1" ) SelectAbilityStart = 101;
		else if (StartupF.gSRacClass[RunV.gRacNo] == "G2" ) SelectAbilityStart = 101;
		else if (StartupF.gSRacClass[RunV.gRacNo] == "G3" ) SelectAbilityStart = 101;
        	else if (StartupF.gSRacClass[RunV.gRacNo] == "HKG1" ) SelectAbilityStart = 101;
		else if (StartupF.gSRacClass[RunV.gRacNo] == "HKG2" ) SelectAbilityStart = 101;
		else if (StartupF.gSRacClass[RunV.gRacNo] == "HKG3" ) SelectAbilityStart = 101;
		else if (StartupF.gSRacClass[RunV.gRacNo] == "1" ) SelectAbilityStart = 101;
		else if (StartupF.gSRacClass[RunV.gRacNo] == "2") SelectAbilityStart = 81;
		else if (StartupF.gSRacClass[RunV.gRacNo] == "3") SelectAbilityStart = 71;
		else if (StartupF.gSRacClass[RunV.gRacNo] == "4") SelectAbilityStart = 51;
		else if (StartupF.gSRacClass[RunV.gRacNo] == "5") SelectAbilityStart = 21;
       	else if (StartupF.gSRacClass[RunV.gRacNo].ToUpper() == "GRIFFIN") SelectAbilityStart = 51;
		else if (StartupF.gSRacClass[RunV.gRacNo] == "R") SelectAbilityStart = 51;
		return SelectAbilityStart;
	}
	

	/// <summary>
	/// Writes ten consecutive values into slots 1 to 10. For example, a start of 81 gives 81 in
	/// slot 1 through 90 in slot 10. Slot 0 is not written.
	/// </summary>
	public virtual void ChangeAbilityList() {		
		lSelAbilityList[1] = lSelectAbilityStart;
		lSelAbilityList[2] = lSelectAbilityStart+1;
		lSelAbilityList[3] = lSelectAbilityStart+2;
		lSelAbilityList[4] = lSelectAbilityStart+3;
		lSelAbilityList[5] = lSelectAbilityStart+4;
		lSelAbilityList[6] = lSelectAbilityStart+5;
		lSelAbilityList[7] = lSelectAbilityStart+6;
		lSelAbilityList[8] = lSelectAbilityStart+7;
		lSelAbilityList[9] = lSelectAbilityStart+8;
		lSelAbilityList[10] = lSelectAbilityStart+9;		
	}
	

	/// <summary>
	/// Clears the selection grid and horse choice, then rebuilds the race-dependent data. The data
	/// source depends on StartupF.gMode.
	/// </summary>
	public virtual void ChangeRace() {			
		ClearAllSelectGrid(0,0);	
			
		lSelHorseName = 0;	
		// Mode 1 keeps the current RunV.gRacNo and derives the horse count, distance, land,
		// ability range and system tips from it.
		if (StartupF.gMode == 1) {
			getNoofRacingHorse();
			getDistanceLand();
			lSelectAbilityStart = InitAbilityList();			
			ChangeAbilityList();		
			PrepareSystemTips();	
		}
		else {
			// In any other mode the race is forced to 0 with 8 horses, and no system tips are
			// prepared.
			RunV.gRacNo = 0;
			RunV.gNoofRacingHorse = 8;
			getDistanceLand();
			// The ability start is recomputed here for race 0, so the class of
			// StartupF.gSRacClass[0] decides it.
			lSelectAbilityStart = InitAbilityList();		
			ChangeAbilityList();
		}
		
		// The default-tip screen 9 is chosen only when a real race is selected, input hints are
		// off (gInputHints is 0) and a default tip exists. Every other case shows screen 1.
		if (RunV.gRacNo != 0 && StartupF.gInputHints == 0 && lHaveDefaultTip) gRaceCardScreen = 9;
		else gRaceCardScreen = 1;								
	}



	
	
}
