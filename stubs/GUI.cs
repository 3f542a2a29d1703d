// Stand-in for UnityEngine's immediate-mode GUI (Unity can't be had here; nothing is rendered).
// Button, Box and Label record what they draw in the GUI pass for the host to print. Button
// returns true for the first button of the pass whose rect (top-left origin) holds the click
// that the host gave for this frame, and that button takes the click; a call outside the pass
// takes none.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyle
    {
        public string name;
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles = new GUIStyle[0];

        public GUIStyle GetStyle(string styleName)
        {
            return Array.Find(customStyles, s => s.name == styleName);
        }
    }

    public struct Drawn
    {
        public string kind;
        public Rect rect;
        public string style;
        public string text;

        public override string ToString() { return kind + " " + rect + " " + style + " \"" + text + "\""; }
    }

    public static class GUI
    {
        public static GUISkin skin = new GUISkin();
        public static Vector2? click;
        public static List<Drawn> drawn = new List<Drawn>();
        internal static bool inPass;

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Draw("button", position, text, style);
            if (!inPass || click == null || !position.Contains(click.Value)) return false;
            click = null;
            return true;
        }

        public static void Box(Rect position, string text, GUIStyle style) { Draw("box", position, text, style); }
        public static void Label(Rect position, string text, GUIStyle style) { Draw("label", position, text, style); }

        private static void Draw(string kind, Rect rect, string text, GUIStyle style)
        {
            if (inPass) drawn.Add(new Drawn { kind = kind, rect = rect, style = style == null ? null : style.name, text = text });
        }
    }
}
