/*
 * Draws textures and text through Unity's immediate-mode GUI, keeping all timing and layout state
 * in static fields shared by every caller. DrawSimpleTexture is the common texture path: given a
 * shrink speed it goes through DrawTextureShrink, which sets a pulsing alpha and calls back into
 * the plain overload. DrawText lays a string out into rows, then draws letters from per-character
 * textures and other characters as skin labels, switching colour at inline marker codes. Both
 * paths read gScrollStart to pick raw coordinates or PubF-adjusted ones, and both leave GUI.color
 * changed for later callers.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class DrawF : MonoBehaviour {
	// scroll
	[System.NonSerialized]
	public static Rect gScrollDispArea = new Rect(0, 0, 0, 0);
	/// <summary>
	/// Pulse state for DrawTextureShrink: gDTSInterval is the alpha times 1000, bouncing between
	/// 200 and 1000 after its first rise from 0, and gOldTimeElapsed is the last elapsed value
	/// seen.
	/// </summary>
	[System.NonSerialized]
	public static float gDTSInterval, gOldTimeElapsed;
	/// <summary>
	/// 0 while the pulse rises, 1 while it falls; shared by every texture drawn with a shrink
	/// speed, so they all pulse together.
	/// </summary>
	[System.NonSerialized]
	public static int gDTSUpDown;
	/// <summary>
	/// When set, drawing uses the given coordinates as they are instead of PubF.ARect or the scaled
	/// GUI.matrix, and the wide-character font size scales with lFont.y.
	/// </summary>
	[System.NonSerialized]
	public static bool gScrollStart;
	[System.NonSerialized]
	public static Vector2 gScrollPos;
	// textshrink
	[System.NonSerialized]
	public static float [] gTextShrinkInterval = new float [31];
	[System.NonSerialized]
	public static Vector4 [] gTextShrinkRect = new Vector4 [31];
	[System.NonSerialized]
	public static int gTextShrinkCurNo = 0;
	
	public static void DrawSimpleTexture(Texture lTexture, int lLeft, int lTop) {
		DrawSimpleTexture(lTexture, lLeft, lTop, lTexture.width, lTexture.height);
	} 
	   
	public static void DrawSimpleTexture(Texture lTexture, int lLeft, int lTop, int lWidth, int lHeight) {
		DrawSimpleTexture(lTexture, lLeft, lTop, lWidth, lHeight, 0, 0);
	}
	
	/// <summary>
	/// With lShrinkSpeed 0 the texture is drawn at once and lTimeElapsed is ignored; any other
	/// value goes to DrawTextureShrink, which returns here with speed 0, so there is no deeper
	/// recursion.
	/// </summary>
	public static void DrawSimpleTexture(Texture lTexture, int lLeft, int lTop, int lWidth, int lHeight, float lTimeElapsed, int lShrinkSpeed) {

		if (lTexture != null) {
			if (lShrinkSpeed == 0)
			{
				// The raw rect is used while gScrollStart is set and PubF.ARect adjusts the rect
				// otherwise.
				if (gScrollStart) {
					GUI.DrawTexture(new Rect(lLeft, lTop, lWidth, lHeight), lTexture);
				} else {
					GUI.DrawTexture(PubF.ARect(lLeft, lTop, lWidth, lHeight), lTexture);
				}
			}
			else
				DrawTextureShrink (lTexture, lLeft, lTop, lWidth, lHeight, lShrinkSpeed, lTimeElapsed);
		}
	}	
	
	//#################################################################
	// 文字 RGB 縮放 換行 對齊
	// 對齊: 0=左上,1=中上,2=右上,3=左中,4=中中,5=右中,6=左下,7=中下,8=右下

	public static int DrawText(string lText, int lLeft, int lTop, int lWidth, int lHeight, Vector3 lFont, Color lColor, Color lDefaultColor, int lAlignment) {
		return DrawText(lText, lLeft, lTop, lWidth, lHeight, lFont, lColor, lDefaultColor, lAlignment, false, 0);
	}
	
	public static int DrawText(string lText, int lLeft, int lTop, int lWidth, int lHeight, Vector3 lFont, Color lColor, Color lDefaultColor, int lAlignment, bool lWrap) {
		return DrawText(lText, lLeft, lTop, lWidth, lHeight, lFont, lColor, lDefaultColor, lAlignment, lWrap, 0);
	}

	public static int DrawText(string lText, int lLeft, int lTop, int lWidth, int lHeight, Vector3 lFont, Color lColor, Color lDefaultColor, int lAlignment, int lShrinkSpeed) {
		return DrawText(lText, lLeft, lTop, lWidth, lHeight, lFont, lColor, lDefaultColor, lAlignment, false, lShrinkSpeed);
	}

	/// <summary>
	/// Returns the height the text occupies. Example with lFont (2.5, 2.5): both scales are 1, so a
	/// wide character is 60 plus 8 spacing, a space 20, rows 64 high with 20 between, and three
	/// wrapped rows give 64*3 + 2*20 = 232.
	/// </summary>
	public static int DrawText(string lText, int lLeft, int lTop, int lWidth, int lHeight, Vector3 lFont, Color lColor, Color lDefaultColor, int lAlignment, bool lWrap, int lShrinkSpeed) {
        int lFontHeight;                // 字實際高度
        int lFontWidthCHT;              // 中文 字寬
		int i;
		int lFontWidth;
        int lFontWidthSpace;            // 空白 字寬
        int lFontSpace;                 // 字間距
        int lEndRowY1, lEndRowYInterval;// 最後一列字 y 間 背景 y
        int lTextArea;                  // 文字區高度
        string lTextEach;
        Array lRowText, lXEnd, lY1, lY2, lRowWidth;
        int lRows, lRowEachCount, lTextShrinkNo;
        bool lCHT;
	    int lCharCode;
	    float lScaleX, lScaleY;
	    
	    lFontWidth = 0;
	    lCHT = false;
	    lScaleX = lFont.x / 2.5f;
	    lScaleY = lFont.y / 2.5f;
	    
        // 每 row 參數記錄
        lRowText = new Array(); lRowText.push("");    // Row 文字
        // Entries at one index across these five arrays describe one row; every row break pushes
        // onto all five so indices stay aligned.
        lXEnd = new Array(); lXEnd.push(0);
        lY1 = new Array(); lY1.push(0);                 // 文字區 y
        lY2 = new Array(); lY2.push(0);                 // 背景區 y
        lRowWidth = new Array(); lRowWidth.push(0);     // Row 文字寬度

		lFontHeight  = (int)(64 * lScaleY);
	    
        lFontWidthCHT  = (int)(60 * lScaleX);
        lFontWidthSpace  = (int)(20 * lScaleX);    // 空白
        lFontSpace   = (int)(8  * lScaleX);    // 字距
        lEndRowY1    = lFontHeight + 20;       // 文字區
        lEndRowYInterval = (int)(20 * lScaleY); // row y 間 背景 y

        // Each distinct rect gets a slot whose timer accumulates RunV.gTimeElapsed; alpha is 0.2
        // for the first 1000 of each 2000, then lColor.a, and the timer resets. Any positive speed
        // behaves the same.
        if(lShrinkSpeed > 0) {
	        float lShrinkRatio;
	        lShrinkRatio = 0;
	        lTextShrinkNo = 0;
	        
			for(i = 1; i < gTextShrinkInterval.Length; i++) {
				if(gTextShrinkRect[i].x == lLeft 
					&& gTextShrinkRect[i].y == lTop 
					&& gTextShrinkRect[i].z == lWidth 
					&& gTextShrinkRect[i].w == lHeight) {
					lTextShrinkNo = i;
					Debug.Log("lArrNo=" + lTextShrinkNo);
					break;
				}
			}
			if (lTextShrinkNo == 0) {
				gTextShrinkCurNo++;
				if (gTextShrinkCurNo > gTextShrinkInterval.Length - 1)
					gTextShrinkCurNo = 1;
				lTextShrinkNo = gTextShrinkCurNo;
				
				gTextShrinkRect[lTextShrinkNo].x = lLeft;
				gTextShrinkRect[lTextShrinkNo].y = lTop;
				gTextShrinkRect[lTextShrinkNo].z = lWidth;
				gTextShrinkRect[lTextShrinkNo].w = lHeight;
			}
		
			gTextShrinkInterval[lTextShrinkNo] += RunV.gTimeElapsed;
			if (gTextShrinkInterval[lTextShrinkNo] <=1000) 
			{
				lShrinkRatio = 0.2f;
			}
			else
			{
				lShrinkRatio = lColor.a;
            }
        	GUI.color =  new Color(lColor.r, lColor.g, lColor.b, lShrinkRatio);

            if (gTextShrinkInterval[lTextShrinkNo] >= 2000) gTextShrinkInterval[lTextShrinkNo] = 0;
        }else
        	GUI.color = lColor;
	
    	// 先看是否有 Chr(13)，有分成 row ， row 也算一個物件
    	// 讀進每個字元，是否為字母數字
    	i=1;
        lRows = 0;
    	while(i <= lText.Length) {     // 字元個數
            // A carriage return starts a new row only when wrapping; otherwise it is dropped,
            // neither stored nor measured.
            if(PubF.Mid(lText,i,1) == PubF.Chr(13)) {
                if(lWrap == true) {         // 有換行
                    lRowText.push("");     // 第 x 列開始時先清掉
                    lXEnd.push(0);
                    lY1.push(0);
                    lY2.push(0);            // 區別 文字 和 背景
                    lRowWidth.push(0);
                    lRows += 1;
                    
                }
            } else {
				lCharCode = PubF.Asc(PubF.Mid(lText,i,1));
                // The marker and the character after it are copied into the row without width, so
                // the drawing pass can read them.
                if(PubF.Mid(lText,i,1) == PubF.gRGB) {               // RGB code， 不會顯示
                    lRowText[lRows] = lRowText[lRows] + PubF.Mid(lText,i,1);
                    i++;                                // 再加序號，讀下一字
                    if(i <= lText.Length) 
                        lRowText[lRows] = lRowText[lRows] + PubF.Mid(lText,i,1);
                } else if( lCharCode == 32) {      // Chr(32)空白
                    // A row breaks before a character that would push it past lWidth; a character
                    // wider than lWidth on an empty row still breaks, leaving an empty row.
                    if(lWrap == true && PubF.ObjVal(lRowWidth[lRows]) + lFontWidthSpace > lWidth) { // 超過 lWidth 換行
                        lRowText.push("");     // 第 1 列開始時先清掉 Row text
                        lXEnd.push(0);
                        lY1.push(0);
                        lY2.push(0);            // 區別 文字 和 背景
                        lRowWidth.push(0);
                        lRows += 1;
                    }
                    lRowWidth[lRows]  = PubF.ObjVal(lRowWidth[lRows]) + lFontWidthSpace;
                    lRowText[lRows] = lRowText[lRows] + PubF.Mid(lText,i,1);
                } else if(lCharCode >= 1 && lCharCode <= 126 && PubF.TexENGWidth[lCharCode] > 0) {     // 合法代碼,而且 ENG 字型有此字
                    lFontWidth = (int)(PubF.TexENGWidth[lCharCode] * lScaleX);
					if (lFontWidth < 1) lFontWidth = 1;
                    if(lWrap == true && PubF.ObjVal(lRowWidth[lRows]) + lFontWidth + lFontSpace > lWidth) { // 超過 lWidth 換行
                        lRowText.push("");     // 第 x 列開始時先清掉 Row text
                        lXEnd.push(0);
                        lY1.push(0);
                        lY2.push(0);            // 區別 文字 和 背景
                        lRowWidth.push(0);
                        lRows += 1;
                    }
                    lRowWidth[lRows]  = PubF.ObjVal(lRowWidth[lRows]) + lFontWidth + lFontSpace;
                    lRowText[lRows] = lRowText[lRows] + PubF.Mid(lText,i,1);   // Row characters
 	            } else { 
                    lCHT = true;
                    if(lWrap == true && PubF.ObjVal(lRowWidth[lRows]) + lFontWidthCHT + lFontSpace > lWidth) { // 超過 lWidth 換行
                        lRowText.push("");     // 第 x 列開始時先清掉 Row text
                        lXEnd.push(0);
                        lY1.push(0);
                        lY2.push(0);            // 區別 文字 和 背景
                        lRowWidth.push(0);
                        lRows += 1;
                    }
                    lRowWidth[lRows]  = PubF.ObjVal(lRowWidth[lRows]) + lFontWidthCHT + lFontSpace;
                    lRowText[lRows] = lRowText[lRows] + PubF.Mid(lText,i,1);
                }
            }            
            i++;
        }
        
        if(lRows > 0 && lWrap == true)
            lTextArea = lFontHeight*(lRows+1) + lRows*lEndRowYInterval;     //  text area
        else
            lTextArea = lFontHeight;                                          //  text area
        
        // 字型大小
        GUI.skin = PubF.MainSkin[2];
        // These settings write into the shared skin PubF.MainSkin[2], so they persist for later
        // labels drawn with it.
        if(lCHT) {      // 有中文就放大
	        // The font size scales with lFont.y only while gScrollStart is set.
	        if(gScrollStart)
	        	GUI.skin.label.fontSize = (int)(26 * lFont.y);   // 挑對的 font set
	        else        	
	        	GUI.skin.label.fontSize = 26;   // 挑對的 font set
            GUI.skin.label.alignment = TextAnchor.MiddleCenter;
        } else {        // ENG
        	GUI.skin.label.fontSize = 26;   // 挑對的 font set
            GUI.skin.label.alignment = TextAnchor.MiddleCenter;
        }
        
        // 設置顯示位置 : lRows 側錄文字共幾列
        for(lRowEachCount=0; lRowEachCount < lRowText.length; lRowEachCount++) {
            // 第 x 個字位置
            switch(lAlignment) {
                // Example: lLeft 100, lWidth 300, row width 136 give centre x 100 + 164/2 = 182
                // and right x 264.
                case 0: case 3: case 6:
                    lXEnd[lRowEachCount] = lLeft;           // left col x
                    break;
                case 1: case 4: case 7:
                    lXEnd[lRowEachCount] = lLeft + (lWidth - PubF.ObjVal(lRowWidth[lRowEachCount]))/2;       // center x = left x + lWidth/2;
                    break;
                case 2: case 5: case 8:
                    lXEnd[lRowEachCount] = lLeft + lWidth - PubF.ObjVal(lRowWidth[lRowEachCount]);
                    break;
            }

            // 第 x row 的 y 位置     
            switch(lAlignment) {
                // lY1 tops the letter textures and lY2 tops the wide-character labels. Middle and
                // bottom shift both by half or all of lHeight minus lTextArea, which goes negative
                // when the text is taller than lHeight.
                case 0: case 1: case 2:                     // 0=左上,1=中上,2=右上
                    lY1[lRowEachCount] = lTop + 7 * lScaleY;        // 微調字置
                    lY2[lRowEachCount] = lTop - 10;
                    break;
                case 3: case 4: case 5:                     // 3=左中,4=中中,5=右中
                    lY1[lRowEachCount] = lTop + 7 * lScaleY + (lHeight-lTextArea)/2;            // 微調字置
                    lY2[lRowEachCount] = lTop - 10 + (lHeight-lTextArea)/2;
                    break;
                case 6: case 7: case 8:                     // 6=左下,7=中下，8=右下
                    lY1[lRowEachCount] = lTop + 7 * lScaleY + (lHeight-lTextArea);               // 微調字置
                    lY2[lRowEachCount] = lTop - 10 + (lHeight-lTextArea);
                    break;
            }
            
            // 每個 row y 間距
            if(lRowEachCount > 0 && lWrap == true) {
                lY1[lRowEachCount] = PubF.ObjVal(lY1[lRowEachCount]) + lRowEachCount*lFontHeight;
                lY2[lRowEachCount] = PubF.ObjVal(lY2[lRowEachCount]) + lRowEachCount*lFontHeight;
                lY1[lRowEachCount] = PubF.ObjVal(lY1[lRowEachCount]) + lRowEachCount*lEndRowYInterval;
                lY2[lRowEachCount] = PubF.ObjVal(lY2[lRowEachCount]) + lRowEachCount*lEndRowYInterval;
            }
        }   
        
        // 讀出 Buffer 值
        for (lRowEachCount=0; lRowEachCount < lRowText.length; lRowEachCount++) {
            lTextEach = (string)lRowText[lRowEachCount];        
            for (i=1; i<=lTextEach.Length; i++) {
                lCharCode = PubF.Asc(PubF.Mid(lTextEach,i,1));
                // A digit 1 to 8 after the marker picks a fixed colour, anything else restores
                // lColor; the colour carries over to later characters and rows, and the digit
                // itself is skipped.
                if(PubF.Mid(lTextEach,i,1) == PubF.gRGB) {           // RGB code， 不會顯示
                	if (i < lText.Length)
                	{
						if(PubF.Mid(lTextEach, i+1, 1) == "1")
                            GUI.color = new Color(0,0,0);	// black
                        else if (PubF.Mid(lTextEach, i+1, 1) == "2")
                            GUI.color = new Color(0,0,1);   // blue
                        else if (PubF.Mid(lTextEach, i+1, 1) == "3")
                            GUI.color = new Color(0f,1f,1f); // cyan
                        else if (PubF.Mid(lTextEach, i+1, 1) == "4")
                            GUI.color = new Color(0.5f,0.5f,0.5f); // gray
                        else if (PubF.Mid(lTextEach, i+1, 1) == "5")
                            GUI.color = new Color(0,1,0);	// green
                        else if (PubF.Mid(lTextEach, i+1, 1) == "6")
                            GUI.color = new Color(1,0,0);   // red
                        else if (PubF.Mid(lTextEach, i+1, 1) == "7")
                            GUI.color = new Color(1,1,1);   // white
                        else if (PubF.Mid(lTextEach, i+1, 1) == "8")
                            GUI.color = new Color(1,1,0);   // yellow
                        else 
                        	GUI.color = lColor;
                        // 讀進 RGB 後就跳過 i = i+1
                        i=i+1;
                    }
                } else if( lCharCode == 32) {      // Chr(32)空白
                    // Spaces only move x and are never checked against the right edge.
                    lXEnd[lRowEachCount]  = PubF.ObjVal(lXEnd[lRowEachCount]) + lFontWidthSpace;	            // 文字左始位置+空白寬
                } else if(lCharCode >= 1 && lCharCode <= 126 && PubF.TexENGWidth[lCharCode] > 0) {     // 合法代碼,而且 ENG 字型有此字
                    lFontWidth = (int)(PubF.TexENGWidth[lCharCode] * lScaleX);
					if (lFontWidth < 1) lFontWidth = 1;
                    // Crossing lLeft + lWidth stops this row and skips its remaining characters,
                    // which is how unwrapped text gets cut off.
                    if(PubF.ObjVal(lXEnd[lRowEachCount]) + lFontWidth > lLeft + lWidth) break;           // 超過 lWidth 停止
					DrawSimpleTexture(PubF.TexENG[lCharCode], System.Convert.ToInt32(lXEnd[lRowEachCount]), System.Convert.ToInt32(lY1[lRowEachCount]), lFontWidth, lFontHeight);
                    lXEnd[lRowEachCount]  = PubF.ObjVal(lXEnd[lRowEachCount]) + (lFontWidth + lFontSpace);	// 文字左始位置+自身寬
                } else {
                    if(PubF.ObjVal(lXEnd[lRowEachCount]) + lFontWidthCHT > lLeft + lWidth) break;           // 超過 lWidth 停止
	                
	                if(gScrollStart)
                    	GUI.Label(new Rect(System.Convert.ToSingle(lXEnd[lRowEachCount]), (float)PubF.ObjVal(lY2[lRowEachCount]), lFontWidthCHT, lEndRowY1), PubF.Mid(lTextEach,i,1));
                    else {
                    	// The rect is divided by lFont to offset the scaling matrix and shifted by
                    	// PubF.AWidth_Rev of the screen x; the matrix is reset to identity right
                    	// after so later GUI calls are unscaled.
                    	GUI.matrix = Matrix4x4.Scale(new Vector3(PubF.AWidth(lFont.x), PubF.AHeight(lFont.y), 1));
						GUI.Label(new Rect((float)(PubF.ObjVal(lXEnd[lRowEachCount])/lFont.x+PubF.AWidth_Rev(PubF.gScreenRect.x/lFont.x)), 
							(float)(PubF.ObjVal(lY2[lRowEachCount])/lFont.y), 
							lFontWidthCHT/lFont.x, lEndRowY1/lFont.y), PubF.Mid(lTextEach,i,1));
                       	GUI.matrix = Matrix4x4.Scale(new Vector3(1,1,1));	// default 
                    }

                    lXEnd[lRowEachCount]  = PubF.ObjVal(lXEnd[lRowEachCount]) + (lFontWidthCHT + lFontSpace);	// 文字左始位置+自身寬
                }
			}
        }

        // Restores the caller's default, undoing both pulse alpha and marker colours.
        GUI.color = lDefaultColor;
        return lTextArea;
    }
	
	//#####################################################
	// 功能: 圖檔缩小再放大
	// 參數: 
	// 		lLeft 	- 圖繪製的 X 位置
	//		lTop 	- 圖繪製的 Y 位置
	//		lSpeed	- 控制閃爍速度
	
	public static void DrawTextureShrink(Texture lTexture, int lLeft, int lTop, int lSpeed, float lTimeElapsed) {
		DrawTextureShrink(lTexture, lLeft, lTop, lTexture.width, lTexture.height, lSpeed, lTimeElapsed);
	}
	
	/// <summary>
	/// Alpha pulses on the shared gDTSInterval; lSpeed multiplies elapsed time by 1, 2, 3.5, 5,
	/// 6.5, or 8 for values above 4 or below 0. Example: speed 2, elapsed 20 step 70, so rising
	/// from 200 to 1000 takes about 12 calls.
	/// </summary>
	public static void DrawTextureShrink(Texture lTexture, int lLeft, int lTop, int lWidth, int lHeight, int lSpeed, float lTimeElapsed) {
		
		// 每 FrameX 秒更新速度
		if (lTimeElapsed != gOldTimeElapsed) {
			gOldTimeElapsed = lTimeElapsed;
			switch(lSpeed) {
				case 0:
					break;
				case 1:
					lTimeElapsed *= 2f;
					break;
				case 2:
					lTimeElapsed *= 3.5f;
					break;
				case 3:
					lTimeElapsed *= 5f;
					break;
				case 4:
					lTimeElapsed *= 6.5f;
					break;
				default:
					lTimeElapsed *= 8f;
					break;
			}
			
		    // Passing 1000 clamps and turns the pulse down; dropping below 200 clamps and turns it
		    // up.
		    if(gDTSUpDown==0) {
		        gDTSInterval += lTimeElapsed;
		        if(gDTSInterval > 1000) {
		            gDTSInterval = 1000;
		            gDTSUpDown = 1;
				}
		    } else {
		        gDTSInterval -= lTimeElapsed;
		        if(gDTSInterval < 200) {
		            gDTSInterval = 200;
		            gDTSUpDown = 0;
				}
			}
		}
		// Keeps the current RGB, drawing with the pulse alpha, then sets alpha back to 1.
		GUI.color =  new Color (GUI.color.r, GUI.color.g, GUI.color.b, gDTSInterval/1000);
		
		DrawSimpleTexture(lTexture, lLeft, lTop, lWidth, lHeight);
	    
		GUI.color =  new Color (GUI.color.r, GUI.color.g, GUI.color.b, 1);
        return;
	}

	public void Main () {}
}
