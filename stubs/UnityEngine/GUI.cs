// Stand-in for the Unity 4 engine (UnityEngine): immediate-mode GUI. Nothing is drawn: what the
// scripts show is kept, in order, for the host to print, and the host's clicks come back as buttons.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		static GUISkin current;
		static readonly GUISkin standard = new GUISkin();
		internal static List<string> shown = new List<string>(), drawing = new List<string>();
		internal static int click, clicking, buttons;

		public static GUISkin skin { get { return current ?? standard; } set { current = value; } }
		public static int depth;

		internal static void Begin()
		{
			drawing = new List<string>();
			clicking = click;
			click = 0;
			buttons = 0;
		}

		internal static void End() { shown = drawing; }

		internal static void Show(string text, GUIStyle style)
		{
			string s = text != "" ? text : style != null ? style.name : "";
			if (s != "") drawing.Add(s);
		}

		// Um botão é verdadeiro no OnGUI do frame depois do clique do host.
		internal static bool Button(string text, GUIStyle style)
		{
			buttons++;
			drawing.Add("[" + buttons + "] " + (text != "" ? text : (style ?? skin.button).name));
			return buttons == clicking;
		}
	}

	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void FlexibleSpace() { }
		public static void Label(string text, params GUILayoutOption[] options) { GUI.Show(text, null); }
		public static void Label(Texture2D image, params GUILayoutOption[] options) { GUI.Show(image != null ? image.name : "", null); }
		public static void Box(string text, params GUILayoutOption[] options) { GUI.Show(text, null); }
		public static void Box(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Show(text, style); }
		public static string TextArea(string text, params GUILayoutOption[] options) { GUI.Show(text, null); return text; }
		public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Button(text, null); }
		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return GUI.Button(text, style); }
		/// <summary>
		/// The size is dropped: these return empty options that nothing reads, whereas Unity's
		/// options carry the value into the layout.
		/// </summary>
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
		public static GUILayoutOption ExpandWidth(bool expand) { return new GUILayoutOption(); }
		public static GUILayoutOption ExpandHeight(bool expand) { return new GUILayoutOption(); }
	}

	public class GUILayoutOption { }

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle { name = "label" };
		public GUIStyle button = new GUIStyle { name = "button" };
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class Texture2D : Object { }
}
