public partial class RaceCard : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Draws the race-selection panel: a background box, then one tile per race with a positive
    /// number in StartupF.gSRacNo. Each tile shows the race-number image, a track-surface overlay,
    /// the class text and the distance text. The tiles sit in a two-column grid.
    /// </summary>
    public virtual void DrawSelectRace()
    {
        int i;
        int x;
        // y starts at 0 and is set only for indices 1 to 12. A higher index goes through every
        // branch unchanged, so it reuses the y of the previously drawn tile, or 0 if none was
        // drawn.
        int y = 0;
        UnityEngine.GUI.color = UnityEngine.Color.white;
        //Box
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(PubF.ALeft(620), PubF.AHeight(82), PubF.AWidth(TexSelectRace_box.width), PubF.AHeight(TexSelectRace_box.height)), TexSelectRace_box, UnityEngine.ScaleMode.StretchToFill, true, 0);

        // Index 0 is skipped, so slot i of each StartupF.gSRac array matches race i. All the
        // parallel arrays (gSRacETrack, gSRacEClass, gSRacCClass, gSRacDistance, TexSelectRace_no)
        // must be at least as long as gSRacNo.
        for (i = 1; i < StartupF.gSRacNo.Length; i++)
        {
            // Races whose number is 0 or negative leave their grid cell empty; the remaining tiles
            // do not shift to fill the gap.
            if (StartupF.gSRacNo[i] > 0)
            {
                //x 場次////////////////////////////////////////////////////////////////////
                if (i == 1 || i == 3 || i == 5 || i == 7 || i == 9 || i == 11)
                    x = 640;
                else
                    x = 832;
                //y 場次////////////////////////////////////////////////////////////////////
                if (i == 1 || i == 2)
                    y = 137;
                else if (i == 3 || i == 4)
                    y = 215;
                else if (i == 5 || i == 6)
                    y = 293;
                else if (i == 7 || i == 8)
                    y = 371;
                else if (i == 9 || i == 10)
                    y = 449;
                else if (i == 11 || i == 12)
                    y = 527;
				// Odd indices go in the left column (x 640) and even ones in the right (x 832).
				// Each pair of indices drops a row by 78 units, so race 5 lands at (640, 293) and
				// race 6 at (832, 293). ARect scales these design coordinates to the screen.
				UnityEngine.GUI.DrawTexture(PubF.ARect(x, y, TexSelectRace_no[i].width, TexSelectRace_no[i].height), TexSelectRace_no[i], UnityEngine.ScaleMode.StretchToFill, true, 5);
                //場地顯示////////////////////////////////////////////////////////////////////   
                if (StartupF.gSRacETrack[i] == "AWT")
					UnityEngine.GUI.DrawTexture(PubF.ARect(x, y, TexSelectRace_Dirt.width, TexSelectRace_Dirt.height), TexSelectRace_Dirt, UnityEngine.ScaleMode.StretchToFill, true, 5);
                else
					UnityEngine.GUI.DrawTexture(PubF.ARect(x, y, TexSelectRace_Green.width, TexSelectRace_Green.height), TexSelectRace_Green, UnityEngine.ScaleMode.StretchToFill, true, 0);
                //class
                if (RunV.gLang == 1)
                {
                    // The text is drawn twice, offset by one unit. The white copy drawn first
                    // shows as an outline down and to the right of the red copy drawn over it.
                    PubF.DrawText(StartupF.gSRacEClass[i], x + 13, y + 5, 150, 200, 1.1f, 1.1f, UnityEngine.Color.white, UnityEngine.Color.white, 2);
                    PubF.DrawText(StartupF.gSRacEClass[i], x + 12, y + 4, 150, 200, 1.1f, 1.1f, UnityEngine.Color.red, UnityEngine.Color.white, 2);
                }
                else
                {
                    // When gLang is not 1, the Chinese class text is used. It is drawn slightly
                    // narrower and further right than the English text, but uses the same
                    // white-then-red layering.
                    PubF.DrawText(StartupF.gSRacCClass[i], x + 20, y + 5, 150, 200, 0.95f, 1, UnityEngine.Color.white, UnityEngine.Color.white, 2);
                    PubF.DrawText(StartupF.gSRacCClass[i], x + 19, y + 4, 150, 200, 0.95f, 1, UnityEngine.Color.red, UnityEngine.Color.white, 2);
                }
                //distance
                PubF.DrawText(StartupF.gSRacDistance[i].ToString(), x + 97, y + 36, 200, 200, 1.3f, 1.2f, UnityEngine.Color.black, UnityEngine.Color.white, 0);
                // The black copy at +1,+1 is drawn first, so the white distance figure drawn on
                // top gets a drop shadow.
                PubF.DrawText(StartupF.gSRacDistance[i].ToString(), x + 96, y + 35, 200, 200, 1.3f, 1.2f, UnityEngine.Color.white, UnityEngine.Color.white, 0);
            }

        }
        // GUI.color is global Unity state, so it is restored here. Otherwise later OnGUI drawing
        // would keep the white tint.
        UnityEngine.GUI.color = lDefaultColor;
    }
    /// <summary>
    /// Draws the single help page chosen by lHelpNo. Each page is centred in the design space: for
    /// example, with a gWidth of 1280 and a 800-wide texture, x = (1280 - 800) / 2 = 240.
    /// </summary>
    public virtual void DrawHelp()
    {
        UnityEngine.GUI.color = UnityEngine.Color.white;
        // Values not listed below (5 to 10, and anything above 16 or below 0) draw nothing. Pages
        // 1 to 4 need LoadHelpTexture(1) first, and pages 11 to 16 need another flag value;
        // otherwise the textures may be unset.
        switch (lHelpNo)
        {
            // Page 0 is the opening screen that asks the user to pick a help section.
            case 0:     UnityEngine.GUI.DrawTexture(PubF.ARect((PubF.gWidth - Texhelp_select_button.width) / 2, (PubF.gHeight - Texhelp_select_button.height) / 2, Texhelp_select_button.width, Texhelp_select_button.height), Texhelp_select_button, UnityEngine.ScaleMode.StretchToFill, true, 0); break;
            // how to play
			case 1: UnityEngine.GUI.DrawTexture(PubF.ARect((PubF.gWidth - TexRG_1.width) / 2, (PubF.gHeight - TexRG_1.height) / 2, TexRG_1.width, TexRG_1.height), TexRG_1, UnityEngine.ScaleMode.StretchToFill, true, 0); break;
			case 2: UnityEngine.GUI.DrawTexture(PubF.ARect((PubF.gWidth - TexRG_2.width) / 2, (PubF.gHeight - TexRG_2.height) / 2, TexRG_2.width, TexRG_2.height), TexRG_2, UnityEngine.ScaleMode.StretchToFill, true, 0); break;
			case 3: UnityEngine.GUI.DrawTexture(PubF.ARect((PubF.gWidth - TexRG_3.width) / 2, (PubF.gHeight - TexRG_3.height) / 2, TexRG_3.width, TexRG_3.height), TexRG_3, UnityEngine.ScaleMode.StretchToFill, true, 0); break;
			// TexRG_ENG4 is loaded only for the English language, so page 4 depends on gLang
			// having been 1 when the textures were loaded.
			case 4: UnityEngine.GUI.DrawTexture(PubF.ARect((PubF.gWidth - TexRG_ENG4.width) / 2, (PubF.gHeight - TexRG_ENG4.height) / 2, TexRG_ENG4.width, TexRG_ENG4.height), TexRG_ENG4, UnityEngine.ScaleMode.StretchToFill, true, 0); break;
            //how to using
			case 11: UnityEngine.GUI.DrawTexture(PubF.ARect((PubF.gWidth - TexUSING_1.width) / 2, (PubF.gHeight - TexUSING_1.height) / 2, TexUSING_1.width, TexUSING_1.height), TexUSING_1, UnityEngine.ScaleMode.StretchToFill, true, 0); break;
			case 12: UnityEngine.GUI.DrawTexture(PubF.ARect((PubF.gWidth - TexUSING_2.width) / 2, (PubF.gHeight - TexUSING_2.height) / 2, TexUSING_2.width, TexUSING_2.height), TexUSING_2, UnityEngine.ScaleMode.StretchToFill, true, 0); break;
			case 13: UnityEngine.GUI.DrawTexture(PubF.ARect((PubF.gWidth - TexUSING_3.width) / 2, (PubF.gHeight - TexUSING_3.height) / 2, TexUSING_3.width, TexUSING_3.height), TexUSING_3, UnityEngine.ScaleMode.StretchToFill, true, 0); break;
			case 14: UnityEngine.GUI.DrawTexture(PubF.ARect((PubF.gWidth - TexUSING_4.width) / 2, (PubF.gHeight - TexUSING_4.height) / 2, TexUSING_4.width, TexUSING_4.height), TexUSING_4, UnityEngine.ScaleMode.StretchToFill, true, 0); break;
			case 15: UnityEngine.GUI.DrawTexture(PubF.ARect((PubF.gWidth - TexUSING_5.width) / 2, (PubF.gHeight - TexUSING_5.height) / 2, TexUSING_5.width, TexUSING_5.height), TexUSING_5, UnityEngine.ScaleMode.StretchToFill, true, 0); break;
			case 16: UnityEngine.GUI.DrawTexture(PubF.ARect((PubF.gWidth - TexUSING_6.width) / 2, (PubF.gHeight - TexUSING_6.height) / 2, TexUSING_6.width, TexUSING_6.height), TexUSING_6, UnityEngine.ScaleMode.StretchToFill, true, 0); break;            
        }
        UnityEngine.GUI.color = lDefaultColor;
    }

    /// <summary>
    /// Draws the bar of case buttons along the lower part of the screen. One highlighted case image
    /// is laid over the bar unless the how-to-play overlay is shown.
    /// </summary>
    public virtual void DrawCase()
    {
		UnityEngine.GUI.DrawTexture(PubF.ARect(0, 480, Texcase.width, Texcase.height), Texcase, UnityEngine.ScaleMode.StretchToFill, true, 0);

        // The highlight is hidden whenever gShowHowToPlay is non-zero.
        if (StartupF.gShowHowToPlay == 0)
        {
            // gSelectCase 2 highlights the middle slot (x 427) and 3 the right slot (x 852). Every
            // other value, including 1, 0 or out-of-range numbers, falls to the left slot at x 6.
            if (StartupF.gSelectCase == 2)
				UnityEngine.GUI.DrawTexture(PubF.ARect(427, 479, Texcase2_light2.width, Texcase2_light2.height), Texcase2_light2, UnityEngine.ScaleMode.StretchToFill, true, 0);
            else if (StartupF.gSelectCase == 3)
				UnityEngine.GUI.DrawTexture(PubF.ARect(852, 479, Texcase3_light2.width, Texcase3_light2.height), Texcase3_light2, UnityEngine.ScaleMode.StretchToFill, true, 0);
            else
				UnityEngine.GUI.DrawTexture(PubF.ARect(6, 479, Texcase1_light2.width, Texcase1_light2.height), Texcase1_light2, UnityEngine.ScaleMode.StretchToFill, true, 0);
        }
        
    }
    /// <summary>
    /// Fills the help texture fields from Resources according to the current language. lFlag 1
    /// loads the how-to-play pages, and any other value loads the six usage pages.
    /// </summary>
    public virtual void LoadHelpTexture(int lFlag)
    {
        //--- 中文版
        if (RunV.gLang == 0)
        {
            // Only the pages for the requested section are loaded, so the other section's fields
            // keep whatever they held before.
            if (lFlag == 1)//how to play help
            {
                // Resources.Load returns null when no asset has the given name, and the cast then
                // leaves the field null.
                TexRG_1 = (UnityEngine.Texture)UnityEngine.Resources.Load(("RG_CHI1"));
                TexRG_2 = (UnityEngine.Texture)UnityEngine.Resources.Load(("RG_CHI2"));
                TexRG_3 = (UnityEngine.Texture)UnityEngine.Resources.Load(("RG_CHI3"));
            }
            else//how to using help
            {
                TexUSING_1 = (UnityEngine.Texture)UnityEngine.Resources.Load(("USING_CHI1"));
                TexUSING_2 = (UnityEngine.Texture)UnityEngine.Resources.Load(("USING_CHI2"));
                TexUSING_3 = (UnityEngine.Texture)UnityEngine.Resources.Load(("USING_CHI3"));
                TexUSING_4 = (UnityEngine.Texture)UnityEngine.Resources.Load(("USING_CHI4"));
                TexUSING_5 = (UnityEngine.Texture)UnityEngine.Resources.Load(("USING_CHI5"));
                TexUSING_6 = (UnityEngine.Texture)UnityEngine.Resources.Load(("USING_CHI6"));
            }
        }
        else if (RunV.gLang == 1) //--- 英文版
        {
            if (lFlag == 1)//how to play help
            {
                // English adds a fourth how-to-play page (TexRG_ENG4), which the Chinese branches
                // never set.
                TexRG_1 = (UnityEngine.Texture)UnityEngine.Resources.Load(("RG_ENG1"));
                TexRG_2 = (UnityEngine.Texture)UnityEngine.Resources.Load(("RG_ENG2"));
                TexRG_3 = (UnityEngine.Texture)UnityEngine.Resources.Load(("RG_ENG3"));
                TexRG_ENG4 = (UnityEngine.Texture)UnityEngine.Resources.Load(("RG_ENG4"));
            }
            else//how to using help
            {
                TexUSING_1 = (UnityEngine.Texture)UnityEngine.Resources.Load(("USING_ENG1"));
                TexUSING_2 = (UnityEngine.Texture)UnityEngine.Resources.Load(("USING_ENG2"));
                TexUSING_3 = (UnityEngine.Texture)UnityEngine.Resources.Load(("USING_ENG3"));
                TexUSING_4 = (UnityEngine.Texture)UnityEngine.Resources.Load(("USING_ENG4"));
                TexUSING_5 = (UnityEngine.Texture)UnityEngine.Resources.Load(("USING_ENG5"));
                TexUSING_6 = (UnityEngine.Texture)UnityEngine.Resources.Load(("USING_ENG6"));
            }
        }
        else //--- 中文版
        {
            // Any gLang other than 0 or 1 falls back to the same Chinese assets as gLang 0.
            if (lFlag == 1)//how to play help
            {
                TexRG_1 = (UnityEngine.Texture)UnityEngine.Resources.Load(("RG_CHI1"));
                TexRG_2 = (UnityEngine.Texture)UnityEngine.Resources.Load(("RG_CHI2"));
                TexRG_3 = (UnityEngine.Texture)UnityEngine.Resources.Load(("RG_CHI3"));
            }
            else//how to using help
            {
                TexUSING_1 = (UnityEngine.Texture)UnityEngine.Resources.Load(("USING_CHI1"));
                TexUSING_2 = (UnityEngine.Texture)UnityEngine.Resources.Load(("USING_CHI2"));
                TexUSING_3 = (UnityEngine.Texture)UnityEngine.Resources.Load(("USING_CHI3"));
                TexUSING_4 = (UnityEngine.Texture)UnityEngine.Resources.Load(("USING_CHI4"));
                TexUSING_5 = (UnityEngine.Texture)UnityEngine.Resources.Load(("USING_CHI5"));
                TexUSING_6 = (UnityEngine.Texture)UnityEngine.Resources.Load(("USING_CHI6"));
            }
        }
        // Set after either section loads, so the flag does not say which section or language is
        // currently loaded.
        lLoadHelpTexture = true;
    }
    /// <summary>
    /// Drops the help texture references set by LoadHelpTexture. lLoadHelpTexture is not reset
    /// here.
    /// </summary>
    public virtual void ClearHelpTexture()
    {
        TexRG_1 = null;
        TexRG_2 = null;
        TexRG_3 = null;
        TexUSING_1 = null;
        TexUSING_2 = null;
        TexUSING_3 = null;
        TexUSING_4 = null;
        TexUSING_5 = null;
        TexUSING_6 = null;
        // TexRG_ENG4 is cleared only if the language is English at clear time. If the language
        // changed after loading, the reference stays set.
        if (RunV.gLang == 1) TexRG_ENG4 = null;
    }

}
