// Stand-in for the Unity engine (UnityEngine.dll): immediate-mode GUI. What one OnGUI pass drew is kept for the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill, ScaleToFit }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleCenter, MiddleRight }
	public enum FontStyle { Bold, BoldAndItalic }

	public class Font : Object {}

	public class GUIStyleState
	{
		public Color textColor = Color.black;
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
		public float fixedWidth;
		public int fontSize;
		public FontStyle fontStyle;
		public TextAnchor alignment;
		public Font font;
		public GUIStyle() {}
	}

	public static class GUI
	{
		// One thing drawn: its kind (texture, label, field), the texture's name or the text, its rect in screen pixels.
		public struct Drawn
		{
			public string kind;
			public string text;
			public Rect rect;
			public override string ToString()
			{
				return string.Format("{0}: {1} {2} {3} {4} {5}", kind, text, Mathf.RoundToInt(rect.x), Mathf.RoundToInt(rect.y), Mathf.RoundToInt(rect.width), Mathf.RoundToInt(rect.height));
			}
		}

		public static List<Drawn> drawn = new List<Drawn>();
		static Vector2 s_vFocus = new Vector2(-1, -1);
		static string s_strTyped;

		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color color = Color.white;

		internal static void Reset()
		{
			drawn = new List<Drawn>();
			s_vFocus = new Vector2(-1, -1);
			s_strTyped = null;
		}

		internal static void BeginPass()
		{
			drawn = new List<Drawn>();
			matrix = Matrix4x4.identity;
			color = Color.white;
			if (Input.GetMouseButtonDown(0)) s_vFocus = Pointer();
		}

		// Text typed by the host into the focused field; '\b' deletes a character.
		public static void Type(string text) { s_strTyped = (s_strTyped ?? "") + text; }

		static Vector2 Pointer() { return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y); }

		internal static Rect ToScreen(Rect rc)
		{
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(rc.x, rc.y, 0));
			Vector3 b = matrix.MultiplyPoint3x4(new Vector3(rc.xMax, rc.yMax, 0));
			return new Rect(Mathf.Min(a.x, b.x), Mathf.Min(a.y, b.y), Mathf.Abs(b.x - a.x), Mathf.Abs(b.y - a.y));
		}

		internal static void Record(string kind, string text, Rect rc)
		{
			Drawn d = new Drawn();
			d.kind = kind;
			d.text = text;
			d.rect = ToScreen(rc);
			drawn.Add(d);
		}

		public static void DrawTexture(Rect position, Texture image) { DrawTexture(position, image, ScaleMode.StretchToFill); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image, scaleMode, true); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { DrawTexture(position, image, scaleMode, alphaBlend, 0); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			if (image != null) Record("texture", image.name, position);
		}

		public static void Label(Rect position, string text, GUIStyle style) { Record("label", text, position); }

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			if (style.normal.background != null) DrawTexture(position, style.normal.background);
			if (text.Length > 0 || style.normal.background == null) Record("label", text, position);
			return Released(position);
		}

		/// <summary>
		/// True on a left-button release over the rect even when the press began elsewhere, while
		/// Unity's button reacts only to a click that starts on it.
		/// </summary>
		static bool Released(Rect position)
		{
			return Input.GetMouseButtonUp(0) && ToScreen(position).Contains(Pointer());
		}

		public static string TextField(Rect position, string text, int maxLength)
		{
			if (s_strTyped != null && ToScreen(position).Contains(s_vFocus))
			{
				foreach (char ch in s_strTyped)
					text = ch != '\b' ? (text ?? "") + ch : string.IsNullOrEmpty(text) ? text : text.Substring(0, text.Length - 1);
				s_strTyped = null;
				if (text.Length > maxLength) text = text.Substring(0, maxLength);
			}
			Record("field", text, position);
			return text;
		}
	}

	public enum EventType { Repaint }

	// OnGUI runs once a frame here, as its repaint.
	public class Event
	{
		public EventType type = EventType.Repaint;
		public static Event current = new Event();
	}

	public static class GUIUtility
	{
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint)
		{
			Vector3 pivot = new Vector3(pivotPoint.x, pivotPoint.y, 0);
			GUI.matrix = Matrix4x4.TRS(pivot, Quaternion.identity, new Vector3(scale.x, scale.y, 1)) * Matrix4x4.TRS(-pivot, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}

	public static class Graphics
	{
		public static void DrawTexture(Rect screenRect, Texture texture, Rect sourceRect, int leftBorder, int rightBorder, int topBorder, int bottomBorder)
		{
			// Draws the whole texture into the rect and ignores sourceRect and the borders, which
			// Unity uses to take part of the texture and keep its edges unscaled.
			GUI.DrawTexture(screenRect, texture);
		}
	}
}
