// Part of the Unity engine stand-in: Rect, a GUI rectangle (x, y is the top-left corner in GUI space).
using System.Globalization;

namespace UnityEngine
{
	public struct Rect
	{
		float left, top, w, h;

		public Rect(float x, float y, float width, float height) { left = x; top = y; w = width; h = height; }
		public Rect(Vector2 position, Vector2 size) : this(position.x, position.y, size.x, size.y) { }

		public float x { get { return left; } set { left = value; } }
		public float y { get { return top; } set { top = value; } }
		public float width { get { return w; } set { w = value; } }
		public float height { get { return h; } set { h = value; } }

		/// <summary>
		/// These swap edges when the width or height is negative, unlike Unity, where xMin is x and
		/// xMax is x + width. So Contains here accepts points that Unity rejects.
		/// </summary>
		public float xMin { get { return Mathf.Min(left, left + w); } }
		public float yMin { get { return Mathf.Min(top, top + h); } }
		public float xMax { get { return Mathf.Max(left, left + w); } }
		public float yMax { get { return Mathf.Max(top, top + h); } }
		public Vector2 position { get { return new Vector2(left, top); } set { left = value.x; top = value.y; } }
		public Vector2 size { get { return new Vector2(w, h); } set { w = value.x; h = value.y; } }
		public Vector2 center { get { return new Vector2(left + w / 2f, top + h / 2f); } }

		/// <summary>Min edges inside, max edges outside, as in Unity.</summary>
		public bool Contains(Vector2 point)
		{
			return point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax;
		}

		public bool Contains(Vector3 point) { return Contains(new Vector2(point.x, point.y)); }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", left, top, w, h);
		}
	}
}
