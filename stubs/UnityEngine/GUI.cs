// Stand-in for Unity's immediate-mode GUI (namespace UnityEngine): each call records one line of
// the player's text screen and answers the click, typing or key that the player's commands give.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, MiddleLeft, MiddleCenter, MiddleRight }
    public enum ScaleMode { StretchToFill, ScaleToFit }
    public enum EventType { Repaint, KeyDown }
    public enum KeyCode { None, Return, Alpha1, Alpha2, Alpha3, Alpha4, Keypad1, Keypad2, Keypad3, Keypad4, F2, F10 }

    public class Event
    {
        public static Event current = new Event();
        public EventType type;
        public KeyCode keyCode;
        public bool command;
        public bool control;
    }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor;
    }

    public class GUIStyle
    {
        public int fontSize;
        public TextAnchor alignment;
        public bool wordWrap;
        public bool richText;
        public Vector2 contentOffset;
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyleState hover = new GUIStyleState();
        public GUIStyleState active = new GUIStyleState();
    }

    public class GUISkin : Object
    {
        public GUIStyle button = new GUIStyle();
        public GUIStyle textField = new GUIStyle();
        public GUIStyle toggle = new GUIStyle();
        public GUIStyle[] customStyles = { new GUIStyle(), new GUIStyle(), new GUIStyle(), new GUIStyle(), new GUIStyle(), new GUIStyle(), new GUIStyle() };
    }

    public static class GUIUtility
    {
        /// <summary>The text screen has no size; scaling changes nothing that it shows.</summary>
        public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint) { }
    }

    public static class GUI
    {
        public static GUISkin skin = new GUISkin();

        internal static List<string> drawn = new List<string>();
        internal static int clickAt = -1;
        internal static int typeAt = -1;
        internal static string typed;

        /// <summary>Records a widget; true when the player's command is meant for it in this pass.</summary>
        static bool Draw(string kind, string text, int commandAt)
        {
            // The rectangle and style that callers pass never reach here. A widget is known only
            // by its place in drawn during this pass, so drawing widgets in another order changes
            // which one a command hits.
            drawn.Add(drawn.Count + " " + kind + " " + (text ?? "").Replace("\n", "\\n"));
            return drawn.Count - 1 == commandAt;
        }

        public static void Label(Rect position, string text) { Draw("label", text, -1); }
        public static void Label(Rect position, string text, GUIStyle style) { Draw("label", text, -1); }
        public static void Box(Rect position, string text) { Draw("box", text, -1); }
        public static void DrawTexture(Rect position, Texture image) { Draw("texture", image == null ? "" : image.name, -1); }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image); }

        public static bool Button(Rect position, string text) { return Draw("button", text, clickAt); }
        public static bool Button(Rect position, string text, GUIStyle style) { return Draw("button", text, clickAt); }
        public static bool Button(Rect position, Texture image) { return Button(position, image == null ? "" : image.name); }
        public static bool Button(Rect position, Texture image, GUIStyle style) { return Button(position, image); }

        public static bool Toggle(Rect position, bool value, string text, GUIStyle style)
        {
            int at = drawn.Count;
            if (at == clickAt) value = !value;
            drawn.Add(at + " toggle " + (value ? "[x] " : "[ ] ") + text);
            return value;
        }

        public static string TextField(Rect position, string text, GUIStyle style)
        {
            if (drawn.Count == typeAt) text = typed;
            Draw("field", text, -1);
            return text;
        }

        public static string PasswordField(Rect position, string password, char maskChar, int maxLength, GUIStyle style)
        {
            // maxLength is ignored, unlike Unity, which cuts the text to that length.
            if (drawn.Count == typeAt) password = typed;
            Draw("password", new string(maskChar, (password ?? "").Length), -1);
            return password;
        }
    }
}
