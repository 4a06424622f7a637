// Stand-in for the Unity engine: immediate-mode GUI. Drawing calls record what they would draw in the
// player's frame list; nothing is drawn on a screen.
using System;

namespace UnityEngine
{
    public enum ScaleMode
    {
        StretchToFill = 0,
        ScaleAndCrop = 1,
        ScaleToFit = 2,
    }

    public enum TextAnchor
    {
        UpperLeft = 0,
        UpperCenter = 1,
        UpperRight = 2,
        MiddleLeft = 3,
        MiddleCenter = 4,
        MiddleRight = 5,
        LowerLeft = 6,
        LowerCenter = 7,
        LowerRight = 8,
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public bool wordWrap;
    }

    public class GUISkin : Object
    {
        public GUIStyle label = new GUIStyle();
    }

    public static class GUI
    {
        static GUISkin lSkin;

        public static Color color = Color.white;
        public static Matrix4x4 matrix = Matrix4x4.Scale(new Vector3(1, 1, 1));

        public static GUISkin skin
        {
            get
            {
                if (lSkin == null)
                {
                    lSkin = new GUISkin();
                    lSkin.name = "GameSkin";
                }
                return lSkin;
            }
            set { lSkin = value; }
        }

        internal static void ResetState()
        {
            lSkin = null;
            color = Color.white;
            matrix = Matrix4x4.Scale(new Vector3(1, 1, 1));
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            Player.RecordTexture(image, position);
        }

        /// <summary>
        /// Only the rectangle is recorded. Scale mode, alpha blend, aspect, GUI.color and
        /// GUI.matrix are ignored, while Unity draws with them.
        /// </summary>
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
        {
            Player.RecordTexture(image, position);
        }

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend)
        {
            Player.RecordTexture(image, position);
        }

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
        {
            Player.RecordTexture(image, position);
        }

        public static void Label(Rect position, string text)
        {
            Player.RecordLabel(text);
        }
    }

    public static class GUIUtility
    {
        /// <summary>
        /// Empty here; Unity changes GUI.matrix so that what follows is drawn rotated.
        /// </summary>
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
    }

    public static class Graphics
    {
        /// <summary>
        /// sourceRect and the borders are ignored; only the screen rectangle is recorded.
        /// </summary>
        public static void DrawTexture(Rect screenRect, Texture texture, Rect sourceRect, int leftBorder, int rightBorder, int topBorder, int bottomBorder)
        {
            Player.RecordTexture(texture, screenRect);
        }
    }

    public class Event
    {
        public Vector2 mousePosition;

        public static Event current { get { return Player.CurrentEvent; } }
    }
}
