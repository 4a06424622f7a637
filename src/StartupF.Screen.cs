/*
 * Drives the startup screen of a Unity scene. Start seeds server host names, loads and
 * range-checks saved settings from PlayerPrefs, restores cached race data and loads textures,
 * sounds, buttons and skins. OnGUI then redraws every event and branches on gStartupScreen: 1 is
 * the main menu, 2 settings, 3 downloading, 4 a message box and 5 loading the RaceCard level. The
 * first OnGUI after a first load jumps straight to the download screen, whose countdown calls
 * getDataFromServer and then polls gDataArrived. Shared static state such as RunV.gLang picks the
 * skin, the text and which language's textures are loaded.
 */
using UnityEngine;
using System;
using System.Net.Sockets;

public partial class StartupF : MonoBehaviour
{
	/// <summary>
	/// Some work runs only once per session, behind gStartupFirstLoad. Textures, sounds, buttons
	/// and skins load on every Start.
	/// </summary>
	public virtual void Start()
	{
		Debug.Log(DispRacTime(83335, 2));
		Debug.Log(typeof(System.Net.NetworkInformation.IPAddressInformation));
		
		Init();
		// In milliseconds, because OnGUI subtracts RunV.gTimeElapsed, which is deltaTime*1000.
		// OnGUI does not call MouseUp until this reaches zero, so input is ignored for about the
		// first second.
		lPressHold=1000;
		
		lgetAllData=false;

		// Cleared at the end of this block, so returning to this scene skips host setup, the
		// settings reload and the auto-download.
		if(gStartupFirstLoad)
		{
			if(gDevelopmentMode)	//-: Development Mode (with non-live data)
			{
				gDefaultIPAddress="RaceSimTest.syvobex.example";
				gIPAddress1="RaceSimTest.syvobex.example";
				gIPAddress2="RaceSimTest.syvobex.example";
				gIPAddress3="RaceSimTest.syvobex.example";
			}
			else if(gTestingVersion)	//-: TestingVersion
			{
				gDefaultIPAddress="RaceSimTest.syvobex.example";
				gIPAddress1="RaceSimTest.syvobex.example";
				gIPAddress2="RaceSimTest.syvobex.example";
				gIPAddress3="RaceSimTest.syvobex.example";
			}
			else				//-: Normal Mode
			{
				gDefaultIPAddress="RaceSim.syvobex.example";
				gIPAddress1="RaceSim.syvobex.example";
				gIPAddress2="RaceSim.syvobex.example";
				gIPAddress3="RaceSim.syvobex.example";
			}
			
			// Consumed by the first OnGUI call, which switches to the download screen.
			gFirstTimeAutoLoading=true;

			gPressInfoRefresh = false;
			
			// The Lang key stands for the whole saved settings set. If it exists, every setting is
			// read back. If not, defaults are written.
			if(PlayerPrefs.HasKey("Lang"))
			{
				RunV.gLang = PlayerPrefs.GetInt("Lang", 1);
				SoundF.gStopSound = PlayerPrefs.GetInt("StopSound", 0);
				gHDSD = PlayerPrefs.GetInt("HDSD", 0);
				gRandomJockey = PlayerPrefs.GetInt("RandomJockey", 0);
				gDefaultHowToPlay = PlayerPrefs.GetInt("ShowHowToPlay", 1);
				gInputHints = PlayerPrefs.GetInt("InputHints", 0);
				
				// The saved preference is copied so the tutorial can be hidden for this session
				// without changing the saved default.
				gShowHowToPlay=gDefaultHowToPlay; //copy default setting (in setting page) to startup showing
				
				// Each value outside its range is reset and saved again. The language must stay at
				// 1 or 2 because it indexes PubF.MainSkin. For example, a stored Lang of 3 becomes
				// 1.
				if(RunV.gLang<1 || RunV.gLang>2)
				{
					RunV.gLang=1;
					SaveMenuSetup();
				}
				if(SoundF.gStopSound<0 || SoundF.gStopSound>1)
				{
					SoundF.gStopSound=0;
					SaveMenuSetup();
				}
				if(gHDSD<0 || gHDSD>1)
				{
					gHDSD=0;
					SaveMenuSetup();
				}
				if(gRandomJockey<0 || gRandomJockey>1)
				{
					gRandomJockey=0;
					SaveMenuSetup();
				}
				if(gInputHints<0 || gInputHints>1)
				{
					gInputHints=0;
					SaveMenuSetup();
				}
			}
			else
			{
				gHDSD=0;
				SoundF.gStopSound=0;
				gRandomJockey=0;
				gInputHints=0;
				// Chinese is chosen for a Chinese or Unknown system language. Any other language
				// gets English.
				if(Application.systemLanguage==SystemLanguage.Chinese || Application.systemLanguage.ToString() == "Unknown")
					RunV.gLang=2;
				else
					RunV.gLang=1;
						
				SaveMenuSetup();
				
				
				gDefaultHowToPlay=1;
				gShowHowToPlay=1;
				SaveDefaultHowToPlay();
			}
			
			// Cached race data is restored only when both the race number and its publish date
			// were saved. Otherwise number 0 and an empty date are stored, and the old copies
			// match them.
			if(PlayerPrefs.HasKey("StrNo") && PlayerPrefs.HasKey("StrPubDate"))
			{
				getRaceInfoFromPP();
				getSystemTipsFromPP();
				getUserInputFromPP();
			}
			else
			{
				gStrNo=0;
				gStrPubDate=String.Empty;
				PlayerPrefs.SetInt("StrNo", gStrNo);
				PlayerPrefs.SetString("StrPubDate", gStrPubDate);
				PlayerPrefs.Save();
				
				gOldStrNo=gStrNo;
				gOldStrPubDate=gStrPubDate;
			}
			
			if(PubF.gDevice != 3)
				getFBTipsFromPP();
			getFriendTipsFromPP();
			
			
			// Tutorial textures are loaded only when the tutorial will be shown, and in the
			// language set at this point.
			if(gShowHowToPlay==1)
			{
				LoadHowToPlayTexture();

				gHowToPlayStep=1;
			}
			
			LoadPublicTexture();
			
			gStartupFirstLoad=false;
			Debug.Log("Start 1");
		}
		Debug.Log("LoadPrivateTexture");
		// This runs on every Start, outside the first-load block. It needs RunV.gLang already set,
		// because ReloadTextureDependLang runs first.
		LoadPrivateTexture();
		
		SoundF.Prepare_AudioChannel ();
		SoundF.Prepare_PubSound ();
		SoundF.Prepare_Speaker ();

 		Init_Button();
		

		// Skins are indexed by RunV.gLang (1 English, 2 Chinese), so slot 0 is never filled here.
		// OnGUI reads MainSkin[RunV.gLang], so the language must stay within 1 to 2.
		PubF.MainSkin[1] = (GUISkin)Resources.Load("EngSkin");
		PubF.MainSkin[2] = (GUISkin)Resources.Load("ChiSkin");
	

	}

	public static void Init()
	{
		gStartupScreen=1;
		gDataArrived=false;
		gSelectCase=1;
	}
	
	/// <summary>
	/// Can run several times per frame. The order is fixed: background, race info, the overlay for
	/// the current screen, the tutorial, button shine, and last the delayed input check.
	/// </summary>
	public virtual void OnGUI()
	{
		// Frame time in milliseconds. Both the press-hold delay and the display-change countdown
		// count down in this unit.
		RunV.gTimeElapsed = Time.deltaTime*1000;
		
		GUI.skin = PubF.MainSkin[RunV.gLang];
		
		// On any screen other than the main menu, the background and text colours are set to gray,
		// which dims the menu behind the overlay.
		if(gStartupScreen==1)
		{
			lDefaultColor = Color.white;
			lYellowColor = Color.yellow;
			lWhiteColor = Color.white;
		}
		else
		{
			lDefaultColor = Color.gray;
			lYellowColor = Color.gray;
			lWhiteColor = Color.gray;
		}
		
		GUI.color = lDefaultColor;
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), Texselect_mode,ScaleMode.StretchToFill, false, 0F);
		// The PC back button is drawn on every platform except iOS.
		if(PubF.gIOSDevice == false)
			GUI.DrawTexture (PubF.ARect (788, 652, Texback_PC.width, Texback_PC.height), Texback_PC,ScaleMode.StretchToFill, true, 0F);
		
		DisplayRaceInfo();
		
		if(gStartupScreen==2)
			DrawSetting();
		else if(gStartupScreen==3)
			DrawDownloading();
		else if(gStartupScreen==4)
		{
			// lMsgNo selects an English and Chinese message pair. DisplayMsgBox is passed both,
			// and the update prompts for code 5 also pass lDownloadLink.
			if (lMsgNo == 1)
				DisplayMsgBox("There may be a problem with your Internet connection. Please check your Internet connection and try again.", String.Empty, "無法連接到網絡，請檢查你的網絡連線並重新嘗試。", String.Empty);
			else if (lMsgNo == 2)
				DisplayMsgBox("There was an error downloading the data. Please try again later.", String.Empty, "   下載排位表時發生錯誤，   請稍後再試。", String.Empty);
			else if (lMsgNo == 3)
				DisplayMsgBox("Race Card information not available. Please try again later.", String.Empty, "   暫時未能提供排位表資料，   請稍後再試。", String.Empty);
			else if (lMsgNo == 4)
				DisplayMsgBox("There was an error downloading the data. Please try again later.", String.Empty, "   下載排位表時發生錯誤，   請稍後再試。", String.Empty);
			else if (lMsgNo == 5)
			{
				if(PubF.gIOSDevice == true)
					DisplayMsgBox("Please Update New Version (App Store)", lDownloadLink, "請下載更新版本 (App Store)", lDownloadLink);
				else if(PubF.gDevice == 1 || PubF.gDevice == 2)
					DisplayMsgBox("Please Update New Version (Market)", lDownloadLink, "請下載更新版本 (Market)", lDownloadLink);
				else
					DisplayMsgBox("Please Update New Version", lDownloadLink, "請下載更新版本", lDownloadLink);
			}
		}
		else if(gStartupScreen==5)
		{
			DrawLoadingBar();
			// The lisLoading flag makes sure the level load is requested only once, even though
			// this branch runs on every GUI event while loading.
			if(lisLoading == false)
			{
				lisLoading = true;
		    	Application.LoadLevel("RaceCard");
			}
		}
		
		// The tutorial is drawn only over the main menu, never over settings or download overlays.
		if(gStartupScreen==1 && gShowHowToPlay==1)
			DrawHowToPlay();
		
		DrawButtonShine();
		DisplaySystemInfo();
		// Once the startup delay set in Start has run out, MouseUp handles input every call, with
		// the colour briefly set to white.
		if(lPressHold <= 0)
		{
			GUI.color = Color.white;
			MouseUp();
			GUI.color = lDefaultColor;
		}
		else
			lPressHold -= RunV.gTimeElapsed;
		

		// Runs once after a first load. It starts the fast two-second countdown on the download
		// screen with an empty progress bar.
		if(gFirstTimeAutoLoading)
		{
			gFirstTimeAutoLoading=false;
			gStartupScreen=3;
    		lAfterSecDownload=2;
			lFastDownload=true;
			lDownloadingBarPer=0;
			
			String InfoMsg=null;
			String RunnerMsg=null;
			
			InfoMsg = PlayerPrefs.GetString("RacInfo_1",String.Empty);
			RunnerMsg = PlayerPrefs.GetString("SRunner_1_1",String.Empty);
			// If the first cached race info or its first runner entry is missing, the cache counts
			// as incomplete. A full download is then flagged and tips are cleared.
			if(InfoMsg == String.Empty || RunnerMsg == String.Empty)
			{
				lgetAllData = true;
				ClearTips ();
			}
			
		}
	}
	
	/// <summary>
	/// Shows the pending values (lNew*) rather than the live settings. Each on-texture sits at the
	/// row of the option that is currently picked.
	/// </summary>
	public virtual void DrawSetting()
	{
		GUI.color = Color.white;
		
		GUI.DrawTexture (new Rect (((float)Screen.width - PubF.AWidth(Texsetting_box.width))/2,((float)Screen.height - PubF.AHeight(Texsetting_box.height))/2, PubF.AWidth(Texsetting_box.width), PubF.AHeight(Texsetting_box.height)), Texsetting_box,ScaleMode.StretchToFill, true, 0F);
		
		if(RunV.gLang==1)	//English
			GUI.DrawTexture (PubF.ARect (200,203,Texsetting.width,Texsetting.height), Texsetting,ScaleMode.StretchToFill, true, 3F);
		else				//Chinese
			GUI.DrawTexture (PubF.ARect (200,203,Texsetting.width,Texsetting.height), Texsetting,ScaleMode.StretchToFill, true, 3F);

		if(lNewLang==1)
			GUI.DrawTexture (PubF.ARect (440,279,Texon_ENG.width,Texon_ENG.height), Texon_ENG,ScaleMode.StretchToFill, true, 0F);
		else
			GUI.DrawTexture (PubF.ARect (440,364,Texon_CHI.width,Texon_CHI.height), Texon_CHI,ScaleMode.StretchToFill, true, 0F);
		
		if(lNewHDSD==0)	//HD
			GUI.DrawTexture (PubF.ARect (675,279,Texon_HD.width,Texon_HD.height), Texon_HD,ScaleMode.StretchToFill, true, 0F);
		else			//SD
			GUI.DrawTexture (PubF.ARect (675,364,Texon_SD.width,Texon_SD.height), Texon_SD,ScaleMode.StretchToFill, true, 0F);

		if(lNewStopSound==0)	//Music
			GUI.DrawTexture (PubF.ARect (206,280,Texon_music.width,Texon_music.height), Texon_music,ScaleMode.StretchToFill, true, 0F);
		
		if(lNewRandomJockey==1)	//Rider
			GUI.DrawTexture (PubF.ARect (908,280,Texon_rider.width,Texon_rider.height), Texon_rider,ScaleMode.StretchToFill, true, 0F);
			
		// Display sub-panel. lNewDisplaySize 1 to 3 and lNewDisplayHML 1 to 3 pick which
		// highlighted button is drawn in each column, and any other value draws no highlight.
		if(lDisplayScreen)
		{
			GUI.DrawTexture (new Rect (((float)Screen.width - PubF.AWidth(TexPC_box.width))/2,((float)Screen.height - PubF.AHeight(TexPC_box.height))/2, PubF.AWidth(TexPC_box.width), PubF.AHeight(TexPC_box.height)), TexPC_box,ScaleMode.StretchToFill, true, 0F);
			if(lNewDisplaySize==1)
				GUI.DrawTexture (new Rect (PubF.ALeft(146),PubF.ATop(200),PubF.AWidth(317),PubF.AHeight(85)), TexPC_btn_FullScreen,ScaleMode.StretchToFill, true, 0F);
			else if(lNewDisplaySize==2)
				GUI.DrawTexture (new Rect (PubF.ALeft(146),PubF.ATop(277),PubF.AWidth(317),PubF.AHeight(85)), TexPC_btn_1024x768,ScaleMode.StretchToFill, true, 0F);
			else if(lNewDisplaySize==3)
				GUI.DrawTexture (new Rect (PubF.ALeft(146),PubF.ATop(351),PubF.AWidth(317),PubF.AHeight(85)), TexPC_btn_800x600,ScaleMode.StretchToFill, true, 0F);
			
			if(lNewDisplayHML==1)
				GUI.DrawTexture (new Rect (PubF.ALeft(501),PubF.ATop(200),PubF.AWidth(317),PubF.AHeight(85)), TexPC_btn_High,ScaleMode.StretchToFill, true, 0F);
			else if(lNewDisplayHML==2)
				GUI.DrawTexture (new Rect (PubF.ALeft(501),PubF.ATop(277),PubF.AWidth(317),PubF.AHeight(85)), TexPC_btn_Standard,ScaleMode.StretchToFill, true, 0F);
			else if(lNewDisplayHML==3)
				GUI.DrawTexture (new Rect (PubF.ALeft(501),PubF.ATop(351),PubF.AWidth(317),PubF.AHeight(85)), TexPC_btn_Low,ScaleMode.StretchToFill, true, 0F);
			
			// lScreenResChange is a millisecond countdown. A loading bar is shown until it runs
			// out, then the buttons are rebuilt for the new resolution and the panel closes.
			if(lScreenResChange > 0)
			{
				DrawLoadingBar();
				lScreenResChange -= RunV.gTimeElapsed;
				if(lScreenResChange <= 0)
				{
					Init_Button();
					lDisplayScreen = false;
				}
			}
		}
		
		if(lShowInfo)
		{
			GUI.DrawTexture (new Rect (((float)Screen.width - PubF.AWidth(Texinfo_credit.width))/2,((float)Screen.height - PubF.AHeight(Texinfo_credit.height))/2, PubF.AWidth(Texinfo_credit.width), PubF.AHeight(Texinfo_credit.height)), Texinfo_credit,ScaleMode.StretchToFill, true, 0F);
			PubF.DrawText(gVersion,180,354,184,200,1.4f,1.5f,new Color(0.1f,0.1f,0.1f,0.9f),Color.white,1);
			
			// Licence pages are 1-based. English has pages 1 to 9 and Chinese has 1 to 8, the same
			// counts LoadAppInfoTexture loads. A page number outside that range closes the viewer
			// by resetting it to 0.
			if(lShowLicencePage > 0)
				if(RunV.gLang==1)	//English
					if(lShowLicencePage >= 1 && lShowLicencePage <= 9)		//9 pages
						GUI.DrawTexture (PubF.ARect ((PubF.gWidth-Texlic_LA[lShowLicencePage].width)/2,(PubF.gHeight-Texlic_LA[lShowLicencePage].height)/2, Texlic_LA[lShowLicencePage].width,Texlic_LA[lShowLicencePage].height), Texlic_LA[lShowLicencePage],ScaleMode.StretchToFill, true, 0F);
					else
						lShowLicencePage = 0;
				else				//Chinese
					if(lShowLicencePage >= 1 && lShowLicencePage <= 8)		//8 pages
						GUI.DrawTexture (PubF.ARect ((PubF.gWidth-Texlic_LA[lShowLicencePage].width)/2,(PubF.gHeight-Texlic_LA[lShowLicencePage].height)/2, Texlic_LA[lShowLicencePage].width,Texlic_LA[lShowLicencePage].height), Texlic_LA[lShowLicencePage],ScaleMode.StretchToFill, true, 0F);
					else
						lShowLicencePage = 0;
		}
		
		GUI.color = lDefaultColor;

	}

	/// <summary>
	/// Called on each GUI event while gStartupScreen is 3. A countdown in seconds fills the bar up
	/// to 40 percent, then the request starts, and arrival is polled every call.
	/// </summary>
	public virtual void DrawDownloading()
	{
		GUI.color = Color.white;

		if(lAfterSecDownload > 0)
		{
			if(lFastDownload)
			{
				lAfterSecDownload -= Time.deltaTime;
				// With the fast two-second countdown, 2 s left gives 0 percent, 1 s gives 20, and
				// 0 gives 40.
				lDownloadingBarPer = 40-40*lAfterSecDownload/2;
			}
			else
			{
				lAfterSecDownload -= Time.deltaTime;
				// The slow path divides by 5, so it starts at 0 percent only when the countdown
				// was set to 5 seconds.
				lDownloadingBarPer = 40-40*lAfterSecDownload/5;
			}
			
		    // This check sits inside the countdown block, so crossing zero calls getDataFromServer
		    // once, not on every later call.
		    if(lAfterSecDownload <= 0)
		    {
				lDownloadRacNo = 0;
				if(gDevelopmentMode)
					lPortNo = 2001;
				else
					lPortNo = (int)(11001 + PubF.Int(UnityEngine.Random.value*5));
				getDataFromServer ();
			}
		}
		// DataArrived is polled on every call, including the calls made during the countdown.
		if(gDataArrived)
			DataArrived();

		GUI.DrawTexture (new Rect (((float)Screen.width - PubF.AWidth(Texinfo_refresh_box.width))/2, PubF.ATop(340), PubF.AWidth(Texinfo_refresh_box.width), PubF.AHeight(Texinfo_refresh_box.height)), Texinfo_refresh_box,ScaleMode.StretchToFill, true, 0F);
		// Turns the spinner by 120 degrees per second, counter-clockwise. The angle returned by
		// DrawTextureRotate is stored for the next frame.
		lSignRotateAngle += -120*Time.deltaTime;
		lSignRotateAngle = PubF.DrawTextureRotate(Texdownloading_sign,888,400,lSignRotateAngle);
		GUI.DrawTexture (new Rect (((float)Screen.width - PubF.AWidth(Texdownloading.width))/2, PubF.ATop(369), PubF.AWidth(Texdownloading.width), PubF.AHeight(Texdownloading.height)), Texdownloading,ScaleMode.StretchToFill, true, 0F);
		if(lDownloadingBarPer > 0)
		{
			GUI.DrawTexture (new Rect (((float)Screen.width - PubF.AWidth(Texloading_bar_bg.width))/2, PubF.ATop(435), PubF.AWidth(Texloading_bar_bg.width), PubF.AHeight(Texloading_bar_bg.height)), Texloading_bar_bg,ScaleMode.StretchToFill, true, 0F);
			// The on-screen width and the source texture rect use the same fraction. At 40
			// percent, the left 40 percent of the bar texture is drawn over 40 percent of its
			// width, so it is cropped, not squashed.
			Graphics.DrawTexture(new Rect (((float)Screen.width - PubF.AWidth(Texloading_bar.width))/2, PubF.ATop(435), PubF.AWidth(Texloading_bar.width)*lDownloadingBarPer/100, PubF.AHeight(Texloading_bar.height)), Texloading_bar, new Rect(0.0f, 0.0f, lDownloadingBarPer/100, 1f), 0, 0, 0, 0);
		}

		GUI.color = lDefaultColor;
	}
	
	/// <summary>
	/// Draws at most one mode banner, then either the end-date notice or the race line, then the
	/// news text.
	/// </summary>
	public virtual void DisplayRaceInfo()
	{
		string tempMsg = null;
		
		if(gDevelopmentMode)
			PubF.DrawText("Development Mode",0,20,PubF.gWidth,100,1.2f,1.2f,Color.yellow,lDefaultColor,1);
		else if(gTestingVersion)
			PubF.DrawText("Testing Mode",0,20,PubF.gWidth,100,1.2f,1.2f,Color.yellow,lDefaultColor,1);
		
		// A non-empty English end-date message wins over the race line. The English field alone
		// decides this, even when Chinese is shown.
		if(gEndDateEMsg != String.Empty)
		{
			if(RunV.gLang == 1)
				tempMsg = gEndDateEMsg;
			else
				tempMsg = gEndDateCMsg;
			PubF.DrawText(tempMsg,0,260,PubF.gWidth,100,1.5f,1.5f,lWhiteColor,lDefaultColor,1);
		}
		else if(gStrNo != 0 && gStrDate != String.Empty && gStrDate != null)
		{
			// DateTime.Parse throws on text it cannot read, so gStrDate must hold a parseable date
			// whenever gStrNo is non-zero.
			var dt = DateTime.Parse(gStrDate);
			if(RunV.gLang == 1)
				tempMsg = "Race : ";
			else
				tempMsg = "賽事：";
			// Day and month are written without leading zeros, in day/month/year order.
			tempMsg = tempMsg + dt.Day.ToString() + "/";
			tempMsg = tempMsg + dt.Month.ToString() + "/";
			tempMsg = tempMsg + dt.Year.ToString() + ", ";
			if(RunV.gLang == 1)
			{
				tempMsg = tempMsg + gStrEngDayofWeek + ", ";
				tempMsg = tempMsg + gStrEngVenue + " (";
				tempMsg = tempMsg + gStrEngTrack + ")";
			}
			else
			{
				tempMsg = tempMsg + gStrChiDayofWeek + ", ";
				tempMsg = tempMsg + gStrChiVenue + " (";
				tempMsg = tempMsg + gStrChiTrack + ")";
				
			}
			
			PubF.DrawText(tempMsg,0,250,PubF.gWidth,60,1.5f,1.5f,lWhiteColor,lDefaultColor,4);
		}
		
		// Only the English news field is checked. In Chinese, gCNew is drawn even if it is empty.
		if(gENew != String.Empty)
		{
			if(RunV.gLang == 1)
				tempMsg = gENew;
			else
				tempMsg = gCNew;
			PubF.DrawText(tempMsg,0,540,PubF.gWidth,100,1.5f,1.5f,new Color(0.1f,0.1f,0.1f,0.9f),lDefaultColor,1);
		}
	}
	
	public static void DisplaySystemInfo()
	{
	}

	/// <summary>
	/// Called only on the first load, so these textures stay set while the static fields keep them.
	/// </summary>
	public virtual void LoadPublicTexture()
	{
		Texloading = (Texture)Resources.Load("loading");
		Texlabel_box = (Texture)Resources.Load("label_box");
		Texmsg_box = (Texture)Resources.Load("msg_box");
	}
	
	/// <summary>
	/// The language is read once, so after a language change the tutorial images keep the old
	/// language until this runs again.
	/// </summary>
	public virtual void LoadHowToPlayTexture()
	{
		Texarrow_light_part1_5b2 = (Texture)Resources.Load("arrow_light_part1_5b2");
		Texarrow_light_part2b_4c = (Texture)Resources.Load("arrow_light_part2b_4c");
		Texarrow_light_part5b = (Texture)Resources.Load("arrow_light_part5b");
		Texarrow_light_part4b1_4b2 = (Texture)Resources.Load("arrow_light_part4b1_4b2");
		Texarrow_light_part4b2 = (Texture)Resources.Load("arrow_light_part4b2");
		Texarrow_light_part4b3 = (Texture)Resources.Load("arrow_light_part4b3");
		Texclose_light = (Texture)Resources.Load("close_light");
		Texdont_show_click = (Texture)Resources.Load("dont_show_click");
		Texnext_light = (Texture)Resources.Load("next_light");
		Textutorial_part1_light_bg = (Texture)Resources.Load("tutorial_part1_light_bg");
		Textutorial_part2b_light_bg = (Texture)Resources.Load("tutorial_part2b_light_bg");
		Textutorial_part5b_light_bg = (Texture)Resources.Load("tutorial_part5b_light_bg");
		if(RunV.gLang == 1)
		{
			Textutorial_part1 = (Texture)Resources.Load("tutorial_part1_ENG");
			Textutorial_part2a = (Texture)Resources.Load("tutorial_part2a_ENG");
			Textutorial_part2b = (Texture)Resources.Load("tutorial_part2b_ENG");
			Textutorial_part3a = (Texture)Resources.Load("tutorial_part3a_ENG");
			Textutorial_part3b = (Texture)Resources.Load("tutorial_part3b_ENG");
			Textutorial_part4a = (Texture)Resources.Load("tutorial_part4a_ENG");
			Textutorial_part4b1 = (Texture)Resources.Load("tutorial_part4b1_ENG");
			Textutorial_part4b2 = (Texture)Resources.Load("tutorial_part4b2_ENG");
			Textutorial_part4b3 = (Texture)Resources.Load("tutorial_part4b3_ENG");
			Textutorial_part4c = (Texture)Resources.Load("tutorial_part4c_ENG");
			Textutorial_part5a = (Texture)Resources.Load("tutorial_part5a_ENG");
			Textutorial_part5b = (Texture)Resources.Load("tutorial_part5b_ENG");
		}
		else
		{
			Textutorial_part1 = (Texture)Resources.Load("tutorial_part1_CHI");
			Textutorial_part2a = (Texture)Resources.Load("tutorial_part2a_CHI");
			Textutorial_part2b = (Texture)Resources.Load("tutorial_part2b_CHI");
			Textutorial_part3a = (Texture)Resources.Load("tutorial_part3a_CHI");
			Textutorial_part3b = (Texture)Resources.Load("tutorial_part3b_CHI");
			Textutorial_part4a = (Texture)Resources.Load("tutorial_part4a_CHI");
			Textutorial_part4b1 = (Texture)Resources.Load("tutorial_part4b1_CHI");
			Textutorial_part4b2 = (Texture)Resources.Load("tutorial_part4b2_CHI");
			Textutorial_part4b3 = (Texture)Resources.Load("tutorial_part4b3_CHI");
			Textutorial_part4c = (Texture)Resources.Load("tutorial_part4c_CHI");
			Textutorial_part5a = (Texture)Resources.Load("tutorial_part5a_CHI");
			Textutorial_part5b = (Texture)Resources.Load("tutorial_part5b_CHI");
		}
	}
	
	/// <summary>
	/// Drops every reference set by LoadHowToPlayTexture, so calling it again needs a reload before
	/// DrawHowToPlay uses them.
	/// </summary>
	public static void ClearHowToPlayTexture()
	{
		Texarrow_light_part1_5b2 = null;
		Texarrow_light_part2b_4c = null;
		Texarrow_light_part5b = null;
		Texarrow_light_part4b1_4b2 = null;
		Texarrow_light_part4b2 = null;
		Texarrow_light_part4b3 = null;
		Texclose_light = null;
		Texdont_show_click = null;
		Texnext_light = null;
		Textutorial_part1_light_bg = null;
		Textutorial_part2b_light_bg = null;
		Textutorial_part5b_light_bg = null;
		Textutorial_part1 = null;
		Textutorial_part2a = null;
		Textutorial_part2b = null;
		Textutorial_part3a = null;
		Textutorial_part3b = null;
		Textutorial_part4a = null;
		Textutorial_part4b1 = null;
		Textutorial_part4b2 = null;
		Textutorial_part4b3 = null;
		Textutorial_part4c = null;
		Textutorial_part5a = null;
		Textutorial_part5b = null;
	}
	
	/// <summary>
	/// Runs on every Start. Texback_PC_light loads the same back_light resource as Texback_light.
	/// </summary>
	public virtual void LoadPrivateTexture()
	{
		ReloadTextureDependLang();
		
		Texracing_mode_light = (Texture)Resources.Load("racing_mode_light");
		
		Texinfo_refresh_light = (Texture)Resources.Load("info_refresh_light");
		Texsetting_light = (Texture)Resources.Load("setting_light");
		
		Texsetting_box = (Texture)Resources.Load("setting_box");
		Texon_CHI = (Texture)Resources.Load("on_CHI");
		Texon_ENG = (Texture)Resources.Load("on_ENG");
		Texon_HD = (Texture)Resources.Load("on_HD");
		Texon_SD = (Texture)Resources.Load("on_SD");
		Texon_music = (Texture)Resources.Load("on_music");
		Texon_rider = (Texture)Resources.Load("on_rider");
		
		Texback_light = (Texture)Resources.Load("back_light");
		TexStartup_OK_light = (Texture)Resources.Load("Startup_OK_light");
		Texinfo_refresh_box = (Texture)Resources.Load("info_refresh_box");
		Texloading_bar = (Texture)Resources.Load("loading_bar");
		Texloading_bar_bg = (Texture)Resources.Load("loading_bar_bg");
		Texdownloading_sign = (Texture)Resources.Load("downloading_sign");

		Texback_PC = (Texture)Resources.Load("back_PC");
		Texback_PC_light = (Texture)Resources.Load("back_light");
		Texhow_light = (Texture)Resources.Load("how_light");
		TexPC_btn_800x600 = (Texture)Resources.Load("PC_btn_800x600");
		TexPC_btn_1024x768 = (Texture)Resources.Load("PC_btn_1024x768");
		TexPC_btn_MON = (Texture)Resources.Load("PC_btn_MON");
		TexPC_close_light = (Texture)Resources.Load("PC_close_light");
		TexPC_OK_light = (Texture)Resources.Load("PC_OK_light");
		Texinfo_credit_light = (Texture)Resources.Load("info_credit_light");
	}
	
	/// <summary>
	/// Fills Texlic_LA from index 1: 9 English pages or 8 Chinese pages, so slot 0 is never set.
	/// Pages above 8 keep whatever they held before when switching to Chinese, which is why
	/// DrawSetting limits the Chinese pages to 8.
	/// </summary>
	public virtual void LoadAppInfoTexture()
	{
		int i;
		if(RunV.gLang == 1)
		{
			Texinfo_credit = (Texture)Resources.Load("info_credit_ENG");
			for(i=1;i<=9;i++)
				Texlic_LA[i] = (Texture)Resources.Load("lic_LA_ENG"+i);
		}
		else
		{
			Texinfo_credit = (Texture)Resources.Load("info_credit_CHI");
			for(i=1;i<=8;i++)
				Texlic_LA[i] = (Texture)Resources.Load("lic_LA_CHI"+i);
		}
		Texinfo_credit_button_light = (Texture)Resources.Load("info_credit_button_light");
		Texlic_close_light = (Texture)Resources.Load("lic_close_light");
		Texlic_RG_L_button_light = (Texture)Resources.Load("lic_RG_L_button_light");
		Texlic_RG_R_button_light = (Texture)Resources.Load("lic_RG_R_button_light");
	}
	
}
