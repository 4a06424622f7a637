/*
 * Holds the startup screen's data as a Unity component. It keeps Inspector-assigned textures and
 * button rectangles, per-instance settings and input flags, and many static fields that act as
 * process-wide storage for race, tip, friend and jockey data. The static arrays are fixed-size
 * parallel tables: one slot index is shared across every array of a group, and their sizes come
 * from lDownloadMaxRace or fixed counts of 11, 15, 29 and 52. Static members belong to the class,
 * not to an instance, so their values stay visible to other scripts after this component is
 * destroyed. DispRacTime turns a millisecond time into a minutes, seconds and fraction string.
 */
using UnityEngine;
using System;
using LitJson;

using Boo.Lang.Runtime;

[System.Serializable]
public partial class StartupF : MonoBehaviour {
	/// <summary>
	/// Unity serializes public instance fields like this one and shows them in the Inspector, and
	/// values saved there replace the initializers written in this class when the component loads.
	/// </summary>
	public GUISkin MenuSkin;
	static public bool gDevelopmentMode;
	static public bool gTestingVersion;

	public int lConnectionTrial;
	public string lLastSendData;

	public bool lDisplayScreen;
	public bool lShowInfo;
	public int lShowLicencePage;

	/// <summary>
	/// A string rather than a number, so any comparison against it is textual: "3.00" and "3.0" are
	/// different values.
	/// </summary>
	static public string gVersion = "3.00";
	static public int gMode;
	/// <summary>
	/// Starts true once per run; as a static it is not reset when a new instance of this component
	/// is created.
	/// </summary>
	static public bool gStartupFirstLoad = true;
	static public int gStartupScreen;
	static public int gHDSD;
	static public int gRandomJockey;
	static public int gInputHints;
	static public int gDefaultHowToPlay;
	static public int gShowHowToPlay;
	static public int gHowToPlayStep;
	static public int gHowToPlayLightShrinkUD;
	static public float gHowToPlayLightShrink = 0.3f;

	public Texture Texselect_mode;
	public Texture Texracing_mode_light;
	public Texture Textutorial_mode_light;
	public Texture Texinfo_refresh_light;
	public Texture Texsetting_light;
	public Texture Texsetting_box;
	public Texture Texsetting;
	public Texture Texon_CHI;
	public Texture Texon_ENG;
	public Texture Texon_HD;
	public Texture Texon_SD;
	public Texture Texon_music;
	public Texture Texon_rider;
	public Texture Texback_light;
	public Texture TexStartup_OK_light;
	public Texture Texinfo_refresh_box;

	public Texture Texloading_bar;
	public Texture Texloading_bar_bg;
	public Texture Texdownloading_sign;
	public Texture Texdownloading;

	public Texture Texback_PC;
	public Texture Texback_PC_light;
	public Texture Texhow_light;
	public Texture TexPC_box;

	public Texture TexPC_btn_800x600;
	public Texture TexPC_btn_1024x768;
	public Texture TexPC_btn_FullScreen;
	public Texture TexPC_btn_High;
	public Texture TexPC_btn_Low;
	public Texture TexPC_btn_Standard;
	public Texture TexPC_btn_MON;
	public Texture TexPC_close_light;
	public Texture TexPC_OK_light;

	public Texture Texinfo_credit;
	public Texture Texinfo_credit_light;
	public Texture Texinfo_credit_button_light;
	public Texture Texlic_close_light;
	/// <summary>
	/// The length of 10 is only the default for a fresh component; an array saved in the Inspector,
	/// with its own length, replaces it.
	/// </summary>
	public Texture[] Texlic_LA = new Texture[10];
	public Texture Texlic_RG_L_button_light;
	public Texture Texlic_RG_R_button_light;

	/// <summary>
	/// Unity does not serialize static fields, so these textures cannot be set in the Inspector and
	/// stay null until code assigns them.
	/// </summary>
	static public Texture Texarrow_light_part1_5b2;
	static public Texture Texarrow_light_part2b_4c;
	static public Texture Texarrow_light_part5b;
	static public Texture Texarrow_light_part4b1_4b2;
	static public Texture Texarrow_light_part4b2;
	static public Texture Texarrow_light_part4b3;

	static public Texture Texclose_light;
	static public Texture Texdont_show_click;
	static public Texture Texnext_light;
	static public Texture Textutorial_part1;
	static public Texture Textutorial_part1_light_bg;
	static public Texture Textutorial_part2a;
	static public Texture Textutorial_part2b;
	static public Texture Textutorial_part2b_light_bg;
	static public Texture Textutorial_part3a;
	static public Texture Textutorial_part3b;
	static public Texture Textutorial_part4a;
	static public Texture Textutorial_part4b1;
	static public Texture Textutorial_part4b2;
	static public Texture Textutorial_part4b3;
	static public Texture Textutorial_part4c;
	static public Texture Textutorial_part5a;
	static public Texture Textutorial_part5b;
	static public Texture Textutorial_part5b_light_bg;

	static public Texture Texlabel_box;
	static public Texture Texmsg_box;
	static public Texture Texloading;

	public int lNewLang;
	public int lNewStopSound;
	public int lNewHDSD;
	public int lNewRandomJockey;
	/// <summary>
	/// Like the other public ints, the starting values 3 and 1 are defaults that Inspector data can
	/// override.
	/// </summary>
	public int lNewDisplaySize = 3;
	public int lNewDisplayHML = 1;

	public bool lButtonUp;
	public Vector2 lPressPos;
	public bool isPress;

	public Rect ButRacingMode;
	public Rect ButTutorialMode;
	public Rect ButinfoRefreshLight;
	public Rect ButSettingLight;

	public Rect Buton_CHI;
	public Rect Buton_ENG;
	public Rect Buton_HD;
	public Rect Buton_SD;
	public Rect Buton_Sound;
	public Rect Buton_rider;
	public Rect Buton_info;
	public Rect ButDisp_Close;
	public Rect ButDisp_OK;
	public Rect ButDisp_FullScr;
	public Rect ButDisp_800x600;
	public Rect ButDisp_1024x768;
	public Rect ButDisp_High;
	public Rect ButDisp_Mid;
	public Rect ButDisp_Low;
	public Rect Butback_light;
	public Rect ButStartup_OK_light;
	public Rect ButQuit;
	public Rect ButMessageQuit;
	public Rect ButHowToPlayClose;
	public Rect ButHowToPlayClick;
	public Rect ButHowClick;
	public Rect ButInfoClose;

	public Rect ButLicence;
	public Rect ButLicenceNext;
	public Rect ButLicencePrev;
	public Rect ButLicenceClose;

	public float lStartup_OK_lightInterval;
	static public float PopMenuMouseOverInterval;
	public float lPressHold;
	public bool lisLoading;

	public int lDownloadRacNo;
	public string lDownloadRacNoStr;

	public int lDownloadTipNo;
	public int lDownloadNoofTipNo;
	public int lDownloadCurTipNo;
	public string lDownloadTipNoStr;
	public bool lDownLoadTip;


	/// <summary>
	/// Every race-indexed array below is sized from this value while static initializers run in
	/// textual order, so it must stay declared above them; declared after them it would still read
	/// 0 and each array would get one slot. It is not const, and changing it at runtime does not
	/// resize arrays that already exist.
	/// </summary>
	static public int lDownloadMaxRace = 12;
	static public int gNoofRace;
	static public bool gDataArrived;

	/// <summary>
	/// Each address field starts from its own string literal, so changing one default leaves the
	/// others as they are.
	/// </summary>
	static public string gDefaultIPAddress = "192.168.2.112";
	static public string gIPAddress1 = "192.168.2.112";
	static public string gIPAddress2 = "192.168.2.112";
	static public string gIPAddress3 = "192.168.2.112";

	/// <summary>
	/// These start empty rather than null, so string operations on them work before any data is
	/// loaded.
	/// </summary>
	static public string gEndDateEMsg = string.Empty;
	static public string gEndDateCMsg = string.Empty;

	/// <summary>
	/// lDownloadMaxRace + 1 gives 13 slots, indices 0 to 12, so a race number from 1 up to
	/// lDownloadMaxRace can be used directly as an index. All gSRac arrays share this layout, and a
	/// new per-race field needs a new array of the same size.
	/// </summary>
	static public int[] gSRacNo = new int[lDownloadMaxRace + 1];
	static public int[] gSRacStrNo = new int[lDownloadMaxRace + 1];
	static public string[] gSRacClass = new string[lDownloadMaxRace + 1];
	static public string[] gSRacEClass = new string[lDownloadMaxRace + 1];
	static public string[] gSRacCClass = new string[lDownloadMaxRace + 1];
	static public int[] gSRacDistance = new int[lDownloadMaxRace + 1];
	static public string[] gSRacETrack = new string[lDownloadMaxRace + 1];
	static public string[] gSRacCTrack = new string[lDownloadMaxRace + 1];
	static public int[] gSRacMinPoint = new int[lDownloadMaxRace + 1];
	static public int[] gSRacMaxPoint = new int[lDownloadMaxRace + 1];
	static public string[] gSRacDate = new string[lDownloadMaxRace + 1];
	static public string[] gSRacTime = new string[lDownloadMaxRace + 1];
	static public string[] gSRacPubDate = new string[lDownloadMaxRace + 1];

	/// <summary>
	/// Two-dimensional tables with the race slot first and 15 entries per race second. All gSRun
	/// tables must keep the same dimensions so that one pair of indices means the same entry in
	/// each.
	/// </summary>
	static public long[,] gSRunStrNo = new long[lDownloadMaxRace + 1,15];
	static public int[,] gSRunRacNo = new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunNo = new int[lDownloadMaxRace + 1,15];
	static public string[,] gSHorNo = new string[lDownloadMaxRace + 1,15];
	static public string[,] gSRunHorEName = new string[lDownloadMaxRace + 1,15];
	static public string[,] gSRunHorCName = new string[lDownloadMaxRace + 1,15];
	static public string[,] gSRunJockeyCode = new string[lDownloadMaxRace + 1,15];
	static public string[,] gSRunJockeyEName = new string[lDownloadMaxRace + 1,15];
	static public string[,] gSRunJockeyCName = new string[lDownloadMaxRace + 1,15];
	static public int[,] gSRunJockeyGrade = new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunJockeyRM1 = new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunJockeyRM2 = new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunJockeyRM3 = new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunJockeyRM4 = new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunDraw = new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunHandWeight = new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunLessWeight = new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunRating = new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunScratch = new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunMaxSpeed = new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunTopPower = new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunStarting = new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunMinDistance = new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunMinDistance1 = new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunMinDistance2 = new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunMaxDistance = new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunMaxDistance1 = new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunMaxDistance2 = new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunRunningMethod = new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunRunningMethod1 = new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunRunningMethod2 = new int[lDownloadMaxRace + 1,15];
	static public string[,] gSRunBRunningMethod = new string[lDownloadMaxRace + 1,15];
	static public int[,] gSRunFirst400Pos = new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunLast400Ver = new int[lDownloadMaxRace + 1,15];
	static public string[,] gSRunGoodGreenDistance = new string[lDownloadMaxRace + 1,15];
	static public string[,] gSRunGoodDirtDistance = new string[lDownloadMaxRace + 1,15];
	static public int[,] gSRunGreen = new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunDirt = new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunRain = new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunHR = new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunHair = new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunAbility = new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunAbility1 = new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunAbility2 = new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunCondition = new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunCondition1 = new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunCondition2 = new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunBodyStyle= new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunBodyColour0= new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunBodyColour1= new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunBodyColour2= new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunSleeveStyle= new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunSleeveColour0= new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunSleeveColour1= new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunSleeveColour2= new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunCapStyle= new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunCapColour0= new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunCapColour1= new int[lDownloadMaxRace + 1,15];
	static public int[,] gSRunCapColour2= new int[lDownloadMaxRace + 1,15];
	static public string[,] gSRunPubdate = new string[lDownloadMaxRace + 1,15];

	/// <summary>
	/// Eleven slots each. gSysTipRace and the gUserInput tables below use the same 11 for their
	/// first dimension and a race slot for their second.
	/// </summary>
	static public long[] gSysTipStrNo = new long[11];
	static public string[] gSysTipEName = new string[11];
	static public string[] gSysTipCName = new string[11];
	static public string[,] gSysTipRace = new string[11,lDownloadMaxRace + 1];
	static public string[] gSysTipUpdateDateTime = new string[11];
	static public int[] gSysTempTipNo = new int[11];

	static public long[,] gUserInputStrNo = new long[11,lDownloadMaxRace + 1];
	static public string[,] gUserInputRace = new string[11,lDownloadMaxRace + 1];
	static public string[,] gUserInputUpdateTime = new string[11,lDownloadMaxRace + 1];

	static public int gStrNo;
	static public string gStrDate;
	static public string gStrEngDayofWeek;
	static public string gStrChiDayofWeek;
	static public string gStrEngVenue;
	static public string gStrChiVenue;
	static public string gStrEngTrack;
	static public string gStrChiTrack;
	static public string gStrEngCourse;
	static public string gStrChiCourse;
	static public string gStrRaceStr;
	static public string gStrPubDate;
	static public string gENew;
	static public string gCNew;
	static public int gOldStrNo;
	static public string gOldStrPubDate;

	static public int gFBStatus;
	static public bool gFBQuitLogout;
	static public int gFBGetTipsStatus;
	/// <summary>
	/// These start as zero-length arrays rather than null, so Length reads 0 and loops over them
	/// run no times until larger arrays are assigned; gFBTipRace starts at 0 by 0.
	/// </summary>
	static public string[] gFBID = new string[0];
	static public long[] gFBServerID = new long[0];
	static public string[] gFBName = new string[0];
	static public Texture[] gFBTex = new Texture[0];
	static public int[] gFBStrNo = new int[0];
	static public string[,] gFBTipRace = new string[0,0];
	static public Rect[] ButFBTip = new Rect[0];

	static public int gFriendStatus;
	static public int gFriendCount;

	/// <summary>
	/// Parallel tables of 52 entries, including the button rectangles, so one index addresses a
	/// single entry across all of them.
	/// </summary>
	static public string[] gFriendLoginID = new string [52];
	static public long[] gFriendServerID = new long [52];
	static public string[] gFriendName = new string [52];
	static public int[] gFriendStrNo = new int [52];
	/// <summary>
	/// Pairs each of the 52 friend slots with a race slot, using the same 13-slot race dimension as
	/// the other race tables.
	/// </summary>
	static public string[,] gFriendTipRace = new string [52,lDownloadMaxRace + 1];
	static public Rect[] ButFriendTip = new Rect [52];
	static public Rect[] ButFriendDelete = new Rect [52];
	static public string gFriendLoginEmail = string.Empty;

	static public int gNoofSelectJockey;
	static public int gSelectCase;
	/// <summary>
	/// Parallel tables of 29 entries sharing one index.
	/// </summary>
	static public string[] gSelectJockeyCode = new string[29];
	static public string[] gSelectJockeyEName = new string[29];
	static public string[] gSelectJockeyCName = new string[29];
	static public int[] gSelectLessWeight = new int[29];
	static public int[] gSelectJockeyGrade = new int[29];
	static public int[] gSelectJockeyRM1 = new int[29];
	static public int[] gSelectJockeyRM2 = new int[29];
	static public int[] gSelectJockeyRM3 = new int[29];
	static public int[] gSelectJockeyRM4 = new int[29];

	/// <summary>
	/// Starts at 1 rather than 0.
	/// </summary>
	static public int gCurTipsNo = 1;

	static public Color lDefaultColor;
	static public Color lYellowColor;
	static public Color lWhiteColor;
	public float lSignRotateAngle;
	public float lSignRotateInteger;
	public float lDownloadingBarPer;
	public float lAfterSecDownload;
	public bool lFastDownload;
	public bool lgetAllData;
	public bool lClearRecord;
	static public bool gFirstTimeAutoLoading;
	static public bool gPressInfoRefresh;
	public int lPortNo;
	public string lDownloadLink;
	public int lMsgNo;
	public float lScreenResChange;
	public float lStartRaceCardInterval;

	/// <summary>
	/// Returns "" for a time of zero or less. Otherwise it builds the minutes and seconds by
	/// integer division and takes the fraction from the last three digits of the time, keeping
	/// lRoundUp of those digits. For example, 83456 gives 1 minute, 23 seconds and "456", so
	/// lRoundUp 2 returns "1:23.45"; digits beyond lRoundUp are dropped, not rounded.
	/// </summary>
	public virtual string DispRacTime(long lTime, int lRoundUp) {	
		double lMinute, lSecond, lMSec;
		string lMinuteStr = null, lSecondStr = null, lMSecStr = null;
		string vOutput;
		// For a long, lTime <= -1 covers every negative value, so any time at or below zero yields
		// an empty string instead of a formatted one.
		if (lTime == 0 || lTime <= -1)
			vOutput = string.Empty;
		else {
			// Whole minutes. lTime is a long, so both divisions are
			// integer divisions: 83456 / 1000 / 60 = 1.
			lMinute = PubF.Int(lTime / 1000 / 60);
			lMinuteStr = lMinute.ToString();
			// Whole seconds within the minute: 83456 / 1000 = 83, and
			// 83 % 60 = 23.
			lSecond = PubF.Int(lTime / 1000) % 60;
			lSecondStr = lSecond.ToString();
			// The fraction comes from the rightmost three characters of the time's text, read back
			// as a number: 83456 gives 456, and 5007 gives 7.
			lMSec = PubF.Val(PubF.Right(PubF.CStr(PubF.Round(lTime, 0)), 3));
			// Writes the fraction to the Unity console on every call.
			Debug.Log("lMSec=" + lMSec);
			// Prefixing "000" and taking three characters restores the leading zeros lost by the
			// numeric conversion. So 7 becomes "007", and a time of 5007 with lRoundUp 2 shows
			// "5.00".
			lMSecStr = PubF.Right("000" + lMSec, 3);
			// Seconds get a leading zero only when a minute part is shown. So 61005 with lRoundUp
			// 1 gives "1:01.0", while 5070 with lRoundUp 2 gives "5.07" with no padding.
			if (lMinute > 0) {
				lSecondStr = PubF.Right("0" + lSecondStr, 2);
				vOutput = lMinuteStr + ":" + lSecondStr + "." + PubF.Left(lMSecStr, lRoundUp);
			} else			
				vOutput = lSecondStr + "." + PubF.Left(lMSecStr, lRoundUp);
		}
		return vOutput;
	}

}
