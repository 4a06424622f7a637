/*
 * Draws the game's pop-up message box, its tutorial pages and its loading image with Unity's
 * immediate-mode GUI. It also gives StartupF a class-based speed deduction, a race-card
 * completeness check and a reset that runs on pause or quit. The tutorial path starts in
 * DrawHowToPlay, which picks a page by gHowToPlayStep and then calls getHowToPlayLightShrinkColor
 * to set a pulsing alpha before it draws highlight arrows or DrawSkipLight; the shared GUI.color
 * set by that call has to be put back to white afterwards. RaceInfoReader wraps a data string and
 * a StartupF instance into an enumerable, and each enumeration of it gets a fresh Enumerator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public partial class StartupF : MonoBehaviour
{
    /// <summary>
    /// Returns lRetMaxSpeed minus one class-specific deduction, choosing exactly one of lGroupDeduct..lGriffinDeduct.
    /// Example: class "2" with lRetMaxSpeed 100 and lClass2Deduct 12 returns 88. No clamping is done, so a
    /// deduction larger than the input gives a negative result.
    /// </summary>
    public static int Set_AbilitytoSpeedTopPower(
        string lClass,
        int lRetMaxSpeed,
        int lGroupDeduct,
        int lClass1Deduct,
        int lClass2Deduct,
        int lClass3Deduct,
        int lClass4Deduct,
        int lClass5Deduct,
        int lGriffinDeduct
    )
    {
        // The chain is checked top to bottom and the first match wins. The six group codes share
        // lGroupDeduct. "GRIFFIN" and "GRIFF" match in any letter case, while every other code
        // needs an exact, case-sensitive match. "R" reuses lClass4Deduct, and any code not listed
        // falls back to lClass3Deduct. lClass must not be null: a null fails every == test and
        // then throws on ToUpper. For example, "g1" is not a group code, so it reaches the
        // fallback and loses lClass3Deduct.
        if (lClass == "G1") lRetMaxSpeed -= lGroupDeduct;
        else if (lClass == "G2") lRetMaxSpeed -= lGroupDeduct;
        else if (lClass == "G3") lRetMaxSpeed -= lGroupDeduct;
        else if (lClass == "HKG1") lRetMaxSpeed -= lGroupDeduct;
        else if (lClass == "HKG2") lRetMaxSpeed -= lGroupDeduct;
        else if (lClass == "HKG3") lRetMaxSpeed -= lGroupDeduct;
        else if (lClass == "1") lRetMaxSpeed -= lClass1Deduct;
        else if (lClass == "2") lRetMaxSpeed -= lClass2Deduct;
        else if (lClass == "3") lRetMaxSpeed -= lClass3Deduct;
        else if (lClass == "4") lRetMaxSpeed -= lClass4Deduct;
        else if (lClass == "5") lRetMaxSpeed -= lClass5Deduct;
        else if (lClass.ToUpper() == "GRIFFIN" || lClass.ToUpper() == "GRIFF") lRetMaxSpeed -= lGriffinDeduct;
        else if (lClass == "R") lRetMaxSpeed -= lClass4Deduct;
        else lRetMaxSpeed -= lClass3Deduct;
        return lRetMaxSpeed;
    }
    /// <summary>
    /// Draws a centred message box with one or two lines of yellow text. The E pair of messages is
    /// used when RunV.gLang is 1, and the C pair for any other value. An empty second message
    /// switches to a single wrapped block that fills the whole box; otherwise the two messages go
    /// in the upper and lower halves. GUI.color is saved on entry and put back on exit.
    /// </summary>
    public static void DisplayMsgBox(
        string lEMsg1,
        string lEMsg2,
        string lCMsg1,
        string lCMsg2
    )
    {
        // The caller's colour is kept so it can be restored at the end, and it is also passed to
        // every text call as lCol.
        var lCol = GUI.color;
        // White, so the box texture draws untinted whatever colour the caller had set.
        GUI.color = Color.white;
        // The left edge is half the leftover width. For example, gWidth 1280 and a box 600 wide
        // give (1280 - 600) / 2 = 340 before PubF.ALeft is applied; the top is worked out the same
        // way from gHeight.
        GUI.DrawTexture(
            new Rect(
                PubF.ALeft(
                    (PubF.gWidth - Texmsg_box.width) / 2
                ),
                PubF.ATop(
                    (PubF.gHeight - Texmsg_box.height) / 2
                ),
                PubF.AWidth(
                    Texmsg_box.width
                ),
                PubF.AHeight(
                    Texmsg_box.height
                )
            ),
            Texmsg_box,
            ScaleMode.StretchToFill,
            true,
            0
        );
        // Only the value 1 selects the E messages; 0, 2 or any other value shows the C messages.
        if (RunV.gLang == 1)
        {
            // The test compares with string.Empty, so a null second message does not count as
            // empty and takes the two-line branch.
            if (lEMsg2 == string.Empty)
            {
                // The text area is 30 narrower than the box and centred on it, which leaves 15 on
                // each side. With gWidth 1280 and a box 600 wide, the width is 570 and the left is
                // (1280 - 570) / 2 = 355, which is the box's left of 340 plus 15.
                PubF.DrawTextWrap(
                    lEMsg1,
                    (PubF.gWidth - (Texmsg_box.width - 30)) / 2,
                    (PubF.gHeight - Texmsg_box.height) / 2,
                    Texmsg_box.width - 30,
                    Texmsg_box.height,
                    1.4f,
                    1.5f,
                    Color.yellow,
                    lCol,
                    4
                );
            }
            else
            {
                // The upper line starts 35 below the top of the box and is half the box tall.
                PubF.DrawText(
                    lEMsg1,
                    (PubF.gWidth - (Texmsg_box.width - 30)) / 2,
                    (PubF.gHeight - Texmsg_box.height) / 2 + 35,
                    Texmsg_box.width - 30,
                    Texmsg_box.height / 2,
                    1.4f,
                    1.5f,
                    Color.yellow,
                    lCol,
                    4
                );
                // The lower line starts 35 above the middle of the box, so the two half-height
                // areas overlap by 70 around the centre. With a box 300 tall, the upper area
                // covers 35 to 185 from the box top and the lower covers 115 to 265.
                PubF.DrawText(
                    lEMsg2,
                    (PubF.gWidth - (Texmsg_box.width - 30)) / 2,
                    (PubF.gHeight - Texmsg_box.height) / 2 + Texmsg_box.height / 2 - 35,
                    Texmsg_box.width - 30,
                    Texmsg_box.height / 2,
                    1.4f,
                    1.5f,
                    Color.yellow,
                    lCol,
                    4
                );
            }
        }
        else
        {
            // Same layout as the branch above but with the C messages; only the two float
            // arguments differ (1.5f and 1.6f instead of 1.4f and 1.5f).
            if (lCMsg2 == string.Empty)
            {
                PubF.DrawTextWrap(
                    lCMsg1,
                    (PubF.gWidth - (Texmsg_box.width - 30)) / 2,
                    (PubF.gHeight - Texmsg_box.height) / 2,
                    Texmsg_box.width - 30,
                    Texmsg_box.height,
                    1.5f,
                    1.6f,
                    Color.yellow,
                    lCol,
                    4
                );
            }
            else
            {
                PubF.DrawText(
                    lCMsg1,
                    (PubF.gWidth - (Texmsg_box.width - 30)) / 2,
                    (PubF.gHeight - Texmsg_box.height) / 2 + 35,
                    Texmsg_box.width - 30,
                    Texmsg_box.height / 2,
                    1.5f,
                    1.6f,
                    Color.yellow,
                    lCol,
                    4
                );
                PubF.DrawText(
                    lCMsg2,
                    (PubF.gWidth - (Texmsg_box.width - 30)) / 2,
                    (PubF.gHeight - Texmsg_box.height) / 2 + Texmsg_box.height / 2 - 35,
                    Texmsg_box.width - 30,
                    Texmsg_box.height / 2,
                    1.5f,
                    1.6f,
                    Color.yellow,
                    lCol,
                    4
                );
            }
        }
        // Puts back the colour saved on entry, so the caller's tint is unchanged after the box is
        // drawn.
        GUI.color = lCol;
    }
    /// <summary>
    /// Returns true only when at least one race is marked (gSRacNo[i] &gt; 0) and every marked race
    /// has a non-zero gSRunStrNo[i, 1] and a non-empty gSHorNo[i, 1]. For example, gSRacNo {0, 3,
    /// 0, 5} checks only indices 1 and 3; if gSHorNo[3, 1] is "" the result is false.
    /// </summary>
    public virtual bool CheckRaceCardInfo()
    {
        int i;
        bool lResult;
        int lNum;
        lResult = true;
        lNum = 0;
        // Index 0 is skipped, so the arrays are read as 1-based. An array of length 0 or 1 runs no
        // iterations, lNum stays 0 and the result is false. gSRunStrNo and gSHorNo need at least
        // as many rows as gSRacNo, and a second dimension of at least 2.
        for (i = 1; i <= gSRacNo.Length - 1; i++)
        {
            if (gSRacNo[i] > 0)
            {
                lNum++;
                if (gSRunStrNo[i, 1] == 0)
                {
                    lResult = false;
                    // The first failing race ends the loop, and later races are neither checked
                    // nor counted; this does not change the result, which is already false.
                    break;
                }
                if (gSHorNo[i, 1] == string.Empty)
                {
                    lResult = false;
                    break;
                }
            }
        }
        // Without this check a card with no marked races would pass, because lResult starts as
        // true.
        if (lNum == 0) lResult = false;
        return lResult;
    }
    /// <summary>
    /// Same reset as OnApplicationQuit. The network connection is closed first, the auto-loading,
    /// tips-status and refresh flags are set to fixed values, and Init() is called last so it sees
    /// those flags already set.
    /// </summary>
    public virtual void OnApplicationPause()
    {
        NetF.NetClose();
        gFirstTimeAutoLoading = true;
        gFBGetTipsStatus = 1;
        gPressInfoRefresh = false;
        Init();
    }
    /// <summary>
    /// Runs the same steps in the same order as OnApplicationPause, so keep the two in step if
    /// either one changes.
    /// </summary>
    public virtual void OnApplicationQuit()
    {
        NetF.NetClose();
        gFirstTimeAutoLoading = true;
        gFBGetTipsStatus = 1;
        gPressInfoRefresh = false;
        Init();
    }
    /// <summary>
    /// Draws one tutorial page chosen by gHowToPlayStep (1 to 12); any other value draws nothing.
    /// Most pages are anchored to the bottom-right corner by placing the texture at gWidth - width,
    /// gHeight - height. Step 1 is anchored top-right, and steps 1, 3 and 10 first lay a highlight
    /// background at 0, 0. Each page then sets the pulsing alpha, draws its arrow or next button,
    /// and sets white again.
    /// </summary>
    public static void DrawHowToPlay()
    {
        // Page textures draw at full opacity; only the overlays drawn after
        // getHowToPlayLightShrinkColor fade in and out.
        GUI.color = Color.white;
        switch (gHowToPlayStep)
        {
            case 1:
                // The background is drawn first so the page and the arrow are layered on top of
                // it.
                GUI.DrawTexture(
                    new Rect(
                        PubF.ALeft(0),
                        PubF.ATop(0),
                        PubF.AWidth(
                            Textutorial_part1_light_bg.width
                        ),
                        PubF.ATop(
                            Textutorial_part1_light_bg.height
                        )
                    ),
                    Textutorial_part1_light_bg,
                    ScaleMode.StretchToFill,
                    true,
                    0
                );
                // Placed at gWidth minus its width and top 0, so it hugs the top-right corner
                // instead of the bottom-right corner like the later pages.
                GUI.DrawTexture(
                    new Rect(
                        PubF.ALeft(
                            PubF.gWidth - Textutorial_part1.width
                        ),
                        PubF.ATop(0),
                        PubF.AWidth(
                            Textutorial_part1.width
                        ),
                        PubF.ATop(
                            Textutorial_part1.height
                        )
                    ),
                    Textutorial_part1,
                    ScaleMode.StretchToFill,
                    true,
                    0
                );
                // The checkbox image at 873, 209 is overlaid only when gDefaultHowToPlay is 0; for
                // any other value the page shows without it.
                if (gDefaultHowToPlay == 0)
                {
                    GUI.DrawTexture(
                        PubF.ARect(873, 209, Texdont_show_click.width, Texdont_show_click.height),
                        Texdont_show_click,
                        ScaleMode.StretchToFill,
                        true,
                        0
                    );
                }
                // Must come right before the overlay so the arrow uses the pulsing alpha; the
                // background and page above were already drawn in white.
                getHowToPlayLightShrinkColor();
                GUI.DrawTexture(
                    new Rect(
                        PubF.ALeft(253),
                        PubF.ATop(389),
                        PubF.AWidth(
                            Texarrow_light_part1_5b2.width
                        ),
                        PubF.ATop(
                            Texarrow_light_part1_5b2.height
                        )
                    ),
                    Texarrow_light_part1_5b2,
                    ScaleMode.StretchToFill,
                    true,
                    0
                );
                // Reset so later draws are not faded by the pulse alpha.
                GUI.color = Color.white;
                break;
            // Step 2 is a bottom-right page plus the pulsing next button at 1125, 662, the same
            // spot used by steps 4, 6, 7, 8 and 9.
            case 2:
                GUI.DrawTexture(
                    new Rect(
                        PubF.ALeft(
                            PubF.gWidth - Textutorial_part2a.width
                        ),
                        PubF.ATop(
                            PubF.gHeight - Textutorial_part2a.height
                        ),
                        PubF.AWidth(
                            Textutorial_part2a.width
                        ),
                        PubF.ATop(
                            Textutorial_part2a.height
                        )
                    ),
                    Textutorial_part2a,
                    ScaleMode.StretchToFill,
                    true,
                    0
                );
                getHowToPlayLightShrinkColor();
                DrawSkipLight(1125, 662);
                GUI.color = Color.white;
                break;
            // Step 3 shares its background and its arrow position (1096, -4) with step 10; only
            // the page texture differs.
            case 3:
                GUI.DrawTexture(
                    new Rect(
                        PubF.ALeft(0),
                        PubF.ATop(0),
                        PubF.AWidth(
                            Textutorial_part5b_light_bg.width
                        ),
                        PubF.ATop(
                            Textutorial_part5b_light_bg.height
                        )
                    ),
                    Textutorial_part5b_light_bg,
                    ScaleMode.StretchToFill,
                    true,
                    0
                );
                GUI.DrawTexture(
                    new Rect(
                        PubF.ALeft(
                            PubF.gWidth - Textutorial_part2b.width
                        ),
                        PubF.ATop(
                            PubF.gHeight - Textutorial_part2b.height
                        ),
                        PubF.AWidth(
                            Textutorial_part2b.width
                        ),
                        PubF.ATop(
                            Textutorial_part2b.height
                        )
                    ),
                    Textutorial_part2b,
                    ScaleMode.StretchToFill,
                    true,
                    0
                );
                getHowToPlayLightShrinkColor();
                GUI.DrawTexture(
                    new Rect(
                        PubF.ALeft(1096),
                        PubF.ATop(-4),
                        PubF.AWidth(
                            Texarrow_light_part2b_4c.width
                        ),
                        PubF.ATop(
                            Texarrow_light_part2b_4c.height
                        )
                    ),
                    Texarrow_light_part2b_4c,
                    ScaleMode.StretchToFill,
                    true,
                    0
                );
                GUI.color = Color.white;
                break;
            // Step 4 has the same layout as step 2 with a different page texture.
            case 4:
                GUI.DrawTexture(
                    new Rect(
                        PubF.ALeft(
                            PubF.gWidth - Textutorial_part3a.width
                        ),
                        PubF.ATop(
                            PubF.gHeight - Textutorial_part3a.height
                        ),
                        PubF.AWidth(
                            Textutorial_part3a.width
                        ),
                        PubF.ATop(
                            Textutorial_part3a.height
                        )
                    ),
                    Textutorial_part3a,
                    ScaleMode.StretchToFill,
                    true,
                    0
                );
                getHowToPlayLightShrinkColor();
                DrawSkipLight(1125, 662);
                GUI.color = Color.white;
                break;
            // Step 5 uses the same arrow texture and position (1183, -4) as steps 11 and 12, but
            // has no highlight background.
            case 5:
                GUI.DrawTexture(
                    new Rect(
                        PubF.ALeft(
                            PubF.gWidth - Textutorial_part3b.width
                        ),
                        PubF.ATop(
                            PubF.gHeight - Textutorial_part3b.height
                        ),
                        PubF.AWidth(
                            Textutorial_part3b.width
                        ),
                        PubF.ATop(
                            Textutorial_part3b.height
                        )
                    ),
                    Textutorial_part3b,
                    ScaleMode.StretchToFill,
                    true,
                    0
                );
                getHowToPlayLightShrinkColor();
                GUI.DrawTexture(
                    new Rect(
                        PubF.ALeft(1183),
                        PubF.ATop(-4),
                        PubF.AWidth(
                            Texarrow_light_part5b.width
                        ),
                        PubF.ATop(
                            Texarrow_light_part5b.height
                        )
                    ),
                    Texarrow_light_part5b,
                    ScaleMode.StretchToFill,
                    true,
                    0
                );
                GUI.color = Color.white;
                break;
            // Step 6 has the same layout as steps 2 and 4.
            case 6:
                GUI.DrawTexture(
                    new Rect(
                        PubF.ALeft(
                            PubF.gWidth - Textutorial_part4a.width
                        ),
                        PubF.ATop(
                            PubF.gHeight - Textutorial_part4a.height
                        ),
                        PubF.AWidth(
                            Textutorial_part4a.width
                        ),
                        PubF.ATop(
                            Textutorial_part4a.height
                        )
                    ),
                    Textutorial_part4a,
                    ScaleMode.StretchToFill,
                    true,
                    0
                );
                getHowToPlayLightShrinkColor();
                DrawSkipLight(1125, 662);
                GUI.color = Color.white;
                break;
            // Steps 7, 8 and 9 each draw the next button plus an arrow at top 109. The arrow moves
            // right from step to step: left 735, then 1012, then 1123.
            case 7:
                GUI.DrawTexture(
                    new Rect(
                        PubF.ALeft(
                            PubF.gWidth - Textutorial_part4b1.width
                        ),
                        PubF.ATop(
                            PubF.gHeight - Textutorial_part4b1.height
                        ),
                        PubF.AWidth(
                            Textutorial_part4b1.width
                        ),
                        PubF.ATop(
                            Textutorial_part4b1.height
                        )
                    ),
                    Textutorial_part4b1,
                    ScaleMode.StretchToFill,
                    true,
                    0
                );
                // The pulse alpha set here applies to both the next button and the arrow drawn
                // after it.
                getHowToPlayLightShrinkColor();
                DrawSkipLight(1125, 662);
                GUI.DrawTexture(
                    new Rect(
                        PubF.ALeft(735),
                        PubF.ATop(109),
                        PubF.AWidth(
                            Texarrow_light_part4b1_4b2.width
                        ),
                        PubF.ATop(
                            Texarrow_light_part4b1_4b2.height
                        )
                    ),
                    Texarrow_light_part4b1_4b2,
                    ScaleMode.StretchToFill,
                    true,
                    0
                );
                GUI.color = Color.white;
                break;
            case 8:
                GUI.DrawTexture(
                    new Rect(
                        PubF.ALeft(
                            PubF.gWidth - Textutorial_part4b2.width
                        ),
                        PubF.ATop(
                            PubF.gHeight - Textutorial_part4b2.height
                        ),
                        PubF.AWidth(
                            Textutorial_part4b2.width
                        ),
                        PubF.ATop(
                            Textutorial_part4b2.height
                        )
                    ),
                    Textutorial_part4b2,
                    ScaleMode.StretchToFill,
                    true,
                    0
                );
                getHowToPlayLightShrinkColor();
                DrawSkipLight(1125, 662);
                GUI.DrawTexture(
                    new Rect(
                        PubF.ALeft(1012),
                        PubF.ATop(109),
                        PubF.AWidth(
                            Texarrow_light_part4b2.width
                        ),
                        PubF.ATop(
                            Texarrow_light_part4b2.height
                        )
                    ),
                    Texarrow_light_part4b2,
                    ScaleMode.StretchToFill,
                    true,
                    0
                );
                GUI.color = Color.white;
                break;
            case 9:
                GUI.DrawTexture(
                    new Rect(
                        PubF.ALeft(
                            PubF.gWidth - Textutorial_part4b3.width
                        ),
                        PubF.ATop(
                            PubF.gHeight - Textutorial_part4b3.height
                        ),
                        PubF.AWidth(
                            Textutorial_part4b3.width
                        ),
                        PubF.ATop(
                            Textutorial_part4b3.height
                        )
                    ),
                    Textutorial_part4b3,
                    ScaleMode.StretchToFill,
                    true,
                    0
                );
                getHowToPlayLightShrinkColor();
                DrawSkipLight(1125, 662);
                GUI.DrawTexture(
                    new Rect(
                        PubF.ALeft(1123),
                        PubF.ATop(109),
                        PubF.AWidth(
                            Texarrow_light_part4b3.width
                        ),
                        PubF.ATop(
                            Texarrow_light_part4b3.height
                        )
                    ),
                    Texarrow_light_part4b3,
                    ScaleMode.StretchToFill,
                    true,
                    0
                );
                GUI.color = Color.white;
                break;
            // Step 10 repeats step 3's background and arrow over a different page.
            case 10:
                GUI.DrawTexture(
                    new Rect(
                        PubF.ALeft(0),
                        PubF.ATop(0),
                        PubF.AWidth(
                            Textutorial_part5b_light_bg.width
                        ),
                        PubF.ATop(
                            Textutorial_part5b_light_bg.height
                        )
                    ),
                    Textutorial_part5b_light_bg,
                    ScaleMode.StretchToFill,
                    true,
                    0
                );
                GUI.DrawTexture(
                    new Rect(
                        PubF.ALeft(
                            PubF.gWidth - Textutorial_part4c.width
                        ),
                        PubF.ATop(
                            PubF.gHeight - Textutorial_part4c.height
                        ),
                        PubF.AWidth(
                            Textutorial_part4c.width
                        ),
                        PubF.ATop(
                            Textutorial_part4c.height
                        )
                    ),
                    Textutorial_part4c,
                    ScaleMode.StretchToFill,
                    true,
                    0
                );
                getHowToPlayLightShrinkColor();
                GUI.DrawTexture(
                    new Rect(
                        PubF.ALeft(1096),
                        PubF.ATop(-4),
                        PubF.AWidth(
                            Texarrow_light_part2b_4c.width
                        ),
                        PubF.ATop(
                            Texarrow_light_part2b_4c.height
                        )
                    ),
                    Texarrow_light_part2b_4c,
                    ScaleMode.StretchToFill,
                    true,
                    0
                );
                GUI.color = Color.white;
                break;
            // Steps 11 and 12 differ only in the page texture; both show the arrow and no next
            // button.
            case 11:
                GUI.DrawTexture(
                    new Rect(
                        PubF.ALeft(
                            PubF.gWidth - Textutorial_part5a.width
                        ),
                        PubF.ATop(
                            PubF.gHeight - Textutorial_part5a.height
                        ),
                        PubF.AWidth(
                            Textutorial_part5a.width
                        ),
                        PubF.ATop(
                            Textutorial_part5a.height
                        )
                    ),
                    Textutorial_part5a,
                    ScaleMode.StretchToFill,
                    true,
                    0
                );
                getHowToPlayLightShrinkColor();
                GUI.DrawTexture(
                    new Rect(
                        PubF.ALeft(1183),
                        PubF.ATop(-4),
                        PubF.AWidth(
                            Texarrow_light_part5b.width
                        ),
                        PubF.ATop(
                            Texarrow_light_part5b.height
                        )
                    ),
                    Texarrow_light_part5b,
                    ScaleMode.StretchToFill,
                    true,
                    0
                );
                GUI.color = Color.white;
                break;
            case 12:
                GUI.DrawTexture(
                    new Rect(
                        PubF.ALeft(
                            PubF.gWidth - Textutorial_part5b.width
                        ),
                        PubF.ATop(
                            PubF.gHeight - Textutorial_part5b.height
                        ),
                        PubF.AWidth(
                            Textutorial_part5b.width
                        ),
                        PubF.ATop(
                            Textutorial_part5b.height
                        )
                    ),
                    Textutorial_part5b,
                    ScaleMode.StretchToFill,
                    true,
                    0
                );
                getHowToPlayLightShrinkColor();
                GUI.DrawTexture(
                    new Rect(
                        PubF.ALeft(1183),
                        PubF.ATop(-4),
                        PubF.AWidth(
                            Texarrow_light_part5b.width
                        ),
                        PubF.ATop(
                            Texarrow_light_part5b.height
                        )
                    ),
                    Texarrow_light_part5b,
                    ScaleMode.StretchToFill,
                    true,
                    0
                );
                GUI.color = Color.white;
                break;
        }
        // Replaces the white set above with lDefaultColor, so callers get that colour back rather
        // than the one they had before the call.
        GUI.color = lDefaultColor;
    }
    /// <summary>
    /// Moves gHowToPlayLightShrink back and forth between 0.3 and 1 and sets GUI.color to white
    /// with that alpha, so whatever is drawn next fades in and out. gHowToPlayLightShrinkUD holds
    /// the direction: 0 means rising and any other value means falling. The state is static and
    /// shared by every page, so the pulse carries on across page changes instead of restarting, and
    /// each call advances it again.
    /// </summary>
    public static void getHowToPlayLightShrinkColor()
    {
        if (gHowToPlayLightShrinkUD == 0)
        {
            // Each step is gTimeElapsed / 1500, so one rise from 0.3 to 1 takes elapsed time
            // adding up to 0.7 * 1500 = 1050, and a full rise-and-fall cycle takes 2100.
            gHowToPlayLightShrink += RunV.gTimeElapsed / 1500;
            // Overshoot is clamped. For example, 0.98 plus a step of 0.05 gives 1.03, which is
            // stored as 1, and the direction flips to falling.
            if (gHowToPlayLightShrink >= 1)
            {
                gHowToPlayLightShrink = 1;
                gHowToPlayLightShrinkUD = 1;
            }
        }
        else
        {
            gHowToPlayLightShrink -= RunV.gTimeElapsed / 1500;
            // The floor is 0.3, so overlays never vanish completely. For example, 0.32 minus 0.05
            // is stored as 0.3, and the direction flips back to rising.
            if (gHowToPlayLightShrink <= 0.3f)
            {
                gHowToPlayLightShrink = 0.3f;
                gHowToPlayLightShrinkUD = 0;
            }
        }
        // Leaves GUI.color set to this value; the caller must reset it after its overlay draws.
        GUI.color = new Color(
            1,
            1,
            1,
            gHowToPlayLightShrink
        );
    }
    /// <summary>
    /// Draws the next-button highlight at its native size at the given coordinates, which are
    /// passed through PubF.ARect. It uses whatever GUI.color is current, and the tutorial sets that
    /// to the pulse alpha just before calling.
    /// </summary>
    public static void DrawSkipLight(
        int lLeft,
        int lTop
    )
    {
        GUI.DrawTexture(
            PubF.ARect(lLeft, lTop, Texnext_light.width, Texnext_light.height),
            Texnext_light,
            ScaleMode.StretchToFill,
            true,
            0
        );
    }
    /// <summary>
    /// Draws Texloading at its native size, centred on the gWidth by gHeight area. For example,
    /// gWidth 1280 with an image 200 wide gives a left of (1280 - 200) / 2 = 540. The colour is
    /// forced to white for the draw and set to lDefaultColor afterwards.
    /// </summary>
    public static void DrawLoadingBar()
    {
        GUI.color = Color.white;
        GUI.DrawTexture(
            PubF.ARect((PubF.gWidth - Texloading.width) / 2, (PubF.gHeight - Texloading.height) / 2, Texloading.width, Texloading.height),
            Texloading,
            ScaleMode.StretchToFill,
            true,
            0
        );
        GUI.color = lDefaultColor;
    }
    public virtual void Main()
    {
    }
    [Serializable]
    internal sealed partial class RaceInfoReader : Boo.Lang.GenericGenerator<object>
    {
        /// <summary>
        /// The reader only stores the data string and the StartupF it was built with; the
        /// constructor does nothing else.
        /// </summary>
        internal string lData;
        internal StartupF lStartup;
        public RaceInfoReader(string lData, StartupF lStartup)
        {
            this.lData = lData;
            this.lStartup = lStartup;
        }
        /// <summary>
        /// Each call builds a new Enumerator from the stored values, so enumerating the same reader
        /// twice gives two separate passes, each with its own state.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
            => new RaceInfoReader.Enumerator(this.lData, this.lStartup);
        [Serializable]
        internal sealed partial class Enumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
        {
            /// <summary>
            /// These fields hold the state of one pass. The constructor sets only lData and
            /// lStartup, so every other field starts at its default: 0, 0.0 or null.
            /// </summary>
            internal int lPhotoSize;
            internal int i;
            internal int lWeightRecord;
            internal int lLen;
            internal int lGrp;
            internal int lTmp;
            internal int lRaceNo;
            internal int lCount;
            internal string lLine;
            internal string lDataSplit;
            internal double recordDis;
            internal double LDRecordKgg;
            internal int x;
            internal int lRacNo;
            internal int lUpdateHorse;
            internal int lNoofRecord;
            internal int lRunNo;
            internal int lStrNo;
            internal int lNo;
            internal string lUpdateDateTime;
            internal string lErr;
            internal double lInfoType;
            internal double lCurServer;
            /// <summary>
            /// Copied from the reader when GetEnumerator runs. A string cannot be changed in place,
            /// while lStartup refers to the same StartupF object the reader holds.
            /// </summary>
            internal string lData;
            internal StartupF lStartup;
            public Enumerator(string lData, StartupF lStartup)
            {
                this.lData = lData;
                this.lStartup = lStartup;
            }
        }
    }
}
