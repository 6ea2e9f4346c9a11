// Part of the Unity engine stand-in: per-instance state for the plain parts (a helper, not a Unity type).
using System;

namespace UnityEngine
{
	/// <summary>
	/// State held in a reference (dictionaries, lists) that must not be shared after Object.Instantiate,
	/// which copies fields shallowly: a copy that finds its original's state makes its own.
	/// </summary>
	internal sealed class PerInstance<T> where T : class
	{
		readonly object holder;
		readonly T value;

		PerInstance(object holder, T value) { this.holder = holder; this.value = value; }

		/// <summary>make(null) gives fresh state; make(original's) gives the copy's.</summary>
		internal static T Get(ref PerInstance<T> slot, object holder, Func<T, T> make)
		{
			if (slot == null || !ReferenceEquals(slot.holder, holder)) slot = new PerInstance<T>(holder, make(slot?.value));
			return slot.value;
		}
	}
}
