/*
 * Handles the startup menu's buttons for this part of StartupF. Init_Button lays out the hit
 * rectangles. MouseUp reads Event.current and draws with GUI, so it runs during GUI event
 * handling; it tests those rectangles for the current gStartupScreen and either acts on a release
 * or draws a hover highlight and tag. The settings screen edits working copies (lNewLang,
 * lNewStopSound, lNewHDSD, lNewRandomJockey) taken from the live values when it opens. The confirm
 * button in MouseUp, or DrawButtonShine when its countdown runs out, copies them back, reloads
 * language textures through ReloadTextureDependLang if the language changed, and calls
 * SaveMenuSetup. Most state is shared fields of the partial class and statics on PubF, RunV,
 * SoundF and RaceCard.
 */
using System;
using UnityEngine;

// MENU,button 

public partial class StartupF : MonoBehaviour
{
    /// <summary>
    /// Drops the references to the info-panel and licence-page textures. MouseUp calls it when the
    /// info panel's close button is released; LoadAppInfoTexture was called when the panel opened.
    /// Only slots 1 to 9 of Texlic_LA are cleared, matching the licence page numbers 1 to 9 that
    /// MouseUp steps through; slot 0 is left as it is.
    /// </summary>
    public virtual void ClearAppInfoTexture() {
        Texinfo_credit = null;
        Texinfo_credit_button_light = null;
        Texlic_close_light = null;
        Texlic_LA[1] = null;
        Texlic_LA[2] = null;
        Texlic_LA[3] = null;
        Texlic_LA[4] = null;
        Texlic_LA[5] = null;
        Texlic_LA[6] = null;
        Texlic_LA[7] = null;
        Texlic_LA[8] = null;
        Texlic_LA[9] = null;
        Texlic_RG_L_button_light = null;
        Texlic_RG_R_button_light = null;
    }

    /// <summary>
    /// Picks the language-specific menu textures from Resources: RunV.gLang 1 loads the _ENG assets
    /// and every other value loads the _CHI ones, e.g. gLang 2 yields select_mode_CHI. It reads
    /// RunV.gLang, so callers set that first, and both callers in this code run it only when the
    /// language actually changed.
    /// </summary>
    public virtual void ReloadTextureDependLang()
    {
        if (RunV.gLang == 1)
        {
            // Each asset name must exist under a Resources folder for Resources.Load to find it;
            // the result is cast to Texture.
            Texselect_mode = (Texture)Resources.Load("select_mode_ENG");
            Texsetting = (Texture)Resources.Load("setting_ENG");
            Texdownloading = (Texture)Resources.Load("downloading_ENG");
            TexPC_box = (Texture)Resources.Load("PC_box_ENG");
            TexPC_btn_FullScreen = (Texture)Resources.Load("PC_btn_FullScreen_ENG");
            TexPC_btn_High = (Texture)Resources.Load("PC_btn_High_ENG");
            TexPC_btn_Low = (Texture)Resources.Load("PC_btn_Low_ENG");
            TexPC_btn_Standard = (Texture)Resources.Load("PC_btn_Standard_ENG");
        }
        else
        {
            Texselect_mode = (Texture)Resources.Load("select_mode_CHI");
            Texsetting = (Texture)Resources.Load("setting_CHI");
            Texdownloading = (Texture)Resources.Load("downloading_CHI");
            TexPC_box = (Texture)Resources.Load("PC_box_CHI");
            TexPC_btn_FullScreen = (Texture)Resources.Load("PC_btn_FullScreen_CHI");
            TexPC_btn_High = (Texture)Resources.Load("PC_btn_High_CHI");
            TexPC_btn_Low = (Texture)Resources.Load("PC_btn_Low_CHI");
            TexPC_btn_Standard = (Texture)Resources.Load("PC_btn_Standard_CHI");
        }
    }

    /// <summary>
    /// Resets input and builds every hit rectangle that MouseUp tests. Each Rect is computed once
    /// from design-layout numbers passed through PubF.ALeft, ATop, AWidth and AHeight. The rects
    /// keep whatever those helpers returned at call time, so this must be called again for new
    /// results to take effect.
    /// </summary>
    public virtual void Init_Button() // 游標初始化
    {
        // Unity returns all axes and buttons to zero for a frame here, so a press still pending
        // from the previous screen is not read by MouseUp as a release.
        Input.ResetInputAxes();
        // Only a single touch is tracked once multi-touch is off, which is what the
        // Input.touchCount check in MouseUp relies on.
        Input.multiTouchEnabled = false;

        // Resets PubF's shared last-button name and interval before any button on this layout is
        // tested.
        PubF.gButLastStr = string.Empty;
        PubF.gButInterval = 0;

        // Racing and tutorial buttons share x and size and sit 255 design units apart vertically
        // (146 and 401); MouseUp draws their highlight at 329,140 and 329,396.
        ButRacingMode = new Rect(PubF.ALeft(334), PubF.ATop(146), PubF.AWidth(615), PubF.AHeight(104));
        ButTutorialMode = new Rect(PubF.ALeft(334), PubF.ATop(401), PubF.AWidth(615), PubF.AHeight(104));
        // Bottom row of the main menu, all near y 650: how-to-play, refresh, settings and quit.
        ButHowClick = new Rect(PubF.ALeft(29), PubF.ATop(651), PubF.AWidth(64), PubF.AHeight(64));
        ButinfoRefreshLight = new Rect(PubF.ALeft(978), PubF.ATop(652), PubF.AWidth(64), PubF.AHeight(64));
        ButSettingLight = new Rect(PubF.ALeft(1161), PubF.ATop(650), PubF.AWidth(80), PubF.AHeight(66));
        ButQuit = new Rect(PubF.ALeft(788), PubF.ATop(652), PubF.AWidth(64), PubF.AHeight(64));
        // Close button of the screen-4 message, the only button MouseUp tests on that screen.
        ButMessageQuit = new Rect(PubF.ALeft(945), PubF.ATop(210), PubF.AWidth(60), PubF.AHeight(60));
        // ButHowToPlayClose and ButHowToPlayClick are only tested while gShowHowToPlay is 1.
        ButHowToPlayClose = new Rect(PubF.ALeft(1222), PubF.ATop(0), PubF.AWidth(58), PubF.AHeight(66));
        ButHowToPlayClick = new Rect(PubF.ALeft(873), PubF.ATop(209), PubF.AWidth(50), PubF.AHeight(50));
        // Settings grid: language in column 440 (ENG on row 280, CHI on row 364), density in
        // column 675 (HD, SD), and the taller sound and jockey toggles spanning both rows at
        // columns 207 and 908.
        Buton_ENG = new Rect(PubF.ALeft(440), PubF.ATop(280), PubF.AWidth(165), PubF.AHeight(83));
        Buton_CHI = new Rect(PubF.ALeft(440), PubF.ATop(364), PubF.AWidth(165), PubF.AHeight(83));
        Buton_HD = new Rect(PubF.ALeft(675), PubF.ATop(280), PubF.AWidth(165), PubF.AHeight(83));
        Buton_SD = new Rect(PubF.ALeft(675), PubF.ATop(364), PubF.AWidth(165), PubF.AHeight(83));
        Buton_Sound = new Rect(PubF.ALeft(207), PubF.ATop(280), PubF.AWidth(165), PubF.AHeight(166));
        Buton_rider = new Rect(PubF.ALeft(908), PubF.ATop(280), PubF.AWidth(165), PubF.AHeight(166));
        Buton_info = new Rect(PubF.ALeft(190), PubF.ATop(470), PubF.AWidth(80), PubF.AHeight(56));

        // Display panel: close and OK on the right at x 721, then two columns of three choices,
        // window size at x 146 and quality at x 501, with rows at 200, 277 and 351.
        ButDisp_Close = new Rect(PubF.ALeft(721), PubF.ATop(128), PubF.AWidth(100), PubF.AHeight(60));
        ButDisp_OK = new Rect(PubF.ALeft(721), PubF.ATop(454), PubF.AWidth(100), PubF.AHeight(60));
        ButDisp_FullScr = new Rect(PubF.ALeft(146), PubF.ATop(200), PubF.AWidth(317), PubF.AHeight(85));
        ButDisp_1024x768 = new Rect(PubF.ALeft(146), PubF.ATop(277), PubF.AWidth(317), PubF.AHeight(85));
        ButDisp_800x600 = new Rect(PubF.ALeft(146), PubF.ATop(351), PubF.AWidth(317), PubF.AHeight(85));
        ButDisp_High = new Rect(PubF.ALeft(501), PubF.ATop(200), PubF.AWidth(317), PubF.AHeight(85));
        ButDisp_Mid = new Rect(PubF.ALeft(501), PubF.ATop(277), PubF.AWidth(317), PubF.AHeight(85));
        ButDisp_Low = new Rect(PubF.ALeft(501), PubF.ATop(351), PubF.AWidth(317), PubF.AHeight(85));

        // Back and confirm of the main settings screen, side by side near y 472.
        Butback_light = new Rect(PubF.ALeft(900), PubF.ATop(472), PubF.AWidth(64), PubF.AHeight(64));
        ButStartup_OK_light = new Rect(PubF.ALeft(1022), PubF.ATop(473), PubF.AWidth(64), PubF.AHeight(64));

        // ButInfoClose and ButLicenceClose share one rectangle. MouseUp tests the first only while
        // lShowLicencePage is 0 and the second only while it is above 0, so a single release never
        // triggers both.
        ButInfoClose = new Rect(PubF.ALeft(1195), PubF.ATop(42), PubF.AWidth(70), PubF.AHeight(60));
        ButLicence = new Rect(PubF.ALeft(143), PubF.ATop(234), PubF.AWidth(300), PubF.AHeight(88));
        // Licence page arrows: next at the right edge, prev at the left, both at y 624.
        ButLicenceNext = new Rect(PubF.ALeft(1176), PubF.ATop(624), PubF.AWidth(106), PubF.AHeight(50));
        ButLicencePrev = new Rect(PubF.ALeft(54), PubF.ATop(624), PubF.AWidth(106), PubF.AHeight(50));
        ButLicenceClose = new Rect(PubF.ALeft(1195), PubF.ATop(42), PubF.AWidth(70), PubF.AHeight(60));
    }

    /// <summary>
    /// Counts down lStartup_OK_lightInterval by the elapsed time, showing the confirm highlight
    /// meanwhile. When the count reaches zero or below, it applies the pending settings in the same
    /// way as the settings-screen OK.
    /// </summary>
    public virtual void DrawButtonShine() // 游標指示燈
    {
        // White tint so the highlight texture draws in its own colours; lDefaultColor is put back
        // at the end.
        GUI.color = Color.white;

        // Nothing happens while the interval is zero or below, so the apply step below runs once
        // for each positive value the interval is given.
        if (lStartup_OK_lightInterval > 0)
        {
            // Example: with 30 left and 20 elapsed the count becomes 10 and only the highlight is
            // drawn. On the next call, 20 elapsed makes it -10; the highlight is drawn one last
            // time and the settings are applied in that same call.
            lStartup_OK_lightInterval = lStartup_OK_lightInterval - RunV.gTimeElapsed;
            GUI.DrawTexture(PubF.ARect(742, 455, TexStartup_OK_light.width, TexStartup_OK_light.height), TexStartup_OK_light, ScaleMode.StretchToFill, true, 0f);
            if (lStartup_OK_lightInterval <= 0)
            {
                // Textures are reloaded only when the language really changed, and only after
                // RunV.gLang is set, because ReloadTextureDependLang reads it.
                if (RunV.gLang != lNewLang)
                {
                    RunV.gLang = lNewLang;
                    ReloadTextureDependLang();
                }
                // Same commit as the confirm branch of the settings screen in MouseUp; a change to
                // one should be made to both.
                SoundF.gStopSound = lNewStopSound;
                gHDSD = lNewHDSD;
                gRandomJockey = lNewRandomJockey;
                SaveMenuSetup();
                // Returns to the main menu, as the confirm button does.
                gStartupScreen = 1;
            }
        }

        GUI.color = lDefaultColor;
    }

    /// <summary>
    /// Handles pointer input for the startup screens and draws hover feedback. It reads
    /// Event.current and calls GUI.DrawTexture, so it has to run while Unity processes GUI events.
    /// Buttons are tested in a fixed order for the current gStartupScreen. The first button
    /// released on or hovered over sets isPress, and every later test is skipped. Earlier buttons
    /// therefore win where rectangles overlap, and at most one button acts or shows its highlight
    /// per call.
    /// </summary>
    public virtual void MouseUp()
    {
        Event e;

        // Event.current is only set while Unity handles GUI events; its mousePosition is in GUI
        // coordinates with y growing downwards, and those are compared against the Init_Button
        // rects.
        e = Event.current;
        lPressPos.x = e.mousePosition.x;
        lPressPos.y = e.mousePosition.y;
        lButtonUp = false;

        // lButtonUp is true only in the frame Input reports the left button (index 0) released, so
        // buttons act on release, not on press.
        if (Input.GetMouseButtonUp(0))
            lButtonUp = true;
        else
        {
            // On device types 1 and 2 with no finger down, the position moves to -100,-100, off
            // screen, so the spot where a finger lifted does not keep sitting over a button.
            if (PubF.gDevice == 1 || PubF.gDevice == 2)
                if (Input.touchCount == 0)
                {
                    lPressPos.x = -100;
                    lPressPos.y = -100;
                }
            // Without a release this frame, PubF's last released-button name is cleared.
            PubF.gButUpLastStr = string.Empty;
        }

        // Reset every call; it is the handled flag checked before each button below.
        isPress = false;

        if (gStartupScreen == 1) // 1 首頁選單, 2 設定選項, 3 讀取RC, 4 無RC提示訊息
        {
            if (isPress == false)
                if ((gShowHowToPlay == 1) && lButtonUp && 
                    PubF.isButtonUp(ButHowToPlayClick, lPressPos.x, lPressPos.y, "ButHowToPlayClick", RunV.gTimeElapsed))
                {
                    // Flips gDefaultHowToPlay between 0 and 1 (any value other than 0 becomes 0)
                    // and saves it at once through SaveDefaultHowToPlay.
                    if (gDefaultHowToPlay == 0)
                        gDefaultHowToPlay = 1;
                    else
                        gDefaultHowToPlay = 0;

                    SaveDefaultHowToPlay();
                    isPress = true;
                }

            if (isPress == false)
                if ((gShowHowToPlay == 1) && lButtonUp &&
                    PubF.isButtonUp(ButHowToPlayClose, lPressPos.x, lPressPos.y, "ButHowToPlayClose", RunV.gTimeElapsed))
                {
                    // The overlay's textures are released before it is hidden; the how-to-play
                    // button loads them again through LoadHowToPlayTexture.
                    ClearHowToPlayTexture();
                    gShowHowToPlay = 0;
                    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false); // BET選擇鈕

                    isPress = true;
                }

            // Racing mode is reachable only with the overlay closed and gEndDateEMsg empty;
            // otherwise neither its click nor its highlight is handled.
            if (isPress == false)
                if ((gShowHowToPlay == 0) && (gEndDateEMsg == string.Empty))
                    if (lButtonUp &&
                        PubF.isButtonUp(ButRacingMode, lPressPos.x, lPressPos.y, "RacingMode", RunV.gTimeElapsed))
                    {
                        // Three outcomes. With no race data (gStrNo 0), screen 4 shows message 3.
                        // If CheckRaceCardInfo fails, it shows message 4. Otherwise racing starts
                        // on screen 5 at race 1 with the first tip and tip line selected. The
                        // click sound plays in all three.
                        if (gStrNo == 0)
                        {
                            gStartupScreen = 4; // 無RC訊息
                            lMsgNo = 3;
                        }
                        else if (!CheckRaceCardInfo())
                        {
                            gStartupScreen = 4; // 無RC訊息
                            lMsgNo = 4;
                        }
                        else
                        {

                            // gMode is set before the jockey list is built; the tutorial branch
                            // keeps the same order.
                            gMode = 1;
                            getSelectJockeyList();
                            RunV.gRacNo = 1;
                            RaceCard.gSelectTip = 1;
                            RaceCard.gCurTipLineNo = 1;

                            gStartupScreen = 5;
                        }

                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false); // BET選擇鈕
                        isPress = true;
                    }
                    else if (PubF.isMouseOver(ButRacingMode, lPressPos.x, lPressPos.y))
                    {
                        GUI.DrawTexture(PubF.ARect(329, 140, Texracing_mode_light.width, Texracing_mode_light.height), Texracing_mode_light, ScaleMode.StretchToFill, true, 0f);
                        isPress = true;
                    }

            // The tutorial-mode branch does not check gShowHowToPlay: how to play's first step leads
            // the player through it to the practice race card, with the overlay still up.
            if (isPress == false)
                if (lButtonUp &&
                    PubF.isButtonUp(ButTutorialMode, lPressPos.x, lPressPos.y, "TutorialMode", RunV.gTimeElapsed))
                {
                    // Tutorial mode loads the practice info for gSelectCase before building the
                    // jockey list, and uses race number 0 where racing mode uses 1.
                    gMode = 2;
                    getPracticeModeInfo(gSelectCase);
                    getSelectJockeyList();
                    RunV.gRacNo = 0;

                    gStartupScreen = 5;
                    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false); // BET選擇鈕
                    isPress = true;
                }
                else if (PubF.isMouseOver(ButTutorialMode, lPressPos.x, lPressPos.y))
                {
                    GUI.DrawTexture(PubF.ARect(329, 396, Texracing_mode_light.width, Texracing_mode_light.height), Texracing_mode_light, ScaleMode.StretchToFill, true, 0f);
                    isPress = true;
                }

            // On iOS devices (PubF.gIOSDevice true), neither a click nor a hover on Quit is
            // tested.
            if (isPress == false)
                if (PubF.gIOSDevice == false)
                    if ((isPress == false) && (gShowHowToPlay == 0))
                        if (lButtonUp &&
                            PubF.isButtonUp(ButQuit, lPressPos.x, lPressPos.y, "ButQuit", RunV.gTimeElapsed))
                        {
                            SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false); // BET選擇鈕
                            // Application.Quit does not end this call, so isPress is still set
                            // afterwards; in the Unity editor the call has no effect.
                            Application.Quit();
                            isPress = true;
                        }
                        else if (PubF.isMouseOver(ButQuit, lPressPos.x, lPressPos.y))
                        {
                            GUI.DrawTexture(PubF.ARect(793, 659, Texback_PC_light.width, Texback_PC_light.height), Texback_PC_light, ScaleMode.StretchToFill, true, 0f);
                            // DrawTagMouseOver gets the button's scaled top-left corner and both
                            // the English and Chinese label.
                            DrawTagMouseOver((int)ButQuit.xMin, (int)ButQuit.yMin, "Quit", "離開");

                            isPress = true;
                        }

            if (isPress == false)
                if (gShowHowToPlay == 0)
                    if (lButtonUp &&
                        PubF.isButtonUp(ButHowClick, lPressPos.x, lPressPos.y, "ButHowClick", RunV.gTimeElapsed))
                    {
                        // Textures are loaded before the overlay flag is set, and the walk-through
                        // restarts at step 1 each time it opens.
                        LoadHowToPlayTexture();
                        gShowHowToPlay = 1;
                        gHowToPlayStep = 1;
                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false); // BET選擇鈕
                        isPress = true;
                    }
                    else if (PubF.isMouseOver(ButHowClick, lPressPos.x, lPressPos.y))
                    {
                        GUI.DrawTexture(PubF.ARect(29, 651, Texhow_light.width, Texhow_light.height), Texhow_light, ScaleMode.StretchToFill, true, 0f);
                        // The tag is placed 530 to the right of the scaled button corner.
                        DrawTagMouseOver((int)(ButHowClick.xMin + 530), (int)ButHowClick.yMin, "How To Play", "點樣玩");
                        isPress = true;
                    }

            if (isPress == false)
                if (gShowHowToPlay == 0)
                    if (lButtonUp &&
                        PubF.isButtonUp(ButinfoRefreshLight, lPressPos.x, lPressPos.y, "infoRefreshLight", RunV.gTimeElapsed))
                    {
                        // Refresh moves to loading screen 3 with the progress bar at 0,
                        // lAfterSecDownload at 5, lgetAllData on and lFastDownload off, and
                        // ClearTips empties the current tips.
                        gStartupScreen = 3;
                        lAfterSecDownload = 5;
                        lDownloadingBarPer = 0;
                        lgetAllData = true;

                        ClearTips();
                        lFastDownload = false;
                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false); // BET選擇鈕
                        isPress = true;
                    }
                    else if (PubF.isMouseOver(ButinfoRefreshLight, lPressPos.x, lPressPos.y))
                    {
                        GUI.DrawTexture(PubF.ARect(978, 652, Texinfo_refresh_light.width, Texinfo_refresh_light.height), Texinfo_refresh_light, ScaleMode.StretchToFill, true, 0f);
                        DrawTagMouseOver((int)ButinfoRefreshLight.xMin, (int)ButinfoRefreshLight.yMin, "Refresh Racecard", "更新排位表");

                        isPress = true;
                    }

            if (isPress == false)
                if (gShowHowToPlay == 0)
                    if (lButtonUp &&
                        PubF.isButtonUp(ButSettingLight, lPressPos.x, lPressPos.y, "SettingLight", RunV.gTimeElapsed))
                    {
                        // Opening settings copies the live language, sound, density and jockey
                        // values into the lNew working copies. The settings screen edits only the
                        // copies, and confirm writes them back; Back just switches screen and
                        // leaves them unapplied.
                        lNewLang = RunV.gLang;
                        lNewStopSound = SoundF.gStopSound;
                        lNewHDSD = gHDSD;
                        lNewRandomJockey = gRandomJockey;
                        gStartupScreen = 2;
                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false); // BET選擇鈕
                        isPress = true;
                    }
                    else if (PubF.isMouseOver(ButSettingLight, lPressPos.x, lPressPos.y))
                    {
                        GUI.DrawTexture(PubF.ARect(1161, 660, Texsetting_light.width, Texsetting_light.height), Texsetting_light, ScaleMode.StretchToFill, true, 0f);
                        DrawTagMouseOver((int)ButSettingLight.xMin, (int)ButSettingLight.yMin, "Setting", "設定");
                        isPress = true;
                    }
        }
        else if (gStartupScreen == 2) // Setting
        {
            // Settings has three layers, tested in priority order: the info panel (lShowInfo),
            // then the display panel (lDisplayScreen), then the main settings buttons. Only one
            // layer takes input per call.
            if (lShowInfo)
            {
                // Page 0 is the credit view of the info panel; pages from 1 up are licence pages.
                if (lShowLicencePage == 0)
                {
                    if (isPress == false)
                        if (lButtonUp &&
                            PubF.isButtonUp(ButInfoClose, lPressPos.x, lPressPos.y, "ButInfoClose", RunV.gTimeElapsed))
                        {
                            // Textures are released before the panel flag is cleared, the reverse
                            // of the Buton_info branch that loads them.
                            ClearAppInfoTexture();
                            lShowInfo = false;
                            SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false); // BET選擇鈕
                            isPress = true;
                            lPressHold = 1000;
                        }
                        else if (PubF.isMouseOver(ButInfoClose, lPressPos.x, lPressPos.y))
                        {
                            GUI.DrawTexture(PubF.ARect(1195, 42, Texlic_close_light.width, Texlic_close_light.height), Texlic_close_light, ScaleMode.StretchToFill, true, 0f);
                            isPress = true;
                        }

                    if (isPress == false)
                        if (lButtonUp &&
                            PubF.isButtonUp(ButLicence, lPressPos.x, lPressPos.y, "ButLicence", RunV.gTimeElapsed))
                        {
                            // Opening page 1 sets isPress, so the licence block just below sees
                            // the new page but takes no input until the next call.
                            lShowLicencePage = 1;
                            SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false); // BET選擇鈕
                            isPress = true;
                            lPressHold = 1000;
                        }
                        else if (PubF.isMouseOver(ButLicence, lPressPos.x, lPressPos.y))
                        {
                            GUI.DrawTexture(PubF.ARect(143, 234, Texinfo_credit_button_light.width, Texinfo_credit_button_light.height), Texinfo_credit_button_light, ScaleMode.StretchToFill, true, 0f);
                            isPress = true;
                        }
                }

                if (lShowLicencePage > 0)
                {
                    if (isPress == false)
                        if (lButtonUp &&
                            PubF.isButtonUp(ButLicenceClose, lPressPos.x, lPressPos.y, "ButLicenceClose", RunV.gTimeElapsed))
                        {
                            lShowLicencePage = 0;
                            SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false); // BET選擇鈕
                            lPressHold = 1000;
                            isPress = true;
                        }
                        else if (PubF.isMouseOver(ButLicenceClose, lPressPos.x, lPressPos.y))
                        {
                            GUI.DrawTexture(PubF.ARect(1195, 42, Texlic_close_light.width, Texlic_close_light.height), Texlic_close_light, ScaleMode.StretchToFill, true, 0f);
                            isPress = true;
                        }

                    if (isPress == false)
                        if (lButtonUp &&
                            PubF.isButtonUp(ButLicencePrev, lPressPos.x, lPressPos.y, "ButLicencePrev", RunV.gTimeElapsed))
                        {
                            // On page 1, Prev is swallowed: isPress is set but the page stays, and
                            // its highlight is not drawn.
                            if (lShowLicencePage > 1)
                            {
                                lShowLicencePage--;
                                SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false); // BET選擇鈕
                                lPressHold = 500;
                            }
                            isPress = true;
                        }
                        else if (PubF.isMouseOver(ButLicencePrev, lPressPos.x, lPressPos.y))
                        {
                            if (lShowLicencePage > 1)
                                GUI.DrawTexture(PubF.ARect(54, 624, Texlic_RG_L_button_light.width, Texlic_RG_L_button_light.height), Texlic_RG_L_button_light, ScaleMode.StretchToFill, true, 0f);
                            isPress = true;
                        }

                    if (isPress == false)
                        if (lButtonUp &&
                            PubF.isButtonUp(ButLicenceNext, lPressPos.x, lPressPos.y, "ButLicenceNext", RunV.gTimeElapsed))
                        {
                            // Next stops at the last page for the language: 9 for gLang 1 and 8
                            // for gLang 2. For example, English on page 9 stays on 9, with no
                            // sound, but the click still sets isPress.
                            if (!((RunV.gLang == 1) && (lShowLicencePage == 9)))
                                if (!((RunV.gLang == 2) & (lShowLicencePage == 8)))
                                {
                                    lShowLicencePage++;
                                    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false); // BET選擇鈕
                                    lPressHold = 500;
                                }
                            isPress = true;
                        }
                        else if (PubF.isMouseOver(ButLicenceNext, lPressPos.x, lPressPos.y))
                        {
                            // The same limit hides the Next highlight on the last page.
                            if (!((RunV.gLang == 1) && (lShowLicencePage == 9)))
                                if (!((RunV.gLang == 2) & (lShowLicencePage == 8)))
                                    GUI.DrawTexture(PubF.ARect(1183, 624, Texlic_RG_R_button_light.width, Texlic_RG_R_button_light.height), Texlic_RG_R_button_light, ScaleMode.StretchToFill, true, 0f);
                            isPress = true;
                        }
                }
            }
            else if (lDisplayScreen)
            {
                // While lScreenResChange is above zero none of the display buttons respond, to
                // clicks or to hover.
                if ((isPress == false) && (lScreenResChange <= 0))
                    if (lButtonUp &&
                        PubF.isButtonUp(ButDisp_Close, lPressPos.x, lPressPos.y, "ButDisp_Close", RunV.gTimeElapsed))
                    {
                        lDisplayScreen = false;
                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false); // BET選擇鈕
                        isPress = true;
                        lPressHold = 1000;
                    }
                    else if (PubF.isMouseOver(ButDisp_Close, lPressPos.x, lPressPos.y))
                    {
                        GUI.DrawTexture(PubF.ARect(749, 133, TexPC_close_light.width, TexPC_close_light.height), TexPC_close_light, ScaleMode.StretchToFill, true, 0f);
                        isPress = true;
                    }

                if ((isPress == false) && (lScreenResChange <= 0))
                    if (lButtonUp &&
                        PubF.isButtonUp(ButDisp_OK, lPressPos.x, lPressPos.y, "ButDisp_OK", RunV.gTimeElapsed))
                    {
                        if (lScreenResChange <= 0)
                            lDisplayScreen = false;

                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false); // BET選擇鈕
                        lPressHold = 1000;
                        isPress = true;
                    }
                    else if (PubF.isMouseOver(ButDisp_OK, lPressPos.x, lPressPos.y))
                    {
                        GUI.DrawTexture(PubF.ARect(742, 462, TexPC_OK_light.width, TexPC_OK_light.height), TexPC_OK_light, ScaleMode.StretchToFill, true, 0f);
                        isPress = true;
                    }

                if ((isPress == false) && (lScreenResChange <= 0))
                    if (lButtonUp && PubF.isButtonUp(ButDisp_FullScr, lPressPos.x, lPressPos.y, "ButDisp_FullScr", RunV.gTimeElapsed))
                    {
                        // The window-size choices store 1, 2 or 3 in lNewDisplaySize for the
                        // full-screen, 1024x768 and 800x600 buttons. This method does not apply
                        // the value, and unlike Close and OK these choices draw no hover
                        // highlight.
                        lNewDisplaySize = 1;
                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false); // BET選擇鈕
                        isPress = true;
                    }
                if ((isPress == false) && (lScreenResChange <= 0))
                    if (lButtonUp && PubF.isButtonUp(ButDisp_1024x768, lPressPos.x, lPressPos.y, "ButDisp_1024x768", RunV.gTimeElapsed))
                    {
                        lNewDisplaySize = 2;
                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false); // BET選擇鈕
                        isPress = true;
                    }
                if ((isPress == false) && (lScreenResChange <= 0))
                    if (lButtonUp && PubF.isButtonUp(ButDisp_800x600, lPressPos.x, lPressPos.y, "ButDisp_800x600", RunV.gTimeElapsed))
                    {
                        lNewDisplaySize = 3;
                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false); // BET選擇鈕
                        isPress = true;
                    }
                if ((isPress == false) && (lScreenResChange <= 0))
                    if (lButtonUp && PubF.isButtonUp(ButDisp_High, lPressPos.x, lPressPos.y, "ButDisp_High", RunV.gTimeElapsed))
                    {
                        // The quality choices store 1, 2 or 3 in lNewDisplayHML for the high, mid
                        // and low buttons.
                        lNewDisplayHML = 1;
                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false); // BET選擇鈕
                        isPress = true;
                    }
                if ((isPress == false) && (lScreenResChange <= 0))
                    if (lButtonUp && PubF.isButtonUp(ButDisp_Mid, lPressPos.x, lPressPos.y, "ButDisp_Mid", RunV.gTimeElapsed))
                    {
                        lNewDisplayHML = 2;
                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false); // BET選擇鈕
                        isPress = true;
                    }
                if ((isPress == false) && (lScreenResChange <= 0))
                    if (lButtonUp && PubF.isButtonUp(ButDisp_Low, lPressPos.x, lPressPos.y, "ButDisp_Low", RunV.gTimeElapsed))
                    {
                        lNewDisplayHML = 3;
                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false); // BET選擇鈕
                        isPress = true;
                    }
            }
            else
            {
                // 聲效 on_music
                if (isPress == false) // 聲效 on_music
                    if (lButtonUp &&
                        PubF.isButtonUp(Buton_Sound, lPressPos.x, lPressPos.y, "on_music", RunV.gTimeElapsed))
                    {
                        // Toggles the working sound flag between 0 and 1; it reaches
                        // SoundF.gStopSound only when settings are confirmed.
                        if (lNewStopSound == 1)
                            lNewStopSound = 0;
                        else
                            lNewStopSound = 1;
                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false); // BET選擇鈕
                        isPress = true;
                    }
                    else if (PubF.isMouseOver(Buton_Sound, lPressPos.x, lPressPos.y))
                    {
                        // The tag text follows the working value lNewStopSound, not the live
                        // SoundF.gStopSound.
                        if (lNewStopSound == 1)
                            DrawTagMouseOver((int)(Buton_Sound.xMin + 168), (int)(Buton_Sound.yMin - 50), "Sound On", "聲效開放");
                        else
                            DrawTagMouseOver((int)(Buton_Sound.xMin + 168), (int)(Buton_Sound.yMin - 50), "Sound Off", "聲效關閉");
                        isPress = true;
                    }

                // 語言 on_CHI
                if ((isPress == false) && lButtonUp && (lNewLang == 1) &&
                    PubF.isButtonUp(Buton_CHI, lPressPos.x, lPressPos.y, "on_CHI", RunV.gTimeElapsed))
                {
                    lNewLang = 2;
                    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false); // BET選擇鈕
                    isPress = true;
                }
                // 語言 on_ENG
                if ((isPress == false) && lButtonUp && (lNewLang == 2) &&
                    PubF.isButtonUp(Buton_ENG, lPressPos.x, lPressPos.y, "on_ENG", RunV.gTimeElapsed))
                {
                    lNewLang = 1;
                    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false); // BET選擇鈕
                    isPress = true;
                }
                // SDHD on_HD
                if (isPress == false)
                    if (lButtonUp && (lNewHDSD == 1) &&
                        PubF.isButtonUp(Buton_HD, lPressPos.x, lPressPos.y, "on_HD", RunV.gTimeElapsed))
                    {
                        lNewHDSD = 0;
                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false); // BET選擇鈕
                        isPress = true;
                    }
                    else if (PubF.isMouseOver(Buton_HD, lPressPos.x, lPressPos.y))
                    {
                        DrawTagMouseOver((int)Buton_HD.xMin, (int)Buton_HD.yMin, "High Density", "高畫質");
                        isPress = true;
                    }
                // SDHD on_SD
                if (isPress == false)
                    if (lButtonUp && (lNewHDSD == 0) &&
                        PubF.isButtonUp(Buton_SD, lPressPos.x, lPressPos.y, "on_SD", RunV.gTimeElapsed))
                    {
                        lNewHDSD = 1;
                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false); // BET選擇鈕
                        isPress = true;
                    }
                    else if (PubF.isMouseOver(Buton_SD, lPressPos.x, lPressPos.y))
                    {
                        DrawTagMouseOver((int)Buton_SD.xMin, (int)Buton_SD.yMin, "Standard Density", "標準畫質");
                        isPress = true;
                    }
                // rider on_rider
                if (isPress == false)
                    if (lButtonUp &&
                        PubF.isButtonUp(Buton_rider, lPressPos.x, lPressPos.y, "on_rider", RunV.gTimeElapsed))
                    {
                        // Toggles the working jockey flag between 0 and 1; it is committed to
                        // gRandomJockey only when settings are confirmed.
                        if (lNewRandomJockey == 1)
                            lNewRandomJockey = 0;
                        else
                            lNewRandomJockey = 1;
                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false); // BET選擇鈕
                        isPress = true;
                    }
                    else if (PubF.isMouseOver(Buton_rider, lPressPos.x, lPressPos.y))
                    {
                        if (lNewRandomJockey == 1)
                            DrawTagMouseOver((int)(Buton_rider.xMin + 168), (int)(Buton_rider.yMin - 50), "Jockey AI Off", "騎師AI關閉");
                        else
                            DrawTagMouseOver((int)(Buton_rider.xMin + 168), (int)(Buton_rider.yMin - 50), "Jockey AI On", "騎師AI開放");
                        isPress = true;
                    }

                // Undo/Back  Back to Startup
                if (isPress == false)
                    if (lButtonUp &&
                        PubF.isButtonUp(Butback_light, lPressPos.x, lPressPos.y, "back_light", RunV.gTimeElapsed))
                    {
                        // Back only switches screen; the lNew copies stay unapplied and are
                        // overwritten the next time settings opens.
                        gStartupScreen = 1;
                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false); // BET選擇鈕
                        isPress = true;
                    }
                    else if (PubF.isMouseOver(Butback_light, lPressPos.x, lPressPos.y))
                    {
                        GUI.DrawTexture(PubF.ARect(904, 478, Texback_light.width, Texback_light.height), Texback_light, ScaleMode.StretchToFill, true, 0f);
                        DrawTagMouseOver((int)Butback_light.xMin, (int)Butback_light.yMin, "Undo/Back", "取消/返回");
                        isPress = true;
                    }

                // Confirm OK light
                if (isPress == false)
                    if (lButtonUp &&
                        PubF.isButtonUp(ButStartup_OK_light, lPressPos.x, lPressPos.y, "Startup_OK_light", RunV.gTimeElapsed))
                    {
                        // Commits the working copies exactly as DrawButtonShine does when its
                        // countdown ends; a change to one should be made to both.
                        if (RunV.gLang != lNewLang)
                        {
                            RunV.gLang = lNewLang;
                            ReloadTextureDependLang();
                        }

                        SoundF.gStopSound = lNewStopSound;
                        gHDSD = lNewHDSD;
                        gRandomJockey = lNewRandomJockey;
                        SaveMenuSetup();
                        gStartupScreen = 1;
                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false); // BET選擇鈕
                        isPress = true;
                    }
                    else if (PubF.isMouseOver(ButStartup_OK_light, lPressPos.x, lPressPos.y))
                    {
                        GUI.DrawTexture(PubF.ARect(1022, 473, TexStartup_OK_light.width, TexStartup_OK_light.height), TexStartup_OK_light, ScaleMode.StretchToFill, true, 0f);
                        DrawTagMouseOver((int)ButStartup_OK_light.xMin, (int)ButStartup_OK_light.yMin, "Confirm", "確定");
                        isPress = true;
                    }

                // 系統信息
                if (isPress == false)
                    if (lButtonUp && 
                        PubF.isButtonUp(Buton_info, lPressPos.x, lPressPos.y, "Buton_info", RunV.gTimeElapsed))
                    {
                        // Info textures are loaded before the panel shows; the panel's close
                        // button releases them through ClearAppInfoTexture.
                        LoadAppInfoTexture();
                        lShowInfo = true;
                        SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false); // BET選擇鈕
                        isPress = true;
                    }
                    else if (PubF.isMouseOver(Buton_info, lPressPos.x, lPressPos.y))
                    {
                        GUI.DrawTexture(PubF.ARect(196, 479, Texinfo_credit_light.width, Texinfo_credit_light.height), Texinfo_credit_light, ScaleMode.StretchToFill, true, 0f);
                        // The tag is placed 680 to the right of the scaled button corner.
                        DrawTagMouseOver((int)(Buton_info.xMin + 680), (int)Buton_info.yMin, "Version No.", "版本編號");
                        isPress = true;
                    }

            }
        }
        else if (gStartupScreen == 4)
        {
            // Screen 4 shows a message and has only this button, which returns to the main menu.
            if (isPress == false)
                if (lButtonUp &&
                    PubF.isButtonUp(ButMessageQuit, lPressPos.x, lPressPos.y, "ButMessageQuit", RunV.gTimeElapsed))
                {
                    lPressHold = 1000;
                    gStartupScreen = 1;
                    SoundF.SoundPlay(0, SoundF.AudBETSelect, 1, false); // BET選擇鈕
                    isPress = true;
                }
        }

        // With no button released on or hovered, PopMenuMouseOverInterval is reset to 0.
        if (isPress == false)
            PopMenuMouseOverInterval = 0;
    }
}
