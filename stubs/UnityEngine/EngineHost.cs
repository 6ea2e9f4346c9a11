// Part of the Unity engine stand-in (plain): the player loop the host drives. It keeps the scene's objects,
// wakes and starts behaviours, steps frames (FixedUpdate, Update, Invoke timers, coroutines, LateUpdate,
// OnGUI, end-of-frame coroutines), clones and destroys objects, and hands each loaded scene to the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Called by Application.LoadLevel with the new scene's name, after the old scene is cleared,
		/// so the host lays that scene's objects.</summary>
		public static Action<string> SceneLoaded;

		/// <summary>Set by Application.Quit: the host ends its run.</summary>
		public static bool quitRequested;

		/// <summary>Exceptions thrown by scripts the engine called; logged and kept, as the player goes on.</summary>
		public static readonly List<Exception> errors = new List<Exception>();

		/// <summary>True while a component's constructor and field initializers run, where Unity refuses
		/// engine calls such as PlayerPrefs.</summary>
		internal static bool constructing;

		internal static Component Construct(Type type)
		{
			constructing = true;
			try { return (Component)Activator.CreateInstance(type, true); }
			finally { constructing = false; }
		}

		/// <summary>A prefab or other asset: not in the scene, so nothing finds or runs it until it is cloned.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name, true); }

		/// <summary>Every object of the scene, active or not (the host's view; scripts use Find).</summary>
		public static GameObject[] SceneObjects() { return objects.ToArray(); }

		/// <summary>Clears the scene, timers, input, time and the kept objects, for a clean start.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) Destroy(go);
			objects.Clear();
			coroutines.Clear();
			errors.Clear();
			quitRequested = false;
			SceneLoaded = null;
			Time.Reset();
			Input.Reset();
			Resources.assets.Clear();
			Application.loadedLevelName = "";
			Application.loadedLevel = -1;
		}

		/// <summary>One frame of dt seconds (scaled by Time.timeScale).</summary>
		public static void Step(float dt = 0.02f)
		{
			Time.Advance(dt);
			List<Behaviour> live = Live();
			foreach (Behaviour b in live)
			{
				if (b.started || !Runs(b)) continue;
				b.started = true;
				Call(b, "Start", null);
			}
			foreach (Behaviour b in live) if (b.started && Runs(b)) Call(b, "FixedUpdate", null);
			foreach (Behaviour b in live) if (b.started && Runs(b)) Call(b, "Update", null);
			foreach (Behaviour b in live) if (b is MonoBehaviour m && !m.destroyed && m.owner.activeInHierarchy) RunInvokes(m);
			Resume(false);
			foreach (Behaviour b in live) if (b.started && Runs(b)) Call(b, "LateUpdate", null);
			foreach (Behaviour b in live)
			{
				if (!b.started || !Runs(b)) continue;
				GUILayout.BeginArea();
				Call(b, "OnGUI", null);
			}
			Resume(true);
			Input.EndFrame();
		}

		/// <summary>Steps frames for the given seconds of real time (a paused game still takes them).</summary>
		public static void Run(float seconds, float dt = 0.02f)
		{
			float end = Time.unscaledTime + seconds;
			while (Time.unscaledTime < end - 0.0001f && !quitRequested) Step(dt);
		}

		/// <summary>A left click on a scene object: the mouse is down this frame and the object gets OnMouseDown.</summary>
		public static void MouseDownOn(GameObject go)
		{
			Input.mouseDown[0] = true;
			go.SendMessage("OnMouseDown");
		}

		static bool Runs(Behaviour b) { return !b.destroyed && b.enabled && b.owner.activeInHierarchy; }

		static List<Behaviour> Live()
		{
			List<Behaviour> live = new List<Behaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray()) if (c is Behaviour b && b.enabled) live.Add(b);
			}
			return live;
		}

		static void RunInvokes(MonoBehaviour m)
		{
			foreach (MonoBehaviour.Pending p in m.invokes.ToArray())
			{
				while (p.due <= Time.time + 0.00001f && m.invokes.Contains(p) && !m.destroyed)
				{
					if (p.repeat > 0f) p.due += p.repeat; else m.invokes.Remove(p);
					Call(m, p.method, null);
					if (p.repeat <= 0f) break;
				}
			}
		}

		/// <summary>Finds a method by name on the component's type or its bases, private ones too.</summary>
		static MethodInfo Find(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
				}
			}
			methods[(type, name)] = found;
			return found;
		}

		/// <summary>Calls a message method; an exception is logged, as the player does, and kept in errors.</summary>
		internal static bool Call(Component c, string name, object arg)
		{
			MethodInfo m = Find(c.GetType(), name);
			if (m == null) return false;
			try
			{
				object[] args = m.GetParameters().Length == 1 ? new[] { arg } : null;
				object result = m.Invoke(c, args);
				if (result is IEnumerator routine && c is MonoBehaviour mb) StartCoroutine(mb, routine);
			}
			catch (TargetInvocationException e)
			{
				errors.Add(e.InnerException);
				Debug.LogError(e.InnerException);
			}
			return true;
		}

		internal static void Wake(Component c)
		{
			if (!(c is Behaviour b) || b.awoken) return;
			b.awoken = true;
			Call(b, "Awake", null);
			if (b.enabled && !b.destroyed) Call(b, "OnEnable", null);
		}

		internal static void ActivationChanged(GameObject go, bool nowActive)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is Behaviour b)) continue;
				if (nowActive) { if (!b.awoken) Wake(b); else if (b.enabled) Call(b, "OnEnable", null); }
				else if (b.awoken && b.enabled) Call(b, "OnDisable", null);
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) ActivationChanged(child.gameObject, nowActive);
			if (!nowActive) coroutines.RemoveAll(r => r.owner.owner == go);
		}

		internal static void Destroy(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
				foreach (Component c in go.components.ToArray()) if (c is Behaviour b && b.awoken) Call(b, "OnDestroy", null);
				foreach (Component c in go.components) c.destroyed = true;
				go.destroyed = true;
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				objects.Remove(go);
				coroutines.RemoveAll(r => r.owner.owner == go);
			}
			else if (obj is Transform t) Destroy(t.gameObject);
			else if (obj is Component comp)
			{
				if (comp is Behaviour b && b.awoken) Call(b, "OnDestroy", null);
				comp.destroyed = true;
				comp.owner.components.Remove(comp);
				coroutines.RemoveAll(r => r.owner == comp);
			}
			else obj.destroyed = true;
		}

		/// <summary>Application.LoadLevel: the objects not kept go (OnDestroy first), then the host lays the new scene.</summary>
		internal static void LoadScene(string sceneName)
		{
			List<GameObject> leaving = objects.FindAll(go => go.transform.parent == null && !go.keptOnLoad);
			foreach (GameObject go in leaving) Destroy(go);
			SceneLoaded?.Invoke(sceneName);
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original is GameObject go)
			{
				Dictionary<Object, Object> map = new Dictionary<Object, Object>();
				GameObject copy = CloneTree(go, null, map);
				copy.name = go.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> pair in map)
					if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
				if (position.HasValue) copy.transform.position = position.Value;
				if (rotation.HasValue) copy.transform.rotation = rotation.Value;
				if (copy.activeInHierarchy) WakeTree(copy);
				return copy;
			}
			if (original is Component component)
			{
				GameObject copy = (GameObject)Clone(component.gameObject, position, rotation);
				return copy.GetComponent(component.GetType());
			}
			return (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.SetActive(false);
			copy.tag = source.tag;
			copy.layer = source.layer;
			map[source] = copy;
			map[source.transform] = copy.transform;
			if (parent != null) copy.transform.SetParent(parent, false);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component made = Construct(c.GetType());
				made.gameObject = copy;
				copy.components.Add(made);
				map[c] = made;
			}
			foreach (Transform child in source.transform.children) CloneTree(child.gameObject, copy.transform, map);
			copy.SetActiveQuiet(source.activeSelf);
			return copy;
		}

		static void WakeTree(GameObject go)
		{
			if (!go.activeSelf) return;
			foreach (Component c in go.components.ToArray()) Wake(c);
			foreach (Transform child in go.transform.children.ToArray()) WakeTree(child.gameObject);
		}

		/// <summary>Copies the serialized fields (public or [SerializeField]; arrays element by element), as Unity does;
		/// references into the cloned tree point to the copies. Other fields keep the copy's own defaults.</summary>
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour fb) ((Behaviour)to).enabled = fb.enabled;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					object value = f.GetValue(from);
					if (value is Array array && !f.FieldType.IsValueType)
					{
						Array copy = (Array)array.Clone();
						for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
						value = copy;
					}
					f.SetValue(to, Remap(value, map));
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			return value is Object o && map.TryGetValue(o, out Object mapped) ? mapped : value;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner };
			c.stack.Push(routine);
			Advance(c);
			if (!c.done) coroutines.Add(c);
			return c;
		}

		/// <summary>Resumes the coroutines waiting for this phase: null and WaitForSeconds in the frame, WaitForEndOfFrame at its end.</summary>
		static void Resume(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || c.owner.destroyed || !coroutines.Contains(c)) continue;
				object wait = c.waitingFor;
				bool ready = wait is WaitForEndOfFrame ? endOfFrame
					: wait is WaitForSeconds w ? !endOfFrame && Time.time >= c.resumeAt - 0.00001f
					: wait is Coroutine inner ? inner.done
					: !endOfFrame;
				if (!ready) continue;
				Advance(c);
				if (c.done) coroutines.Remove(c);
			}
		}

		static void Advance(Coroutine c)
		{
			while (c.stack.Count > 0)
			{
				bool more;
				try { more = c.stack.Peek().MoveNext(); }
				catch (Exception e)
				{
					errors.Add(e);
					Debug.LogError(e);
					c.stack.Clear();
					break;
				}
				if (!more) { c.stack.Pop(); continue; }
				object current = c.stack.Peek().Current;
				if (current is IEnumerator nested) { c.stack.Push(nested); continue; }
				c.waitingFor = current;
				if (current is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
				return;
			}
			c.done = true;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitingFor;
		internal float resumeAt;
		internal bool done;
	}
}
