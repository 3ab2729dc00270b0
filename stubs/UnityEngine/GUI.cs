// Stand-in for the Unity engine: the immediate-mode GUI, which only keeps what each frame draws.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter }

	public enum EventType { Layout, Repaint }

	/// <summary>The event that OnGUI runs for; the stand-in runs OnGUI once a frame, for Repaint.</summary>
	public class Event
	{
		public EventType type = EventType.Repaint;
		public static readonly Event current = new Event();
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
		public bool wordWrap;
		public TextAnchor alignment;
	}

	public class GUISkin
	{
		public Font font;
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static Color color = Color.white;
		public static int depth;
		/// <summary>What this frame drew, in order: "label: text", "button: text [rect]", "slider: value [rect]", "texture: name aAlpha".</summary>
		public static readonly List<string> drawn = new List<string>();

		internal static void BeginFrame()
		{
			drawn.Clear();
			color = Color.white;
		}

		public static void Label(Rect position, string text) { drawn.Add("label: " + text); }
		public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }

		/// <summary>True when this frame's click lies inside the rectangle.</summary>
		public static bool Button(Rect position, string text)
		{
			drawn.Add("button: " + text + " " + position);
			return Input.click.HasValue && position.Contains(Input.click.Value);
		}

		/// <summary>A click inside sets the value at that point along the slider.</summary>
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			if (Input.click.HasValue && position.Contains(Input.click.Value))
			{
				value = leftValue + (Input.click.Value.x - position.x) / position.width * (rightValue - leftValue);
			}
			drawn.Add("slider: " + value.ToString(CultureInfo.InvariantCulture) + " " + position);
			return value;
		}

		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords)
		{
			drawn.Add("texture: " + (image == null ? "none" : image.name) + " a" + color.a.ToString("0.#", CultureInfo.InvariantCulture));
		}
	}
}
