// Part of the Unity engine stand-in (plain): the immediate-mode GUI. Nothing is drawn; a button answers the
// host's click when the click point falls inside its rectangle during OnGUI.
using System;

namespace UnityEngine
{
	public static class GUI
	{
		internal static Vector2? click;

		public static GUISkin skin;
		public static int depth;
		public static Color color = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;

		/// <summary>Host: a click at this GUI point (top-left origin) in the next frame's OnGUI.</summary>
		public static void Click(Vector2 point) { click = point; }

		internal static bool Hit(Rect rect)
		{
			if (!click.HasValue || !rect.Contains(click.Value)) return false;
			click = null;
			return true;
		}

		public static bool Button(Rect position, string text) { return Hit(position); }

		public static bool Button(Rect position, GUIContent content) { return Hit(position); }

		public static bool Button(Rect position, GUIContent content, string style) { return Hit(position); }

		public static void Box(Rect position, string text) { }

		public static void DrawTexture(Rect position, Texture image) { }
	}

	/// <summary>Lays buttons one under another from the top left: button i of an OnGUI call is at (0, 24 * i, 160, 22).</summary>
	public static class GUILayout
	{
		public const float ButtonWidth = 160f;
		public const float ButtonHeight = 22f;
		public const float RowHeight = 24f;
		static int row;

		internal static void BeginArea() { row = 0; }

		public static bool Button(string text, params GUILayoutOption[] options)
		{
			Rect rect = new Rect(0f, RowHeight * row++, ButtonWidth, ButtonHeight);
			return GUI.Hit(rect);
		}
	}

	public sealed class GUILayoutOption { }

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			Vector3 pivot = new Vector3(pivotPoint.x, pivotPoint.y, 0f);
			GUI.matrix = Matrix4x4.TRS(pivot, Quaternion.Euler(0f, 0f, angle), Vector3.one)
				* Matrix4x4.TRS(-pivot, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}

	public class GUIContent
	{
		public string text = "";
		public Texture image;

		public GUIContent() { }

		public GUIContent(string text) { this.text = text; }

		public GUIContent(Texture image) { this.image = image; }
	}

	public class GUISkin : Object { }
}
