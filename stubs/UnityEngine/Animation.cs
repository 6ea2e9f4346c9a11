// Part of the Unity engine stand-in (plain, nothing is animated): Animator, Animation, AnimationState, AnimationClip, StateMachineBehaviour.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AnimationClip : Object { }

	/// <summary>Animator parameters (bools, triggers, floats, ints), the state set by CrossFade or Play, and layer weights.</summary>
	public sealed class Animator : Behaviour
	{
		sealed class State
		{
			public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
			public readonly Dictionary<string, float> floats = new Dictionary<string, float>();
			public readonly Dictionary<string, int> ints = new Dictionary<string, int>();
			public readonly Dictionary<int, string> states = new Dictionary<int, string>();
			public readonly Dictionary<int, float> weights = new Dictionary<int, float>();
		}

		PerInstance<State> state;

		// A copy made by Instantiate starts from the defaults, as Unity's does.
		State S { get { return PerInstance<State>.Get(ref state, this, old => new State()); } }

		public void SetBool(string name, bool value) { S.bools[name] = value; }
		public bool GetBool(string name) { return S.bools.TryGetValue(name, out bool b) && b; }

		/// <summary>Set until ResetTrigger (no transition consumes it here); GetBool reads it.</summary>
		public void SetTrigger(string name) { S.bools[name] = true; }
		public void ResetTrigger(string name) { S.bools[name] = false; }

		public void SetFloat(string name, float value) { S.floats[name] = value; }
		public float GetFloat(string name) { return S.floats.TryGetValue(name, out float f) ? f : 0f; }

		public void SetInteger(string name, int value) { S.ints[name] = value; }
		public int GetInteger(string name) { return S.ints.TryGetValue(name, out int i) ? i : 0; }

		/// <summary>The state becomes the layer's current state at once (layer -1 means the base layer).</summary>
		public void CrossFade(string stateName, float transitionDuration, int layer = -1, float normalizedTime = float.NegativeInfinity)
		{
			S.states[layer < 0 ? 0 : layer] = stateName;
		}

		public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
		{
			CrossFade(stateName, 0f, layer, normalizedTime);
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo(S.states.TryGetValue(layerIndex, out string name) ? name : null);
		}

		/// <summary>The base layer weighs 1 and the others 0 until set.</summary>
		public void SetLayerWeight(int layerIndex, float weight) { S.weights[layerIndex] = weight; }
		public float GetLayerWeight(int layerIndex) { return S.weights.TryGetValue(layerIndex, out float w) ? w : layerIndex == 0 ? 1f : 0f; }
	}

	public struct AnimatorStateInfo
	{
		readonly string stateName;

		internal AnimatorStateInfo(string stateName) { this.stateName = stateName; }

		public bool IsName(string name) { return stateName != null && stateName == name; }
	}

	/// <summary>The legacy Animation component: clips by name, each with its AnimationState.</summary>
	public sealed class Animation : Behaviour
	{
		PerInstance<List<AnimationState>> state;

		// A copy made by Instantiate has the same clips, with fresh states.
		List<AnimationState> States
		{
			get
			{
				return PerInstance<List<AnimationState>>.Get(ref state, this, old =>
					old == null ? new List<AnimationState>() : old.ConvertAll(s => new AnimationState(s.clip, s.name)));
			}
		}

		public AnimationClip clip;

		/// <summary>The state of the clip added under this name, or null.</summary>
		public AnimationState this[string name] { get { return States.Find(s => s.name == name); } }

		public void AddClip(AnimationClip clip, string newName)
		{
			States.RemoveAll(s => s.name == newName);
			States.Add(new AnimationState(clip, newName));
			if (this.clip == null) this.clip = clip;
		}

		public bool isPlaying { get { return States.Exists(s => s.enabled); } }

		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }

		/// <summary>Plays the default clip.</summary>
		public bool Play() { return clip != null && Play(States.Find(s => s.clip == clip)?.name ?? ""); }

		/// <summary>Plays the named clip alone; false when there is no such clip.</summary>
		public bool Play(string animation)
		{
			AnimationState target = this[animation];
			if (target == null) return false;
			foreach (AnimationState s in States) s.enabled = s == target;
			return true;
		}
	}

	public sealed class AnimationState
	{
		readonly List<KeyValuePair<Transform, bool>> mixing = new List<KeyValuePair<Transform, bool>>();

		internal AnimationState(AnimationClip clip, string name) { this.clip = clip; this.name = name; }

		public string name { get; set; }
		public AnimationClip clip { get; private set; }

		/// <summary>True while this clip plays.</summary>
		public bool enabled { get; set; }

		/// <summary>Animates only this transform (and, when recursive, its children).</summary>
		public void AddMixingTransform(Transform mix, bool recursive = true)
		{
			if (mix != null) mixing.Add(new KeyValuePair<Transform, bool>(mix, recursive));
		}

		/// <summary>Stand-in only: the mixing transforms added, each with its recursive flag.</summary>
		public IList<KeyValuePair<Transform, bool>> mixingTransforms { get { return mixing.AsReadOnly(); } }
	}

	/// <summary>A script on an Animator state (a ScriptableObject in Unity).</summary>
	public abstract class StateMachineBehaviour : Object { }
}
