/*
 * Static helpers shared across a Unity game, with no instance state in use. They map a 1280x720
 * reference layout to the real screen, draw IMGUI textures and labels, and hit-test touch
 * rectangles with press-and-hold auto-repeat. They also provide 1-based string helpers and a
 * reversible number scrambling keyed to the device identifier, along with pixel-level texture
 * edits and fixed-format date strings. The button-tracking statics carry state between isButton
 * and isButtonUp calls across frames, so MainSkin must be filled before the text helpers run, and
 * LoadPublicTexture fills the texture arrays.
 */
using System;
using System.IO;
using UnityEngine;
using UnityScript.Lang;
using Object = UnityEngine.Object;

[Serializable]
public class PubF : MonoBehaviour
{
    /// <summary>
    /// Reference layout size; every A* scaling helper converts against these two values, so
    /// changing them moves every scaled element.
    /// </summary>
    public static int gWidth = 1280;
    public static int gHeight = 720;
    /// <summary>
    /// One-character string built from character code 30.
    /// </summary>
    public static string gRGB = Chr(30);
    public static Rect gScreenRect = new Rect(0, 0, 0, 0);
    [NonSerialized]
    public static int gDevice;
    [NonSerialized]
    public static bool gIOSDevice;
    [NonSerialized]
    public static int gDisplaySize;
    [NonSerialized]
    public static int gDisplayHML;
    [NonSerialized]
    public static string gButLastStr;
    [NonSerialized]
    public static float gButInterval;
    [NonSerialized]
    public static int gButStatus;
    [NonSerialized]
    public static string gButUpLastStr;
    [NonSerialized]
    public static string gDeviceID;
    /// <summary>
    /// Indexed directly by DrawText (slot 2) and DrawText2 (RunV.gLang), so those slots must be
    /// assigned before drawing.
    /// </summary>
    public static GUISkin[] MainSkin = new GUISkin[5];
    public static Texture2D[] TexENG = new Texture2D[127];
    public static int[] TexENGWidth = new int[127];
    public static Texture2D[] TexNo = new Texture2D[10];

    public static void LoadPublicTexture()
    {
        // Slot 0 is never loaded; names run from ENG_1 to ENG_126. Each slot is cleared first so
        // LoadTextureFromRes always reloads it, and a missing resource leaves the width at 0.
        for (int ai = 1; ai < TexENG.Length; ++ai)
        {
            TexENG[ai] = null;
            TexENGWidth[ai] = 0;
            TexENG[ai] = (Texture2D)PubF.LoadTextureFromRes(TexENG[ai], "ENG_" + PubF.CStr(ai));
            if (TexENG[ai] != null)
            {
                TexENGWidth[ai] = TexENG[ai].width;
            }
        }
        // These slots are not cleared, so any texture already present is kept rather than
        // reloaded.
        for (int ai = 0; ai < TexNo.Length; ++ai)
        {
            TexNo[ai] = (Texture2D)PubF.LoadTextureFromRes(TexNo[ai], "No_" + PubF.CStr(ai));
        }
    }

    public static string Chr(int lAscii)
    {
        string value = string.Empty;
        value = Convert.ToChar(lAscii).ToString();
        return value;
    }

    public static Texture LoadTextureFromRes(Texture lTexture, string lResources)
    {
        // Loads only when the slot is empty, which lets callers pass a cached texture and get it
        // back unchanged.
        if (lTexture == null)
            lTexture = (Texture)Resources.Load(lResources);
        return lTexture;
    }

    public static void PlatformSetup()
    {
        Input.multiTouchEnabled = false;
        gIOSDevice = false;
        Screen.sleepTimeout = 0;
        // gDevice is set for Android (1 or 2 by width) and other platforms (3), but iOS leaves it
        // unchanged and sets only gIOSDevice.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            gIOSDevice = true;
            Application.runInBackground = false;
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            if (Screen.width >= 1024)
            {
                gDevice = 2;
            }
            else
            {
                gDevice = 1;
            }
            Application.runInBackground = false;
        }
        else
        {
            gDevice = 3;
            Application.runInBackground = true;
        }
    }

    public static float ATop(float lValue)
    {
        // Scales from reference to screen units. For example, on a 1920-wide screen ALeft(640)
        // gives 640 / 1280 * 1920 = 960.
        return (Screen.height != gHeight) ? lValue / gHeight * Screen.height : lValue;
    }

    public static float ALeft(float lValue)
    {
        return (Screen.width != gWidth) ? lValue / gWidth * Screen.width : lValue;
    }

    public static float AHeight(float lValue)
    {
        return (Screen.height != gHeight) ? lValue / gHeight * Screen.height : lValue;
    }

    public static float AWidth(float lValue)
    {
        return (Screen.width != gWidth) ? lValue / gWidth * Screen.width : lValue;
    }

    /// <summary>
    /// Hit test with auto-repeat for held presses. A new key string fires at once and starts stage
    /// 1. While the same key stays inside the rectangle, it fires again once the accumulated
    /// interval passes 800, then 1600, then 2400, at which point the interval resets and stage 4
    /// fires on every call. Bounds are strict, so points on the edge miss, and a miss leaves all
    /// state unchanged.
    /// </summary>
    public static bool isButton(Rect lRect, float lMX, float lMY, string lButCurStr, float lTimeElapsed)
    {
        bool value;
        value = false;
        if (!(lMX <= lRect.xMin) && !(lMX >= lRect.xMax) && !(lMY <= lRect.yMin) && !(lMY >= lRect.yMax))
        {
            // Only a different key string restarts the sequence; gButLastStr is not cleared here,
            // so callers must change or reset it to get a fresh first press.
            if (gButLastStr != lButCurStr)
            {
                gButLastStr = lButCurStr;
                gButInterval = 0f;
                gButStatus = 1;
                value = true;
            }
            else if (gButStatus == 1)
            {
                if (!(gButInterval <= 800f))
                {
                    value = true;
                    gButStatus = 2;
                }
            }
            else if (gButStatus == 2)
            {
                if (!(gButInterval <= 1600f))
                {
                    value = true;
                    gButStatus = 3;
                }
            }
            else if (gButStatus == 3)
            {
                if (!(gButInterval <= 2400f))
                {
                    gButInterval = 0f;
                    value = true;
                    gButStatus = 4;
                }
            }
            else if (gButStatus >= 4)
            {
                value = true;
            }
            // Added after the checks, including on the first press, so the 800 threshold counts
            // from the first hit.
            gButInterval += lTimeElapsed;
        }
        return value;
    }

    public static bool isButtonArea(Rect lRect, float lMX, float lMY)
    {
        bool value;
        value = false;
        if (!(lMX <= lRect.xMin) && !(lMX >= lRect.xMax) && !(lMY <= lRect.yMin) && !(lMY >= lRect.yMax))
            value = true;
        return value;
    }

    /// <summary>
    /// Fires once per change of key string while inside the rectangle; repeated calls with the same
    /// string return false until a different key is passed.
    /// </summary>
    public static bool isButtonUp(Rect lRect, float lMX, float lMY, string lButUpCurStr, float lTimeElapsed)
    {
        bool value;
        value = false;
        if (!(lMX <= lRect.xMin) && !(lMX >= lRect.xMax) && !(lMY <= lRect.yMin) && !(lMY >= lRect.yMax))
            if (gButUpLastStr != lButUpCurStr)
            {
                gButUpLastStr = lButUpCurStr;
                value = true;
            }
            else
                value = false;
        return value;
    }

    public static bool isMouseOver(Rect lRect, float lMX, float lMY)
    {
        bool value;
        value = false;
        if (!(lMX <= lRect.xMin) && !(lMX >= lRect.xMax) && !(lMY <= lRect.yMin) && !(lMY >= lRect.yMax))
            value = true;
        return value;
    }

    /// <summary>
    /// Reads fixed positions: two digits of minutes, two of seconds, two of hundredths and one
    /// digit of thousandths, ignoring the characters at positions 3, 6 and 9. "01:02:03:4" gives
    /// 60000 + 2000 + 30 + 4 = 62034. A short or non-numeric field makes double.Parse throw.
    /// </summary>
    public static long TimeToNumber(string lTime)
    {
        long value;
        value = 0L;
        long lSec;
        lSec = 0L;
        long lCentiSec;
        lCentiSec = 0L;
        int lMS;
        lMS = 0;
        value = (long)(double.Parse(Mid(lTime, 1, 2)) * 60000);
        lSec = (long)(double.Parse(Mid(lTime, 4, 2)) * 1000);
        lCentiSec = (int)(double.Parse(Mid(lTime, 7, 2)) * 10);
        lMS = (int)double.Parse(Mid(lTime, 10, 1));
        value = value + lSec + lCentiSec + lMS;
        return value;
    }

    /// <summary>
    /// Returns the point on the segment that lies lDistance short of the second vector, measured
    /// toward the first. For example, (0,0,0) to (10,0,0) with lDistance 3 gives (7,0,0), and a
    /// distance larger than the gap lands beyond the first vector. Coincident points give a zero
    /// divisor and NaN components.
    /// </summary>
    public static Vector3 MovePointBetweenVector(Vector3 lFirstVec, Vector3 lSecondVec, long lDistance)
    {
        float lVecDistance;
        lVecDistance = Vector3.Distance(lFirstVec, lSecondVec);
        return new Vector3(((lSecondVec.x - lFirstVec.x) * (lVecDistance - lDistance) / lVecDistance) + lFirstVec.x, ((lSecondVec.y - lFirstVec.y) * (lVecDistance - lDistance) / lVecDistance) + lFirstVec.y, ((lSecondVec.z - lFirstVec.z) * (lVecDistance - lDistance) / lVecDistance) + lFirstVec.z);
    }

    /// <summary>
    /// Null or empty input returns an empty string, and a count longer than the string is clamped
    /// so the whole string comes back.
    /// </summary>
    public static string Right(string lStr, int lPos)
    {
        string value = null;
        value = string.Empty;
        if ((lStr != null) && (lStr != string.Empty))
        {
            if (lPos > lStr.Length)
                lPos = lStr.Length;
            if (lStr.Length > 0)
                value = lStr.Substring(lStr.Length - lPos, lPos);
        }
        return value;
    }

    public static string Left(string lStr, int lPos)
    {
        string value = null;
        value = string.Empty;
        if ((lStr != null) && (lStr != string.Empty))
        {
            if (lPos > lStr.Length)
                lPos = lStr.Length;
            if (lStr.Length > 0)
                value = lStr.Substring(0, lPos);
        }
        return value;
    }

    /// <summary>
    /// Splits at the first occurrence of the delimiter and returns the head and the remainder.
    /// "ab,cd,ef" with "," gives inStr 3, head Left(...,2) = "ab" and remainder Right(8 - 3 - 0 =
    /// 5) = "cd,ef". The Len(lDelimitor) - 1 term drops the extra characters of a longer delimiter.
    /// With no delimiter found, both parts come back empty and the input is discarded.
    /// </summary>
    public static string[] getData(string lData, string lDelimitor)
    {
        string[] lReturn = new string[2];
        string value = null;
        if (inStr(lData, lDelimitor) > 0)
        {
            value = Left(lData, inStr(lData, lDelimitor) - 1);
            lData = Right(lData, Len(lData) - inStr(lData, lDelimitor) - (Len(lDelimitor) - 1));
        }
        else
        {
            value = string.Empty;
            lData = string.Empty;
        }
        lReturn[0] = value;
        lReturn[1] = lData;
        return lReturn;
    }

    /// <summary>
    /// Returns a 1-based position. Both not-found and null or empty arguments give -1, so callers
    /// test for a result greater than 0.
    /// </summary>
    public static int inStr(string lStr, string lDelimitor)
    {
        int value;
        value = -1;
        if ((lStr != null) && (lDelimitor != null) && (lStr != string.Empty) && (lDelimitor != string.Empty))
        {
            value = lStr.IndexOf(lDelimitor);
            if (value >= 0)
                value++;
        }
        return value;
    }

    public static int Len(string lStr)
    {
        int value;
        value = 0;
        if ((lStr != null) && (lStr != string.Empty))
            value = lStr.Length;
        return value;
    }

    /// <summary>
    /// VB-style 1-based substring. A start outside 1 to length gives an empty string, and an
    /// overlong count is cut to the rest of the string: Mid("abcdef", 5, 10) gives "ef".
    /// </summary>
    public static string Mid(string lStr, int lStart, int lNoofChar)
    {
        string value = null;
        value = string.Empty;
        if (((lStr != null) && (lStr != string.Empty)) && ((lStart >= 1) && (lStart <= lStr.Length)))
        {
            if (lNoofChar > lStr.Length - lStart)
                lNoofChar = lStr.Length - (lStart - 1);
            value = lStr.Substring(lStart - 1, lNoofChar);
        }
        return value;
    }

    /// <summary>
    /// Only lDigit 0 to 5 gets a multiplier. Round(3.14159f, 2) scales to 314.159, rounds to 314
    /// and divides back to 3.14, with float precision applying to the result.
    /// </summary>
    public static float Round(float lValue, int lDigit)
    {
        float value;
        value = 0f;
        float lMultiply;
        lMultiply = 0f;
        value = lValue;
        if (lDigit == 0)
        {
            lMultiply = 1f;
        }
        else if (lDigit == 1)
        {
            lMultiply = 10f;
        }
        else if (lDigit == 2)
        {
            lMultiply = 100f;
        }
        else if (lDigit == 3)
        {
            lMultiply = 1000f;
        }
        else if (lDigit == 4)
        {
            lMultiply = 10000f;
        }
        else if (lDigit == 5)
        {
            lMultiply = 100000f;
        }
        value = value * lMultiply;
        value = Mathf.Round(value);
        value = value / lMultiply;
        return value;
    }

    /// <summary>
    /// Reads the first character, so an empty string throws.
    /// </summary>
    public static int Asc(string lStr)
    {
        char value = lStr[0];
        return Convert.ToInt32(value);
    }

    /// <summary>
    /// Scrambles a number using the last two decimal digits of the device identifier's first and
    /// last character codes. The value is multiplied by the first factor, then by the second factor
    /// plus lRndNo, and the first character code is added. For example, codes 65 and 102 give
    /// factors 65 and 2; with lData 10 and lRndNo 3 the steps are 650, then 3250, and the result is
    /// "3315". A factor of 0 skips its step.
    /// </summary>
    public static string gEncodeData(long lData, int lRndNo)
    {
        string value = null;
        int lAsc;
        lAsc = 0;
        int lAsc2;
        lAsc2 = 0;
        string lSubRnd = null;
        long lRnd;
        lRnd = 0L;
        long lEncodeData;
        lEncodeData = 0L;
        // Overwrites the shared gDeviceID as a side effect; an empty identifier would make the Asc
        // calls throw.
        gDeviceID = SystemInfo.deviceUniqueIdentifier;
        lAsc = Asc(Mid(gDeviceID, 1, 1));
        lAsc2 = Asc(Mid(gDeviceID, gDeviceID.Length, 1));
        lSubRnd = Right("0" + lAsc.ToString(), 2);
        lRnd = (long)double.Parse(Right("0" + lAsc2.ToString(), 2));
        lEncodeData = lData;
        if (double.Parse(lSubRnd) > 0.0)
            lEncodeData = (long)(((double)lEncodeData) * double.Parse(lSubRnd));
        if (lRnd > 0f)
            lEncodeData *= lRnd + lRndNo;
        value = (lAsc + lEncodeData).ToString();
        return value;
    }

    /// <summary>
    /// Undoes gEncodeData in reverse order. It subtracts the first character code, divides by the
    /// second factor plus lRndNo, then divides by the first factor. "3315" from the example gives
    /// 3250, then 650, then 10. The result matches only on the same device with the same lRndNo.
    /// </summary>
    public static long gDecodeData(string lEncodeData, int lRndNo)
    {
        int lAsc;
        lAsc = 0;
        int lAsc2;
        lAsc2 = 0;
        string lSubRnd = null;
        long lRnd;
        lRnd = 0L;
        long lDecode;
        lDecode = 0L;
        gDeviceID = SystemInfo.deviceUniqueIdentifier;
        lAsc = Asc(Mid(gDeviceID, 1, 1));
        lAsc2 = Asc(Mid(gDeviceID, gDeviceID.Length, 1));
        lSubRnd = Right("0" + lAsc.ToString(), 2);
        lRnd = (long)double.Parse(Right("0" + lAsc2.ToString(), 2));
        lDecode = (long)(double.Parse(lEncodeData) - lAsc);
        // Integer division here is exact for values produced by gEncodeData, since that step
        // multiplied by the same amount.
        if (lRnd > 0L)
            lDecode /= lRnd + lRndNo;
        if (double.Parse(lSubRnd) > 0.0)
            lDecode = (long)(lDecode / double.Parse(lSubRnd));
        return lDecode;
    }

    /// <summary>
    /// Alpha-blends lTex2 into lTex1 in place with its lower-left corner at column lLeft and row
    /// lBottom, and returns lTex1. Both textures must be readable, and the overlay must fit inside
    /// lTex1 at that offset, because indices are computed without per-row bounds checks.
    /// </summary>
    public static Texture2D CombineTex(Texture2D lTex1, Texture2D lTex2, int lLeft, int lBottom)
    {
        int lSrcNo;
        lSrcNo = 0;
        int lDstNo;
        lDstNo = 0;
        int Y;
        Y = 0;
        int j;
        j = 0;
        float lInvAlpha;
        lInvAlpha = 0f;
        Color[] lColor1 = lTex1.GetPixels();
        Color[] lColor2 = lTex2.GetPixels();
        if (lColor1.Length >= lColor2.Length)
        {
            for (j = 0; j < lTex2.height; j++)
            {
                for (Y = 0; Y < lTex2.width; Y++)
                {
                    lSrcNo = Y + j * lTex2.width;
                    lDstNo = Y + lLeft + ((j + lBottom) * lTex1.width);
                    // Opaque pixels are copied and fully transparent ones are left alone. For
                    // partial alpha 0.25, a destination red of 0.8 and a source red of 0.4 give
                    // 0.8*0.75 + 0.4*0.25 = 0.7, and the result alpha is forced to 1.
                    if (lColor2[lSrcNo].a == 1)
                        lColor1[lDstNo] = lColor2[lSrcNo];
                    else if (lColor2[lSrcNo].a > 0f)
                    {
                        lInvAlpha = 1f - lColor2[lSrcNo].a;
                        lColor1[lDstNo].r = (lColor1[lDstNo].r * lInvAlpha) + (lColor2[lSrcNo].r * lColor2[lSrcNo].a);
                        lColor1[lDstNo].g = (lColor1[lDstNo].g * lInvAlpha) + (lColor2[lSrcNo].g * lColor2[lSrcNo].a);
                        lColor1[lDstNo].b = (lColor1[lDstNo].b * lInvAlpha) + (lColor2[lSrcNo].b * lColor2[lSrcNo].a);
                        lColor1[lDstNo].a = 1f;
                    }
                }
            }
            // Skipped entirely when lTex2 has more pixels than lTex1, so lTex1 comes back
            // untouched.
            lTex1.SetPixels(lColor1);
            lTex1.Apply();
        }
        return lTex1;
    }

    /// <summary>
    /// Copies lTex2's pixels over lTex1 in place and returns lTex1. lTex2 is resized to lTex1's
    /// size first so the two pixel arrays have the same length.
    /// </summary>
    public static Texture2D CopyTex(Texture2D lTex1, Texture2D lTex2)
    {
        int j;
        j = 0;
        if ((lTex1.width != lTex2.width) || (lTex1.height != lTex2.height))
            lTex2.Resize(lTex1.width, lTex1.height);
        Color[] lColor1 = lTex1.GetPixels();
        Color[] lColor2 = lTex2.GetPixels();
        for (j = 0; j < lColor1.Length; j++)
            lColor1[j] = lColor2[j];
        lTex1.SetPixels(lColor1);
        lTex1.Apply();
        return lTex1;
    }

    /// <summary>
    /// Subtracts the colour from every pixel's RGB and clamps at 0, leaving alpha unchanged. A red
    /// of 0.5 minus 0.7 becomes -0.2 and is clamped to 0.
    /// </summary>
    public static Texture2D TexAddcolor(Texture2D lTex1, Color lColor)
    {
        int X;
        X = 0;
        int i;
        i = 0;
        int Y;
        Y = 0;
        Color[] lColor1 = lTex1.GetPixels();
        for (Y = 0; Y < lTex1.height; Y++)
        {
            for (i = 0; i < lTex1.width; i++)
            {
                X = i + Y * lTex1.width;
                lColor1[X].r = lColor1[X].r - lColor.r;
                lColor1[X].g = lColor1[X].g - lColor.g;
                lColor1[X].b = lColor1[X].b - lColor.b;
                if (!(lColor1[X].r >= 0f))
                    lColor1[X].r = 0f;
                if (!(lColor1[X].g >= 0f))
                    lColor1[X].g = 0f;
                if (!(lColor1[X].b >= 0f))
                    lColor1[X].b = 0f;
            }
        }
        lTex1.SetPixels(lColor1);
        lTex1.Apply();
        return lTex1;
    }

    /// <summary>
    /// Draws a square sized from the texture height, centred on the scaled pivot and rotated around
    /// it, then rotates back so later GUI calls are unaffected. Only one 360 is subtracted, so 750
    /// becomes 390, and the adjusted angle is returned for the caller to keep.
    /// </summary>
    public static float DrawTextureRotate(Texture lTexture, int lLeft, int lTop, float lAngle)
    {
        if (!(lAngle < 360f))
            lAngle = lAngle - 360f;
        lLeft = (int)ALeft(lLeft);
        lTop = (int)ATop(lTop);
        GUIUtility.RotateAroundPivot(lAngle, new Vector2(lLeft, lTop));
        if (lTexture != null)
            GUI.DrawTexture(new Rect(lLeft - (ATop(lTexture.height) / 2), lTop - (ATop(lTexture.height) / 2), AHeight(lTexture.height), AHeight(lTexture.height)), lTexture);
        GUIUtility.RotateAroundPivot(lAngle * -1, new Vector2(lLeft, lTop));
        return lAngle;
    }

    /// <summary>
    /// Parses with the current culture and returns 0 on any failure, including null.
    /// </summary>
    public static double Val(string lStr)
    {
        try
        {
            return System.Double.Parse(lStr);
        }
        catch (Exception)
        {
            return 0d;
        }
    }

    /// <summary>
    /// Truncates toward zero, so "3.9" gives 3 and "-3.9" gives -3, and any parse failure gives 0.
    /// </summary>
    public static int ValInt(string lStr)
    {
        int value;
        value = 0;
        try
        {
            value = (int)double.Parse(lStr);
            return value;
        }
        catch (Exception)
        {
            return value;
        }
    }

    public static long ValLong(string lStr)
    {
        long value;
        value = 0;
        try
        {
            value = (long)double.Parse(lStr);
            return value;
        }
        catch (Exception)
        {
            return value;
        }
    }

    /// <summary>
    /// Floors rather than truncating, so -2.5 gives -3, unlike ValInt.
    /// </summary>
    public static float Int(object lValue)
    {
        return Mathf.Floor(Convert.ToSingle(lValue));
    }

    public static string CStr(object lVal)
    {
        return lVal.ToString();
    }

    /// <summary>
    /// Reverses gStrToUTF8. Text containing the RunV.gUTF8 marker is split at the first space into
    /// a byte count minus one and a digit string. Each byte is then read from three digits, and
    /// reading stops after lSize + 1 groups so the trailing marker is never parsed. Text without
    /// the marker is returned as is, and any exception gives an empty string.
    /// </summary>
    public static string gUTF8ToStr(string lUTF8Str)
    {
        string lStr = null;
        int lSize;
        lSize = 0;
        int i;
        i = 0;
        try
        {
            lStr = string.Empty;
            if (inStr(lUTF8Str, RunV.gUTF8) > 0)
            {
                // Writes the split into the shared RunV.gGDArr, replacing whatever it held.
                RunV.gGDArr = getData(lUTF8Str, " ");
                lUTF8Str = RunV.gGDArr[1];
                lSize = (int)Val(RunV.gGDArr[0]);
                var lBytes = new 
                        byte[lSize + 1];
                for (i = 0; i <= lSize; i++)
                    lBytes[i] = ((byte)Val(Mid(lUTF8Str, (i * 3) + 1, 3)));
                lStr = System.Text.Encoding.UTF8.GetString(lBytes);
            }
            else
                lStr = lUTF8Str;
            return lStr;
        }
        catch (Exception)
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Encodes text as the byte count minus one, a space, three decimal digits per UTF-8 byte, and
    /// the RunV.gUTF8 marker. "Hi" gives "1 072105" followed by the marker, while an empty string
    /// gives an empty result with no marker.
    /// </summary>
    public static string gStrToUTF8(string lStr)
    {
        string value = null;
        int i;
        i = 0;
        try
        {
            byte[] lBytes = System.Text.Encoding.UTF8.GetBytes(lStr);
            value = string.Empty;
            if (lBytes.Length > 0)
            {
                value = (lBytes.Length - 1) + " ";
                for (i = 0; i < lBytes.Length; i++)
                    value = value + Right("000" + lBytes[i], 3);
                value = value + RunV.gUTF8;
            }
            return value;
        }
        catch (Exception)
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// True only when every character is printable ASCII from 32 to 126; an empty string returns
    /// true and null throws.
    /// </summary>
    public static bool CheckisEnglish(string lStr)
    {
        int i;
        i = 0;
        int j;
        j = 0;
        bool value;
        value = true;
        for (i = 0; i < lStr.Length; i++)
        {
            j = lStr[i];
            if ((j < 32) || (j > 126))
            {
                value = false;
                break;
            }
        }
        return value;
    }

    /// <summary>
    /// Both overloads take reference coordinates and scale them to the screen through ARect.
    /// </summary>
    public static void DrawSimpleTexture(Texture lTexture, int lLeft, int lTop)
    {
        if (lTexture != null)
            GUI.DrawTexture(ARect(lLeft, lTop, lTexture.width, lTexture.height), lTexture);
    }

    public static void DrawSimpleTexture(Texture lTexture, int lLeft, int lTop, int lWidth, int lHeight)
    {
        if (lTexture != null)
            GUI.DrawTexture(ARect(lLeft, lTop, lWidth, lHeight), lTexture);
    }

    /// <summary>
    /// Uses skin slot 2 at font size 23. The rectangle is divided by the ratios and the matrix
    /// multiplies by the ratio times the screen scale, so position lands at ALeft(lLeft),
    /// ATop(lTop) while the text is enlarged by the ratio. The skin's label style keeps the new
    /// size and alignment after the call.
    /// </summary>
    public static void DrawText(string lText, int lLeft, int lTop, int lWidth, int lHeight, float lWidthRatio, float lHeightRatio, Color lColor, Color lDefaultColor, int lAlignment)
    {
        GUI.color = lColor;
        GUI.skin = MainSkin[2];
        GUI.skin.label.fontSize = 23;
        GUI.skin.label.alignment = (TextAnchor)lAlignment;
        GUI.matrix = Matrix4x4.Scale(new Vector3(ALeft(lWidthRatio), ATop(lHeightRatio), 1f));
        GUI.Label(new Rect(lLeft / lWidthRatio, lTop / lHeightRatio, lWidth / lWidthRatio, lHeight / lHeightRatio), lText);
        // Resets to a plain identity scale rather than any matrix set by the caller, then restores
        // the colour the caller passed in.
        GUI.matrix = Matrix4x4.Scale(new Vector3(1f, 1f, 1f));
        GUI.color = lDefaultColor;
    }

    /// <summary>
    /// Unlike DrawText, this scales by the raw ratios without the screen factor, so text is not
    /// adapted to screen size. It picks the skin by RunV.gLang, which must index a filled MainSkin
    /// slot from 0 to 4.
    /// </summary>
    public static void DrawText2(string lText, int lLeft, int lTop, int lWidth, int lHeight, float lWidthRatio, float lHeightRatio, Color lColor, Color lDefaultColor, int lAlignment)
    {
        GUI.color = lColor;
        GUI.skin = MainSkin[RunV.gLang];
        GUI.skin.label.fontSize = 22;
        GUI.skin.label.alignment = (TextAnchor)lAlignment;
        GUI.matrix = Matrix4x4.Scale(new Vector3(lWidthRatio, lHeightRatio, 1f));
        GUI.Label(new Rect(lLeft / lWidthRatio, lTop / lHeightRatio, lWidth / lWidthRatio, lHeight / lHeightRatio), lText);
        GUI.matrix = Matrix4x4.Scale(new Vector3(1f, 1f, 1f));
        GUI.color = lDefaultColor;
    }

    /// <summary>
    /// Draws with whatever skin is current, turning word wrap on only for this label and switching
    /// it off afterwards.
    /// </summary>
    public static void DrawTextWrap(string lText, int lLeft, int lTop, int lWidth, int lHeight, float lWidthRatio, float lHeightRatio, Color lColor, Color lDefaultColor, int lAlignment)
    {
        GUI.color = lColor;
        GUI.skin.label.alignment = (TextAnchor)lAlignment;
        GUI.skin.label.wordWrap = true;
        GUI.matrix = Matrix4x4.Scale(new Vector3(ALeft(lWidthRatio), ATop(lHeightRatio), 1f));
        GUI.Label(new Rect(lLeft / lWidthRatio, lTop / lHeightRatio, lWidth / lWidthRatio, lHeight / lHeightRatio), lText);
        GUI.matrix = Matrix4x4.Scale(new Vector3(1f, 1f, 1f));
        GUI.skin.label.wordWrap = false;
        GUI.color = lDefaultColor;
    }

    public static void DrawText_Scroll(string lText, int lLeft, int lTop, int lWidth, int lHeight, float lWidthRatio, float lHeightRatio, float ScrollStart, Color lColor, Color lDefaultColor, int lAlignment)
    {
        GUI.color = lColor;
        GUI.skin.label.alignment = (TextAnchor)lAlignment;
        GUI.matrix = Matrix4x4.Scale(new Vector3(ALeft(lWidthRatio), ATop(lHeightRatio), 1f));
        // The ratio scaling cancels out, so the label lands at ATop(lTop) - ScrollStart.
        // ScrollStart is therefore measured in screen pixels, not reference units.
        GUI.Label(new Rect(ALeft(lLeft) / ALeft(lWidthRatio), (ATop(lTop) - ScrollStart) / ATop(lHeightRatio), AWidth(lWidth) / AWidth(lWidthRatio), AHeight(lHeight) / AHeight(lHeightRatio)), lText);
        GUI.matrix = Matrix4x4.Scale(new Vector3(1f, 1f, 1f));
        GUI.color = lDefaultColor;
    }

    public static Rect ARect(int lLeft, int lTop, int lWidth, int lHeight)
    {
        return new Rect(ALeft(lLeft), ATop(lTop), AWidth(lWidth), AHeight(lHeight));
    }

    /// <summary>
    /// Any value outside 1 to 12 returns null.
    /// </summary>
    public static string getMonthStr(int lMonth)
    {
        string value = null;
        if (lMonth == 1)
            value = "Jan";
        else if (lMonth == 2)
            value = "Feb";
        else if (lMonth == 3)
            value = "Mar";
        else if (lMonth == 4)
            value = "Apr";
        else if (lMonth == 5)
            value = "May";
        else if (lMonth == 6)
            value = "Jun";
        else if (lMonth == 7)
            value = "Jul";
        else if (lMonth == 8)
            value = "Aug";
        else if (lMonth == 9)
            value = "Sep";
        else if (lMonth == 10)
            value = "Oct";
        else if (lMonth == 11)
            value = "Nov";
        else if (lMonth == 12)
            value = "Dec";
        return value;
    }

    public static void SaveTextureToFile(Texture2D lTex, string lPath)
    {
        // FileMode.Create truncates an existing file. The closes run even when writing fails.
        FileStream lStream = new FileStream(lPath, FileMode.Create);
        BinaryWriter lWriter = new BinaryWriter(lStream);
        try
        {
            // EncodeToPNG needs a texture whose pixels can be read.
            lWriter.Write(lTex.EncodeToPNG());
        }
        finally
        {
            lWriter.Close();
            lStream.Close();
        }
    }

    /// <summary>
    /// Produces year/month/day hour:minute:second with two-digit padding, where Right("0" + 7, 2)
    /// gives "07" and Right("0" + 12, 2) gives "12". StrToDate reads this exact layout back.
    /// </summary>
    public static string DateToStr(DateTime lDate)
    {
        string lDateStr = null;
        lDateStr = PubF.CStr(lDate.Year) + "/";
        lDateStr = lDateStr + Right("0" + PubF.CStr(lDate.Month), 2) + "/";
        lDateStr = lDateStr + Right("0" + PubF.CStr(lDate.Day), 2) + " ";
        lDateStr = lDateStr + Right("0" + PubF.CStr(lDate.Hour), 2) + ":";
        lDateStr = lDateStr + Right("0" + PubF.CStr(lDate.Minute), 2) + ":";
        lDateStr = lDateStr + Right("0" + PubF.CStr(lDate.Second), 2);
        return lDateStr;
    }

    public static DateTime StrToDate(string lDateStr)
    {
        try
        {
            // Reads the fixed positions DateToStr writes. A bad field becomes 0 through Val, and a
            // month or day of 0 makes the DateTime constructor throw.
            DateTime lDate = new DateTime((int)PubF.Val(Mid(lDateStr, 1, 4)), (int)PubF.Val(Mid(lDateStr, 6, 2)), (int)PubF.Val(Mid(lDateStr, 9, 2)), (int)PubF.Val(Mid(lDateStr, 12, 2)), (int)PubF.Val(Mid(lDateStr, 15, 2)), (int)PubF.Val(Mid(lDateStr, 18, 2)));
            return lDate;
        }
        catch (Exception)
        {
            // Any unreadable string falls back to the current local time rather than failing.
            return DateTime.Now;
        }
    }

    public static int DateBetweenToSecond(DateTime lFromDate, DateTime lToDate)
    {
        TimeSpan lTimeSpan = lToDate - lFromDate;
        // Sums whole days, hours, minutes and seconds, so milliseconds are dropped; the result is
        // negative when lToDate is earlier.
        return (lTimeSpan.Days * 60 * 60 * 24) + (lTimeSpan.Hours * 60 * 60) + (lTimeSpan.Minutes * 60) + (lTimeSpan.Seconds);
    }

    /// <summary>
    /// Inverse of AWidth, turning screen units back into reference units; on a 1920-wide screen 960
    /// becomes 960 * 1280 / 1920 = 640.
    /// </summary>
    public static float AWidth_Rev(float lValue)
    {
        return (Screen.width != gWidth) ? lValue * gWidth / Screen.width : lValue;
    }

    public static float AHeight_Rev(float lValue)
    {
        return (Screen.height != gHeight) ? lValue * gHeight / Screen.height : lValue;
    }

    /// <summary>
    /// A null argument throws inside the try and is returned as 0, like any unparsable text.
    /// </summary>
    public static double ObjVal(object lArrayObject)
    {
        try
        {
            return Double.Parse(lArrayObject.ToString());
        }
        catch (Exception)
        {
            return 0d;
        }
    }

    public void Main()
    {
    }

    public PubF()
    {
    }
}
