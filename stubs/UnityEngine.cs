// Stand-in for the Unity engine, which can't be had here: the members MenuModList calls.
// Nothing is rendered: a GUI draw call writes what, its Rect and text to standard output.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object
{
    internal static readonly List<Object> live = new();
    public string name = "";
    public Object() => live.Add(this);
}

public class MonoBehaviour : Object { }
public class GameObject : Object { public bool activeInHierarchy; }
public class Font : Object { public bool dynamic = true; }
public class Texture2D : Object { }

public static class Resources
{
    public static T[] FindObjectsOfTypeAll<T>() where T : Object => Object.live.OfType<T>().ToArray();
}

/// <summary>
/// Unity exposes these as read-only properties; here they are fields a test can set.
/// </summary>
public static class Screen { public static int width = 1920, height = 1080; }

public record struct Rect(float x, float y, float width, float height);
public struct Vector2 { }
public record struct Vector3(float x, float y, float z);
public record struct Matrix4x4(Vector3 scale) { public static Matrix4x4 Scale(Vector3 v) => new(v); }
public record struct Color(float r, float g, float b) { public static Color white => new(1, 1, 1); }
public enum TextAnchor { UpperLeft }

public class RectOffset(int left, int right, int top, int bottom)
{
    public int horizontal => left + right;
    public int vertical => top + bottom;
}

public struct GUIStyleState { public Color textColor; public Texture2D background; }

public class GUIStyle
{
    public static GUIStyle none = new();
    public TextAnchor alignment;
    public Font font;
    public int fontSize;
    public bool richText, wordWrap;
    public float fixedWidth;
    public RectOffset padding = new(0, 0, 0, 0), margin = new(0, 0, 0, 0);
    public GUIStyleState normal;
    /// <summary>
    /// Fixed to 1.25 times fontSize here; Unity takes line height from the font's metrics.
    /// </summary>
    public float lineHeight => fontSize * 1.25f;

    public GUIStyle() { }
    public GUIStyle(GUIStyle o) { foreach (var f in GetType().GetFields()) f.SetValue(this, f.GetValue(o)); }
}

public class GUIContent { public static GUIContent none = new(); }

public class GUISkin { public GUIStyle box = new() { normal = { background = new() } }, verticalScrollbar = new(); }

public static class GUI
{
    public static GUISkin skin = new();
    public static Matrix4x4 matrix;

    static void Draw(string what, Rect r, string text) => Console.WriteLine($"{what} {r} {text}");
    public static void Box(Rect r, string text, GUIStyle s) => Draw("Box", r, text);
    public static void Box(Rect r, GUIContent c, GUIStyle s) => Draw("Box", r, "");
    public static void Label(Rect r, string text, GUIStyle s) => Draw("Label", r, text);
    /// <summary>
    /// Returns the scroll position unchanged, where Unity moves it with user input.
    /// </summary>
    public static Vector2 BeginScrollView(Rect r, Vector2 scroll, Rect view, bool h, bool v, GUIStyle hs, GUIStyle vs)
    { Draw("ScrollView", r, view.ToString()); return scroll; }
    public static void EndScrollView() { }
}
