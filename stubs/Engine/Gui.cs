// Stand-in for the game engine's immediate-mode GUI (UnityEngine GUI, GUILayout, GUISkin,
// GUIStyle, GUIContent). Nothing is drawn: each frame records what OnGUI drew (kind, screen rect,
// text or texture name, alpha), and buttons, sliders and text fields answer the start's input.
// Own code, written from the game's callers.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine {

public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

public class GUIStyleState { public Texture2D background { get; set; } }

public class GUIStyle {
	internal string styleName = "";
	public GUIStyle() { }
	internal GUIStyle(string name) { styleName = name; }
	public GUIStyleState normal { get; set; } = new GUIStyleState();
	public TextAnchor alignment { get; set; }
	public static implicit operator GUIStyle(string name) { return GUI.skin.GetStyle(name); }
}

// A skin: named styles. The scene builders make one with the style names the scripts ask for.
public class GUISkin : Object {
	internal Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>(StringComparer.OrdinalIgnoreCase);
	public GUISkin(string name, params string[] styleNames) {
		this.name = name;
		foreach (string s in new[] { "box", "button", "label", "textfield", "textarea", "verticalslider", "verticalsliderthumb" }.Concat(styleNames)) styles[s] = new GUIStyle(s);
	}
	public GUIStyle FindStyle(string styleName) { GUIStyle s; return styles.TryGetValue(styleName, out s) ? s : null; }
	public GUIStyle GetStyle(string styleName) {
		GUIStyle s = FindStyle(styleName);
		if (s == null) { Debug.LogWarning("Unable to find style '" + styleName + "' in skin '" + name + "'"); s = new GUIStyle(styleName); }
		return s;
	}
}

public class GUIContent {
	internal string text, tooltip;
	internal Texture image;
	public GUIContent(string text, Texture image, string tooltip) { this.text = text; this.image = image; this.tooltip = tooltip; }
	public GUIContent(string text, string tooltip) : this(text, null, tooltip) { }
}

public sealed class GUILayoutOption { internal float height; }

public static class GUI {
	static readonly GUISkin defaultSkin = new GUISkin("default");
	static GUISkin current;
	static Stack<Vector2> groups = new Stack<Vector2>();
	internal static int textFields;
	public static GUISkin skin { get { return current ?? defaultSkin; } set { current = value; } }
	public static Color color { get; set; }
	public static Color backgroundColor { get; set; }
	public static Color contentColor { get; set; }
	public static Matrix4x4 matrix { get; set; }
	public static int depth { get; set; }
	public static string tooltip { get; set; } = "";

	internal static void BeginFrame() { Gui.drawing = new List<Gui.Widget>(); textFields = 0; tooltip = ""; }
	internal static void Reset() {
		current = null; color = backgroundColor = contentColor = Color.white;
		matrix = Matrix4x4.identity; depth = 0; groups.Clear(); GUILayout.Reset();
	}
	internal static void EndFrame() {
		Gui.drawn = Gui.drawing;
		Gui.lastTextFields = textFields;
		Gui.press = null; Gui.click = null; Gui.typed = null;
	}
	// The rect on the screen, after the open groups and the GUI matrix.
	internal static Rect Screen(Rect r) {
		foreach (Vector2 g in groups) { r.x += g.x; r.y += g.y; }
		Vector3 a = matrix.MultiplyPoint(new Vector3(r.x, r.y, 0)), b = matrix.MultiplyPoint(new Vector3(r.x + r.width, r.y + r.height, 0));
		return new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
	}
	internal static Gui.Widget Record(string kind, Rect r, string text, Texture image) {
		Gui.Widget w = new Gui.Widget { kind = kind, rect = Screen(r), text = text ?? "", texture = image == null ? null : image.name, alpha = color.a };
		Gui.drawing.Add(w);
		return w;
	}
	internal static bool Pressed(Gui.Widget w) {
		bool hit = Gui.press != null && (w.text == Gui.press || w.text.Split('\n')[0] == Gui.press || w.texture == Gui.press);
		if (Gui.click != null && w.rect.Contains(Gui.click.Value)) { hit = true; Gui.click = null; }
		if (hit) Gui.press = null;
		return hit;
	}
	public static bool Button(Rect position, string text) { return Pressed(Record("Button", position, text, null)); }
	/// <summary>
	/// The style argument in these overloads is ignored, and the rect and caption are recorded as
	/// in the plain call. Unity uses the style to draw the control.
	/// </summary>
	public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, text); }
	public static bool Button(Rect position, Texture image) { return Pressed(Record("Button", position, null, image)); }
	public static bool Button(Rect position, Texture image, GUIStyle style) { return Button(position, image); }
	public static void Label(Rect position, string text) { Record("Label", position, text, null); }
	public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }
	public static void Label(Rect position, Texture image) { Record("Label", position, null, image); }
	public static void Box(Rect position, string text) { Record("Box", position, text, null); }
	public static void Box(Rect position, string text, GUIStyle style) { Box(position, text); }
	public static string TextArea(Rect position, string text) {
		Record("TextArea", position, text, null);
		// Typed text replaces only the last text area drawn in the previous frame, and only once.
		// Unity edits whichever text control has keyboard focus.
		if (textFields++ == Gui.lastTextFields - 1 && Gui.typed != null) { text = Gui.typed; Gui.typed = null; }
		return text;
	}
	// A click inside the slider moves it to that point.
	public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue) {
		Gui.Widget w = Record("VerticalSlider", position, value.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture), null);
		if (Gui.click != null && w.rect.Contains(Gui.click.Value)) {
			value = Mathf.Lerp(topValue, bottomValue, (Gui.click.Value.y - w.rect.y) / w.rect.height);
			Gui.click = null;
		}
		return value;
	}
	/// <summary>
	/// A group here only shifts the rects drawn inside it. Unity also clips drawing to the group's
	/// rect.
	/// </summary>
	public static void BeginGroup(Rect position) { groups.Push(new Vector2(position.x, position.y)); }
	public static void EndGroup() { if (groups.Count > 0) groups.Pop(); }
}

// Automatic layout, plainly: widgets stack down an area (or across, in a horizontal run), 20 px each.
public static class GUILayout {
	static Stack<Rect> areas = new Stack<Rect>();
	static Stack<bool> across = new Stack<bool>();
	static Vector2 cursor;
	internal static void Reset() { areas.Clear(); across.Clear(); cursor = Vector2.zero; }
	static Rect Next(GUILayoutOption[] options) {
		float h = options.Where(o => o.height > 0).Select(o => o.height).DefaultIfEmpty(20).First();
		Rect area = areas.Count > 0 ? areas.Peek() : new Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height);
		bool row = across.Count > 0 && across.Peek();
		Rect r = new Rect(area.x + cursor.x, area.y + cursor.y, row ? 100 : area.width - cursor.x, h);
		if (row) cursor.x += 100; else cursor.y += h;
		return r;
	}
	public static GUILayoutOption Height(float height) { return new GUILayoutOption { height = height }; }
	public static void BeginArea(Rect screenRect) { areas.Push(screenRect); cursor = Vector2.zero; }
	public static void EndArea() { if (areas.Count > 0) areas.Pop(); cursor = Vector2.zero; }
	public static void BeginHorizontal(params GUILayoutOption[] options) { across.Push(true); }
	public static void EndHorizontal() { if (across.Count > 0) across.Pop(); cursor.x = 0; cursor.y += 20; }
	public static void BeginVertical(params GUILayoutOption[] options) { across.Push(false); }
	public static void EndVertical() { if (across.Count > 0) across.Pop(); }
	/// <summary>
	/// The scroll position comes back unchanged, and nothing inside the view is clipped or
	/// scrolled, unlike Unity's scroll view.
	/// </summary>
	public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical, GUIStyle horizontalScrollbar, GUIStyle verticalScrollbar, params GUILayoutOption[] options) { return scrollPosition; }
	public static void EndScrollView() { }
	public static void Space(float pixels) { if (across.Count > 0 && across.Peek()) cursor.x += pixels; else cursor.y += pixels; }
	public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Pressed(GUI.Record("Button", Next(options), text, null)); }
	public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return Button(text, options); }
	public static bool Button(GUIContent content, GUIStyle style, params GUILayoutOption[] options) {
		Gui.Widget w = GUI.Record("Button", Next(options), content.text, content.image);
		if (w.rect.Contains(new Vector2(Input.mouse.x, UnityEngine.Screen.height - Input.mouse.y))) GUI.tooltip = content.tooltip ?? "";
		return GUI.Pressed(w);
	}
	public static void Label(string text, params GUILayoutOption[] options) { GUI.Record("Label", Next(options), text, null); }
	public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { Label(text, options); }
	public static void Label(Texture image, params GUILayoutOption[] options) { GUI.Record("Label", Next(options), null, image); }
	public static void Label(GUIContent content, params GUILayoutOption[] options) { GUI.Record("Label", Next(options), content.text, content.image); }
}
}

namespace StandIn {
using UnityEngine;
// What OnGUI drew in the last frame, and the start's input to the next one.
public static class Gui {
	public class Widget {
		public string kind, text, texture;
		public Rect rect;
		public float alpha;
		public override string ToString() {
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} [{1:0},{2:0} {3:0}x{4:0}] \"{5}\"{6}{7}", kind, rect.x, rect.y, rect.width, rect.height,
				text.Replace("\n", "\\n"), texture == null ? "" : " texture=" + texture, alpha < 1 ? string.Format(System.Globalization.CultureInfo.InvariantCulture, " alpha={0:0.##}", alpha) : "");
		}
	}
	internal static List<Widget> drawing = new List<Widget>();
	public static List<Widget> drawn = new List<Widget>();
	internal static int lastTextFields;
	// A caption or texture name to press, a click point (GUI coordinates, origin top left), text to type.
	public static string press;
	public static Vector2? click;
	public static string typed;
}
}

namespace UnityEngine.UI {
	// The game's scripts import this namespace without using a member of it.
	public static class Namespace { }
}
