/*
 * Runs the race screen. Start resets the shared race state in RunV, moves the how-to-play step on
 * and decides whether sharing is offered. The first Update builds the course scene and sets
 * RunV.gRacMode to 8; later frames render the race unless it is paused and move any screenshot
 * capture along. OnGUI draws either the result screen or the in-race display: mini map, position
 * boxes, buttons, pace and time. Most state lives in the static classes RunV, StartupF, SoundF and
 * PubF. Init_Button must run after RunV's horse and scratch counts are set.
 */
using UnityEngine;
using UnityScript.Lang;
[System.Serializable]
public partial class MainF : MonoBehaviour
{
 public GUISkin MenuSkin;
 public Vector3 lGatePos;
 public bool lGateHide;
 /// <summary>
 /// Per-horse arrays get 15 slots in the constructor. Every loop in this file starts at index 1, so
 /// these loops never read slot 0.
 /// </summary>
 public Vector3[] lHorsePos;
 public Vector3[] lHorseRot;
 public Vector3[] lHorseCamRot;
 public float[] lHorseLRRotY;
 public float[] lHorseLRRotZ;
 public float[] lHorseLRBoomMoveZ;
 public float[] lHorseLRBoomZ;
 public int lScreenUpDownMove;
 public float lScreenUpDown;
 /// <summary>
 /// Compared with RunV.gRacRunSortHor[no] in OnGUI to place the selected-light frame over that
 /// horse's box; 0 or less means no highlight.
 /// </summary>
 public int lRunViewerFocusHorse;
 public long lGateStartingFlag;
 public bool lGateStartingUp;
 public long lGateControlFlag;
 public bool lGateControlUp;
 public float lGateDelateCount;
 public bool lGateDelateOK;
 public float lGateColor;
 public int lRunCountDownFlag;
 public float lRunInterval;
 public float lRunReplyInterval;
 public int lRunReplyTurn;
 public bool lRunReplayStop;
 /// <summary>
 /// The replay string arrays have 7 slots each, set in the constructor.
 /// </summary>
 public string[] lRunReplayHorStr;
 public string[] lRunReplayVerStr;
 public string[] lRunReplayImageNoStr;
 public string[] lRunReplayCurSpeedStr;
 public string[] lRunReplayMaxSpeedStr;
 public string[] lRunReplaySoundStr;
 public int[] lRunSortVER;
 public int lRunClickLR;
 public float lRunCurCamMove;
 public float lRunCamMove;
 public float lRunCamRotY;
 public float lRunCamPosX;
 public long lLastTime;
 public bool lGetOnlineValue;
 public Vector3 lOrigin1;
 public Vector3 lOrigin2;
 public Vector3 lOrigin3;
 public Vector3 lOrigin4;
 public int lLastPeopleSoundHorNo;
 public float lLastPeopleSoundVolume;
 public int lRunningSoundUpDown;
 public float lRunningSoundVolume;
 public int lLastPeopleRandomSound;
 public float lLastPeopleRandomInterval;
 public float lCCTempHor;
 public float lCCTempVer;
 public bool lCCCamStop;
 public bool lCCSpecialCam;
 public int lCCHorSortNo;
 public Vector3 lCCCamPosVector;
 public Vector3 lCCOldPos;
 public Vector3 lCCOldLookAt;
 public Vector3 lCCNewPos;
 public Vector3 lCCNewLookAt;
 public float lCCHorVer;
 public int lCCOldStatus;
 public int lCCStatus;
 public float lCCSecond;
 public float lCCDistance;
 public float lCCCurDistance;
 public float lCCFlagDistance;
 public Vector3 lCCAdj;
 public Vector3 lCCCurAdj;
 public Vector3 lCCFlagAdj;
 public Vector3 lCCLookAtAdj;
 public Vector3 lCCLookAtCurAdj;
 public Vector3 lCCLookAtFlagAdj;
 public float lCCViewFrustum;
 public float lCCCurViewFrustum;
 public float lCCFlagViewFrustum;
 public float lLast400CamMove;
 public int lControlHorseCamNo;
 public string lTempPrevAction;
 public string lTempAction;
 public string lTempSendData;
 public float lSpAddSpeed;
 public bool lisRound;
 public bool lWinAction;
 public bool lTakePhoto;
 public bool lResultScreen;
 public float lTimeCount;
 public float lTimeStartPaid;
 public int lSoundChannel;
 public long lUserTotalWin;
 public long lUserTotalQ;
 public long lUserTotalTemp;
 public int lUserTotalCount;
 public int lQNo1;
 public int lQNo2;
 public bool lExit;
 public float lSkipScreenLeft;
 public int lSkipScreenNo;
 /// <summary>
 /// These Rects are filled by Init_Button in screen coordinates, converted from layout units by
 /// PubF.ALeft, ATop, AWidth and AHeight.
 /// </summary>
 public Rect ButSoundOnOff;
 public Rect ButPauseOnOff;
 public Rect ButCloseOnOff;
 /// <summary>
 /// Indexed by running position, not horse number. Slot no holds the box for the horse at
 /// RunV.gRacRunSortHor[no]. Init_Button parks unused slots off screen.
 /// </summary>
 public Rect[] ButRace_box_no;
 public Rect ButCloseResult;
 public Rect ButShareResult;
 public Rect ButHowToPlayNext;
 public Rect ButHowToPlayClose;
 public Rect ButLast200;
 public Rect ButMessageQuit;
 public bool lSaveMenuSetup;
 public int lFinishStep;
 /// <summary>
 /// Milliseconds left before OnGUI calls MouseUp. OnGUI subtracts RunV.gTimeElapsed each call and
 /// calls MouseUp once the value reaches 0 or below.
 /// </summary>
 public float lPressHold;
 public GameObject[] ObjFootPrint;
 public int lFootPrintNo;
 public int[] lFootPrintCount;
 public bool lButtonUp;
 public Vector2 lPressPos;
 public bool isPress;
 public bool lProgramClose;
 public bool lProgramPause;
 public float PopMenuMouseOverInterval;
 public bool lTerminationPos;
 public GameObject[] ObjHorseShadow;
 public int[] lShadowCount;
 public float[] lShadowInterval;
 public GameObject lHorsePointer;
 /// <summary>
 /// A 15 by 31 grid, allocated in the constructor.
 /// </summary>
 public GameObject[,] ObjFootHole;
 public Texture2D[] TexHorse;
 public Texture2D[] TexHorseHair;
 public Texture2D[] TexJockey;
 public GameObject ObjLugger_W_Race1000;
 public GameObject ObjLugger_W_Race1800;
 public Texture TexResult_heading;
 public Texture TexResult_bar;
 public Texture TexResult_bar1;
 public Texture TexResult_bar2;
 public Texture TexResult_share;
 public Texture TexResult_share_light;
 public Texture[] TexRace_box;
 public Texture TexRace_box5_14;
 public Texture TexRace_box_light;
 public Texture[] TexRace_box_no;
 public Texture TexRace_box_selected_light;
 public Texture TexRace_cancel;
 public Texture TexRace_cancel_light;
 public Texture TexRace_music_light;
 public Texture TexRace_music_OFF;
 public Texture TexRace_music_ON;
 public Texture TexRace_pause;
 public Texture TexRace_play;
 public Texture TexRace_play_pause_light;
 public Texture TexResult_back_light;
 public Texture TexRace_last200m;
 public Texture TexRace_last200m_light;
 public Texture TexTP_new_select03_uploading;
 public Texture TexTP_connect_FB_sign;
 public Texture TexTP_new_select03_connect_FB;
 public Texture TexTP_new_select03_connect_FB_bar;
 public Texture2D TexMM_BG;
 public Texture2D[] TexMM_Distance;
 public Texture2D TexMM_Line;
 public Texture2D TexMM_Mine;
 public Texture2D[] TexMM_No;
 public Texture2D TexMM_OtherP;
 public int lDefStopSound;
 public bool lBackLoading;
 public bool lisLoading;
 public GameObject[] gRunHorse;
 public GameObject[] gRunJockey;
 public GameObject[] gRunningGrass_Particle;
 public GameObject[] gRunningGrass_ParticleSize;
 public GameObject[] gRunningMuddy_Particle;
 public GameObject[] gRunningMuddy_ParticleSize;
 public float[] gRunning_ParticleInterval;
 public float[] gRunning_ParticleIntervalCur;
 public GameObject[] gRunHorseRenderer;
 public GameObject[] gRunJockeyRenderer;
 public Animator[] gRunHorseAnimator;
 public Animator[] gRunJockeyAnimator;
 public float[] gHorseHeadMoveDefaultUD;
 public float[] gHorseHeadMoveDefaultLR;
 public float[] gHorseHeadRandomMoveInterval;
 public float[] gHorseHeadMoveUD;
 public float[] gHorseHeadMoveLR;
 public float[] gHorseHeadMoveUDCur;
 public float[] gHorseHeadMoveLRCur;
 public float[] gJockeyHeadMoveDefaultUD;
 public float[] gJockeyHeadMoveDefaultLR;
 public float[] gJockeyHeadMoveInterval;
 public float[] gJockeyHeadMoveUD;
 public float[] gJockeyHeadMoveLR;
 public float[] gJockeyHeadMoveUDCur;
 public float[] gJockeyHeadMoveLRCur;
 public float[] gJockeyHeadRandomMoveInterval;
 public GameObject gGateObject;
 public GameObject gTV5Object;
 public GameObject gTV6Object;
 public Texture2D lTexShirtBG;
 public Texture2D lTexCap0;
 public Texture2D lTexBody0;
 public Texture2D lTexSleeve0;
 public Texture2D lTexTempCap;
 public Texture2D lTexTempBody;
 public Texture2D lTexTempSleeve;
 /// <summary>
 /// While true, Draw_Button hides the last-200m button.
 /// </summary>
 public bool lLast200;
 /// <summary>
 /// Display_RacTime shows Normal for 1, Slow for 2 and Fast for 3; any other value shows no pace
 /// text.
 /// </summary>
 public int lPace;
 /// <summary>
 /// Direction of the pace-text pulse in getPaceShrinkColor: 0 fades in, 1 fades out.
 /// </summary>
 public int lPaceLightShrinkUD;
 /// <summary>
 /// Alpha of the slow or fast pace text, kept between 0.3 and 1 while it pulses.
 /// </summary>
 public float lPaceLightShrink;
 /// <summary>
 /// Milliseconds of pulsing so far. After it passes 8000 the alpha stays at 1.
 /// </summary>
 public float lPaceLightTime;
 public int lShareType;
 public int lShareStatus;
 public float lShareBar;
 public string lLastSendData;
 public int lConnectionTrial;
 public float lShareRotateAngle;
 public bool lDataArrived;
 public string lShareTipStr;
 public bool lPostImage;
 /// <summary>
 /// Selects the message box OnGUI shows on the result screen while RaceCard.gDisplayErrMsg is set;
 /// only 1 to 6 show text.
 /// </summary>
 public int lMsgNo;
 public float lPlayRun2Sound;
 public string TempError;
 public int lFBLoginStatus;
 public bool lFBGetMe;
 public float lFBGetMeInterval;
 public string lSanTime;
 /// <summary>
 /// Static capture state. Update calls CaptureScreenShot with the frame time whenever the status is
 /// 1 or 2.
 /// </summary>
 [System.NonSerialized]
 public static int gCapScreenStatus;
 [System.NonSerialized]
 public static float gCapScreenInterval;
 [System.NonSerialized]
 public static byte[] gCapScreenBytes;
 [System.NonSerialized]
 public static Texture2D gCapScreenTex;
 [System.NonSerialized]
 public static float[] gHorseHeadMoveLeftRight = new float[15];
 [System.NonSerialized]
 public static float[] gJockeyHeadMoveLeftRight = new float[15];
 [System.NonSerialized]
 public static string gCapScreenDataPath = string.Empty;
 public MainF()
 {
  lHorsePos = new Vector3[15];
  lHorseRot = new Vector3[15];
  lHorseCamRot = new Vector3[15];
  lHorseLRRotY = new float[15];
  lHorseLRRotZ = new float[15];
  lHorseLRBoomMoveZ = new float[15];
  lHorseLRBoomZ = new float[15];
  lRunReplayHorStr = new string[7];
  lRunReplayVerStr = new string[7];
  lRunReplayImageNoStr = new string[7];
  lRunReplayCurSpeedStr = new string[7];
  lRunReplayMaxSpeedStr = new string[7];
  lRunReplaySoundStr = new string[7];
  lRunSortVER = new int[15];
  lRunningSoundUpDown = 1;
  ButRace_box_no = new Rect[15];
  ObjFootPrint = new GameObject[500];
  lFootPrintCount = new int[15];
  ObjHorseShadow = new GameObject[15];
  lShadowCount = new int[15];
  lShadowInterval = new float[15];
  // Makes a two-dimensional GameObject array of 15 by 31, the same shape as new GameObject[15,31].
  ObjFootHole = (GameObject[,])System.Array.CreateInstance(  typeof( GameObject), new int[]{ (int)(15), (int)(31)});
  TexHorse = new Texture2D[15];
  TexHorseHair = new Texture2D[15];
  TexJockey = new Texture2D[15];
  TexRace_box = new Texture[5];
  TexRace_box_no = new Texture[15];
  TexMM_Distance = new Texture2D[14];
  TexMM_No = new Texture2D[15];
  gRunHorse = new GameObject[15];
  gRunJockey = new GameObject[15];
  gRunningGrass_Particle = new GameObject[15];
  gRunningGrass_ParticleSize = new GameObject[15];
  gRunningMuddy_Particle = new GameObject[15];
  gRunningMuddy_ParticleSize = new GameObject[15];
  gRunning_ParticleInterval = new float[15];
  gRunning_ParticleIntervalCur = new float[15];
  gRunHorseRenderer = new GameObject[15];
  gRunJockeyRenderer = new GameObject[15];
  gRunHorseAnimator = new Animator[15];
  gRunJockeyAnimator = new Animator[15];
  gHorseHeadMoveDefaultUD = new float[15];
  gHorseHeadMoveDefaultLR = new float[15];
  gHorseHeadRandomMoveInterval = new float[15];
  gHorseHeadMoveUD = new float[15];
  gHorseHeadMoveLR = new float[15];
  gHorseHeadMoveUDCur = new float[15];
  gHorseHeadMoveLRCur = new float[15];
  gJockeyHeadMoveDefaultUD = new float[15];
  gJockeyHeadMoveDefaultLR = new float[15];
  gJockeyHeadMoveInterval = new float[15];
  gJockeyHeadMoveUD = new float[15];
  gJockeyHeadMoveLR = new float[15];
  gJockeyHeadMoveUDCur = new float[15];
  gJockeyHeadMoveLRCur = new float[15];
  gJockeyHeadRandomMoveInterval = new float[15];
  lShareTipStr = string.Empty;
  // Starting value for this timer; the value is in milliseconds like the other timers here.
  lPlayRun2Sound = 2000f;
  lSanTime = string.Empty;
 }
 public virtual void SetDisplayLevel()
 {
 }
 public virtual void Start()
 {
  // Clears the frame time and sets gFirstLoad, so the next Update takes the one-time scene setup
  // branch instead of rendering.
  RunV.gTimeElapsed = 0;
  RunV.gScreenShowPrev = 0;
  RunV.gScreenShow = 1;
  RunV.gFirstLoad = true;
  RunV.gRacStartTime = string.Empty;
  lSaveMenuSetup = false;
  lProgramClose = false;
  lProgramPause = false;
  // Keeps the sound-off setting as it was when the race screen opened.
  lDefStopSound = SoundF.gStopSound;
  Init_Button();
  // Moves the tutorial on from step 3 to 4 or from 10 to 11. Any other step is left as it is.
  if((StartupF.gShowHowToPlay) == 1)
  {
   if((StartupF.gHowToPlayStep) == 3)
   {
    StartupF.gHowToPlayStep = 4;
   }
   else
   {
    if((StartupF.gHowToPlayStep) == 10)
    {
     StartupF.gHowToPlayStep = 11;
    }
   }
  }
  lShareType = 0;
  // Sharing is offered only with no tutorial showing, a race number above 0, a device code other
  // than 3 and a gFBID with at least 2 elements. Otherwise lShareType stays 0.
  if((((StartupF.gShowHowToPlay) == 0) && (RunV.gRacNo > 0)) && ((PubF.gDevice) != 3))
  {
   if(((Extensions.get_length((System.Array)(StartupF.gFBID))) >= 2))
   {
    lShareType = 1;
   }
  }
 }
 public virtual void Update()
 {
  // Converts the frame time from seconds to milliseconds, the unit used by every timer in this
  // class. For example, 0.016 s gives 16 ms, and 1000 / 16 = 62.5 is passed to PubF.Int for the
  // FPS.
  RunV.gTimeElapsed = Time.deltaTime * 1000f;
  // Skips the FPS division when the frame time is zero or negative.
  if(!((RunV.gTimeElapsed) <= 0))
  {
   RunV.gFPS = PubF.Int((object)((1000 / RunV.gTimeElapsed)));
  }
  // One-time setup. gFirstLoad is cleared first, so this branch runs only once after Start.
  if(RunV.gFirstLoad)
  {
   RunV.gFirstLoad = false;
   // A land value of 2 selects the _HV preparation methods and skips ShatinScr_Init. Every other
   // value takes the Lugger, Building and Land path.
   if((RunV.gRacLand) != 2)
   {
    ShatinScr_Init();
   }
   // Horses, jockeys and audio channels are prepared before the course objects; the gate and
   // ShatinScr_Start follow for both courses.
   this.Prepare_HorseJockey();
   SoundF.Prepare_AudioChannel();
   if((RunV.gRacLand) == 2)
   {
    this.Prepare_Lugger_HV();
    this.Prepare_Tree_HV();
    this.Prepare_Lamp_HV();
    this.Prepare_Land_HV();
   }
   else
   {
    this.Prepare_Lugger();
    this.Prepare_Building();
    this.Prepare_Land();
   }
   this.Prepare_HVGate();
   ShatinScr_Start();
   RunV.gRacMode = 8;
  }
  else
  {
   // While paused, neither rendering nor screenshot capture advances, but OnGUI still draws the
   // buttons.
   if(!this.lProgramPause)
   {
    ShatinScr_RenderAll();
    if((((MainF.gCapScreenStatus) == 1) || ((MainF.gCapScreenStatus) == 2)))
    {
     MainF.CaptureScreenShot(RunV.gTimeElapsed);
    }
   }
  }
 }
 public virtual void Init_Button()
 {
  // Position boxes are laid out from RunV.gNoofRacingHorse and RunV.gRacNoofScratch, so this must
  // run after those counts are known.
  int lBoxGap;
  lBoxGap = default( int);
  int lFirstBoxLeft;
  lFirstBoxLeft = default( int);
  int no;
  no = default( int);
  this.ButSoundOnOff = new Rect(PubF.ALeft(25), PubF.ATop(10), PubF.AWidth(75), PubF.AHeight(52));
  this.ButPauseOnOff = new Rect(PubF.ALeft(101), PubF.ATop(10), PubF.AWidth(75), PubF.AHeight(52));
  this.ButCloseOnOff = new Rect(PubF.ALeft(1200), PubF.ATop(10), PubF.AWidth(64), PubF.AHeight(52));
  this.ButCloseResult = new Rect(PubF.ALeft(1195), PubF.ATop(0), PubF.AWidth(72), PubF.AHeight(75));
  // The share button starts with zero size, so it cannot be hit until it is given a real size.
  this.ButShareResult = new Rect(PubF.ALeft(0), PubF.ATop(0), PubF.AWidth(0), PubF.AHeight(0));
  this.ButLast200 = new Rect(PubF.ALeft(1050), PubF.ATop(10), PubF.AWidth(150), PubF.AHeight(52));
  this.ButMessageQuit = new Rect(PubF.ALeft(678), PubF.ATop(192), PubF.AWidth(60), PubF.AHeight(60));
  this.ButHowToPlayNext = new Rect(PubF.ALeft(1129), PubF.ATop(666), PubF.AWidth(154), PubF.AHeight(52));
  this.ButHowToPlayClose = new Rect(PubF.ALeft(1220), PubF.ATop(450), PubF.AWidth(60), PubF.AHeight(80));
  int showno;
  showno = default( int);
  // Boxes are needed for the starters that remain after scratches, capped at 8.
  if(((RunV.gNoofRacingHorse - RunV.gRacNoofScratch) > 8))
  {
   showno = 8;
  }
  else
  {
   showno = RunV.gNoofRacingHorse - RunV.gRacNoofScratch;
  }
  // Spreads showno boxes, each 64 wide, with equal gaps. For example, with 8 boxes and a
  // PubF.gWidth of 1280: (1280 - 512) / 9 = 85 by integer division, so the first box is at 86 and
  // each next one is 149 further on. With 0 boxes the gap is the whole width.
  lBoxGap = (PubF.gWidth - (showno * 64)) / (showno + 1);
  lFirstBoxLeft = lBoxGap + 1;
  // Moves every slot from 1 upward off screen at 1 by 1 pixel first, so positions past showno
  // cannot be drawn or hit on screen.
  for(no = 1;no < this.ButRace_box_no.Length;no++)
  {
   this.ButRace_box_no[no] = new Rect(Screen.width + 100, Screen.height + 100, 1, 1);
  }
  for(no = 1;no <= showno;no++)
  {
   this.ButRace_box_no[no] = new Rect(PubF.ALeft(lFirstBoxLeft + ((no - 1) * (lBoxGap + 64))), PubF.ATop(600), PubF.AWidth(64), PubF.AHeight(64));
  }
 }
 public virtual void OnGUI()
 {
  int no;
  no = default( int);
  // Picks the GUI skin for the current language index.
  GUI.skin = PubF.MainSkin[RunV.gLang];
  if(this.lResultScreen)
  {
   this.Draw_RacingResult();
   this.DisplayRacingResult();
   // The share panel is drawn only while a share is in progress.
   if(((this.lShareStatus) > 0))
   {
    this.Result_Share();
   }
   if(((StartupF.gShowHowToPlay) == 1))
   {
    StartupF.DrawHowToPlay();
   }
   if(RaceCard.gDisplayErrMsg)
   {
    int msgNo = (this.lMsgNo);
    if(msgNo == 1)
    {
     StartupF.DisplayMsgBox("There may be a problem with Facebook connection. Please try again later.", string.Empty, "  連接至Facebook時發生問題，  請稍後再試。", string.Empty);
    }
    else
    {
     if(msgNo == 2)
     {
      StartupF.DisplayMsgBox("There may be a problem with Facebook connection. Please try again later.", string.Empty, "  連接至Facebook時發生問題，  請稍後再試。", string.Empty);
     }
     else
     {
      if(msgNo == 3)
      {
       StartupF.DisplayMsgBox("Result has been published to Facebook.", string.Empty, "模擬賽果已分享至Facebook。", string.Empty);
      }
      else
      {
       if(msgNo == 4)
       {
        StartupF.DisplayMsgBox("Please Login Facebook", string.Empty, "請先登入 Facebook", string.Empty);
       }
       else
       {
        if(msgNo == 5)
        {
         StartupF.DisplayMsgBox("There may be a problem with Facebook connection. Please try again later.", string.Empty, "  連接至Facebook時發生問題，  請稍後再試。", string.Empty);
        }
        else
        {
         if(msgNo == 6)
         {
          StartupF.DisplayMsgBox("There may be a problem with Facebook connection. Please try again later.", string.Empty, "  連接至Facebook時發生問題，  請稍後再試。", string.Empty);
         }
        }
       }
      }
     }
    }
   }
   // Shows the loading bar and starts loading RaceCard. lisLoading makes sure LoadLevel is called
   // only once, even though OnGUI runs again before the level changes.
   if(this.lBackLoading)
   {
    StartupF.DrawLoadingBar();
    if(!(this.lisLoading))
    {
     this.lisLoading = true;
     Application.LoadLevel("RaceCard");
    }
   }
  }
  else
  {
   this.Draw_MiniMap();
   // Position boxes appear only while the leader's RunV.gRacRunHor value is above 0 and below
   // RunV.gRacLastDistance[1] + 11000.
   if(((((RunV.gRacRunHor[RunV.gRacRunSortHor[1]]) > 0) && ((RunV.gRacRunHor[RunV.gRacRunSortHor[1]]) < ((RunV.gRacLastDistance[1]) + 11000)))))
   {
    // no is a running position. Only the first 8 positions get boxes. Positions 1 to 4 use their
    // own frame TexRace_box[no], and positions 5 to 8 share TexRace_box5_14.
    for(no = 1;no <= RunV.gNoofRacingHorse;no++)
    {
     if((no) <= 8)
     {
      if((no) <= 4)
      {
       GUI.DrawTexture(new Rect(ButRace_box_no[no].xMin, ButRace_box_no[no].yMin, PubF.AWidth(this.TexRace_box[no].width), PubF.AHeight(this.TexRace_box[no].height)), TexRace_box[no]);
      }
      else
      {
       GUI.DrawTexture(new Rect(ButRace_box_no[no].xMin, ButRace_box_no[no].yMin, PubF.AWidth(this.TexRace_box5_14.width), PubF.AHeight(this.TexRace_box5_14.height)), TexRace_box5_14);
      }
      // Draws the number texture of the horse now in position no, so boxes reorder as positions
      // change.
      GUI.DrawTexture(new Rect(ButRace_box_no[no].xMin, ButRace_box_no[no].yMin, PubF.AWidth(this.TexRace_box_no[RunV.gRacRunSortHor[no]].width), PubF.AHeight(this.TexRace_box_no[RunV.gRacRunSortHor[no]].height)), TexRace_box_no[RunV.gRacRunSortHor[no]]);
      // Language 1 uses the English name table and any other value uses the Chinese name table.
      // Each name is drawn twice, black and then white 2 units up and left, to give a shadow.
      if((RunV.gLang) == 1)
      {
       int boxNo = no;
       // Odd positions put their label 65 units below the box and even positions 85 units below,
       // so names of neighbouring boxes do not overlap.
       switch(boxNo)
       {
        case 1:
        case 3:
        case 5:
        case 7:
         PubF.DrawText(StartupF.gSRunHorEName[RunV.gRacNo,RunV.gRacRunSortHor[no]], (int)(PubF.AWidth_Rev(ButRace_box_no[no].xMin) - 75), (int)(PubF.AHeight_Rev(ButRace_box_no[no].yMin) + 65), 210, 35, 0.8f, 0.9f, Color.black, Color.white, 4);
         PubF.DrawText(StartupF.gSRunHorEName[RunV.gRacNo,RunV.gRacRunSortHor[no]], (int)(PubF.AWidth_Rev(ButRace_box_no[no].xMin) - 73), (int)(PubF.AHeight_Rev(ButRace_box_no[no].yMin) + 63), 210, 35, 0.8f, 0.9f, Color.white, Color.white, 4);
         break;

        default:
         PubF.DrawText(StartupF.gSRunHorEName[RunV.gRacNo,RunV.gRacRunSortHor[no]], (int)(PubF.AWidth_Rev(ButRace_box_no[no].xMin) - 75), (int)(PubF.AHeight_Rev(ButRace_box_no[no].yMin) + 85), 210, 35, 0.8f, 0.9f, Color.black, Color.white, 4);
         PubF.DrawText(StartupF.gSRunHorEName[RunV.gRacNo,RunV.gRacRunSortHor[no]], (int)(PubF.AWidth_Rev(ButRace_box_no[no].xMin) - 73), (int)(PubF.AHeight_Rev(ButRace_box_no[no].yMin) + 83), 210, 35, 0.8f, 0.9f, Color.white, Color.white, 4);
         break;
       }
      }
      else
      {
       PubF.DrawText(StartupF.gSRunHorCName[RunV.gRacNo,RunV.gRacRunSortHor[no]], (int)(PubF.AWidth_Rev(ButRace_box_no[no].xMin) - 45), (int)(PubF.AHeight_Rev(ButRace_box_no[no].yMin) + 70), 150, 35, 1.3f, 1.3f, Color.black, Color.white, 4);
       PubF.DrawText(StartupF.gSRunHorCName[RunV.gRacNo,RunV.gRacRunSortHor[no]], (int)(PubF.AWidth_Rev(ButRace_box_no[no].xMin) - 43), (int)(PubF.AHeight_Rev(ButRace_box_no[no].yMin) + 68), 150, 35, 1.3f, 1.3f, Color.white, Color.white, 4);
      }
     }
    }
    // Finds the position currently held by the focused horse and frames that box; the loop stops
    // at the first match.
    if(((this.lRunViewerFocusHorse) > 0))
    {
     for(no = 1;no <= RunV.gNoofRacingHorse;no++)
     {
      if((RunV.gRacRunSortHor[no]) == (this.lRunViewerFocusHorse))
      {
       GUI.DrawTexture(new Rect(ButRace_box_no[no].xMin, ButRace_box_no[no].yMin, PubF.AWidth(this.TexRace_box_selected_light.width), PubF.AHeight(this.TexRace_box_selected_light.height)), TexRace_box_selected_light);
       break;
      }
     }
    }
   }
   this.Draw_Button();
   this.Display_RacTime();
  }
  if(!((this.lPressHold) <= 0))
  {
   this.lPressHold -= RunV.gTimeElapsed;
  }
  else
  {
   GUI.color = Color.white;
   this.MouseUp();
   GUI.color = Color.white;
  }
  // System info is drawn last, on top of both screens.
  StartupF.DisplaySystemInfo();
 }
 public virtual void Draw_Button()
 {
  // Each button's image follows its state. The draw positions match the Rects set in Init_Button.
  if((SoundF.gStopSound) == 0)
  {
   GUI.DrawTexture(PubF.ARect(25, 10, this.TexRace_music_ON.width, this.TexRace_music_ON.height), TexRace_music_ON);
  }
  else
  {
   GUI.DrawTexture(PubF.ARect(25, 10, this.TexRace_music_OFF.width, this.TexRace_music_OFF.height), TexRace_music_OFF);
  }
  if(!(this.lProgramPause))
  {
   GUI.DrawTexture(PubF.ARect(101, 10, this.TexRace_pause.width, this.TexRace_pause.height), TexRace_pause);
  }
  else
  {
   GUI.DrawTexture(PubF.ARect(101, 10, this.TexRace_play.width, this.TexRace_play.height), TexRace_play);
  }
  // The last-200m button shows only when lLast200 is false and the leader's value is above 0 and
  // below RunV.gRacLastDistance[2].
  if(((!(this.lLast200) && !(((RunV.gRacRunHor[RunV.gRacRunSortHor[1]]) <= 0))) && !(((RunV.gRacRunHor[RunV.gRacRunSortHor[1]]) >= (RunV.gRacLastDistance[2])))))
  {
   GUI.DrawTexture(PubF.ARect(1050, 10, this.TexRace_last200m.width, this.TexRace_last200m.height), TexRace_last200m);
  }
  GUI.DrawTexture(PubF.ARect(1200, 10, this.TexRace_cancel.width, this.TexRace_cancel.height), TexRace_cancel);
 }
 public virtual void Display_RacTime()
 {
  // Pace and time are drawn only while RunV.gRacStatus is 8.
  if((RunV.gRacStatus) == 8)
  {
   if((this.lPace) == 1)
   {
    if((RunV.gLang) == 1)
    {
     PubF.DrawText("Normal Pace", 802, 103, 280, 200, 1.3f, 1.3f, Color.black, Color.white, 2);
     PubF.DrawText("Normal Pace", 800, 101, 280, 200, 1.3f, 1.3f, Color.white, Color.white, 2);
    }
    else
    {
     PubF.DrawText("正常步速", 802, 100, 280, 200, 1.3f, 1.4f, Color.black, Color.white, 2);
     PubF.DrawText("正常步速", 800, 98, 280, 200, 1.3f, 1.4f, Color.white, Color.white, 2);
    }
   }
   else
   {
    if((this.lPace) == 2)
    {
     // Slow and fast pace text pulse in yellow with a matching black shadow. Normal pace stays
     // solid white.
     this.getPaceShrinkColor();
     if((RunV.gLang) == 1)
     {
      PubF.DrawText("Slow Pace", 802, 103, 280, 200, 1.3f, 1.3f, new Color(0, 0, 0, (this.lPaceLightShrink)), Color.white, 2);
      PubF.DrawText("Slow Pace", 800, 101, 280, 200, 1.3f, 1.3f, new Color(1, 1, 0, (this.lPaceLightShrink)), Color.white, 2);
     }
     else
     {
      PubF.DrawText("慢步速", 802, 100, 280, 200, 1.3f, 1.4f, new Color(0, 0, 0, (this.lPaceLightShrink)), Color.white, 2);
      PubF.DrawText("慢步速", 800, 98, 280, 200, 1.3f, 1.4f, new Color(1, 1, 0, (this.lPaceLightShrink)), Color.white, 2);
     }
    }
    else
    {
     if(((this.lPace) == 3))
     {
      this.getPaceShrinkColor();
      if((RunV.gLang) == 1)
      {
       PubF.DrawText("Fast Pace", 802, 103, 280, 200, 1.3f, 1.3f, new Color(0, 0, 0, (this.lPaceLightShrink)), Color.white, 2);
       PubF.DrawText("Fast Pace", 800, 101, 280, 200, 1.3f, 1.3f, new Color(1, 1, 0, (this.lPaceLightShrink)), Color.white, 2);
      }
      else
      {
       PubF.DrawText("快步速", 802, 100, 280, 200, 1.3f, 1.4f, new Color(0, 0, 0, (this.lPaceLightShrink)), Color.white, 2);
       PubF.DrawText("快步速", 800, 98, 280, 200, 1.3f, 1.4f, new Color(1, 1, 0, (this.lPaceLightShrink)), Color.white, 2);
      }
     }
    }
   }
   // Once position 1 has a finisher, that horse's own time is shown in place of the running total.
   if(((RunV.gRacRunResult[1]) > 0))
   {
    PubF.DrawText(DispRacTime(RunV.gRacRunTime[RunV.gRacRunResult[1]],2), 1042, 97, 200, 100, 1.6f, 1.6f, Color.black, Color.white, 2);
    PubF.DrawText(DispRacTime(RunV.gRacRunTime[RunV.gRacRunResult[1]],2), 1040, 95, 200, 100, 1.6f, 1.6f, Color.yellow, Color.white, 2);
   }
   else
   {
    PubF.DrawText(DispRacTime(RunV.gRacTotalTime,2), 1042, 96, 200, 100, 1.6f, 1.6f, Color.black, Color.white, 2);
    PubF.DrawText(DispRacTime(RunV.gRacTotalTime,2), 1040, 95, 200, 100, 1.6f, 1.6f, Color.yellow, Color.white, 2);
   }
  }
 }
 public virtual void getPaceShrinkColor()
 {
  // The alpha moves by one unit per 500 ms, bouncing between 0.3 and 1. For example, rising from
  // 0.3 to 1 takes 350 ms. After 8000 ms of pulsing, the alpha is fixed at 1.
  if(!((this.lPaceLightTime) > 8000))
  {
   this.lPaceLightTime += RunV.gTimeElapsed;
   if((this.lPaceLightShrinkUD) == 0)
   {
    this.lPaceLightShrink += (RunV.gTimeElapsed / 500);
    if(((this.lPaceLightShrink) >= 1))
    {
     this.lPaceLightShrink = 1;
     this.lPaceLightShrinkUD = 1;
    }
   }
   else
   {
    this.lPaceLightShrink -= (RunV.gTimeElapsed / 500);
    if(((this.lPaceLightShrink) <= 0.3f))
    {
     this.lPaceLightShrink = 0.3f;
     this.lPaceLightShrinkUD = 0;
    }
   }
  }
  else
  {
   this.lPaceLightShrink = 1;
  }
 }
}
