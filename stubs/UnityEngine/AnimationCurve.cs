// Part of the Unity engine stand-in: Keyframe and AnimationCurve (plain: straight lines between keys, held at the ends).
using System;

namespace UnityEngine
{
	public struct Keyframe
	{
		public float time;
		public float value;
		public float inTangent;
		public float outTangent;

		public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = 0f; outTangent = 0f; }

		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent;
		}
	}

	[Serializable]
	public class AnimationCurve
	{
		Keyframe[] points;

		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

		public AnimationCurve() : this(new Keyframe[0]) { }

		/// <summary>A copy of the keys, in time order.</summary>
		public Keyframe[] keys
		{
			get { return (Keyframe[])points.Clone(); }
			set
			{
				points = value == null ? new Keyframe[0] : (Keyframe[])value.Clone();
				Array.Sort(points, (p, q) => p.time.CompareTo(q.time));
			}
		}

		public int length { get { return points.Length; } }

		/// <summary>The value at time: linear between keys, the first or last key's value outside them, 0 with no keys.</summary>
		public float Evaluate(float time)
		{
			if (points.Length == 0) return 0f;
			if (time <= points[0].time) return points[0].value;
			for (int i = 1; i < points.Length; i++)
			{
				Keyframe p = points[i - 1], q = points[i];
				if (time <= q.time)
				{
					float span = q.time - p.time;
					return span <= 0f ? q.value : p.value + (q.value - p.value) * (time - p.time) / span;
				}
			}
			return points[points.Length - 1].value;
		}

		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			float slope = timeEnd == timeStart ? 0f : (valueEnd - valueStart) / (timeEnd - timeStart);
			return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, slope), new Keyframe(timeEnd, valueEnd, slope, 0f));
		}
	}
}
