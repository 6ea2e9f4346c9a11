// Part of the Unity engine stand-in (plain, nothing is animated): Animator, Animation, AnimationState, AnimationClip, StateMachineBehaviour.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AnimationClip : Object { }

	/// <summary>Animator parameters (bools and triggers), the state set by CrossFade, and layer weights.</summary>
	public sealed class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		readonly Dictionary<int, string> states = new Dictionary<int, string>();
		readonly Dictionary<int, float> weights = new Dictionary<int, float>();

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool b) && b; }

		/// <summary>Set until a transition consumes it (none does here); GetBool reads it.</summary>
		public void SetTrigger(string name) { bools[name] = true; }


		/// <summary>The state becomes the layer's current state at once (layer -1 means the base layer).</summary>
		public void CrossFade(string stateName, float transitionDuration, int layer = -1, float normalizedTime = float.NegativeInfinity)
		{
			states[layer < 0 ? 0 : layer] = stateName;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo(states.TryGetValue(layerIndex, out string name) ? name : null);
		}

		/// <summary>The base layer weighs 1 and the others 0 until set.</summary>
		public void SetLayerWeight(int layerIndex, float weight) { weights[layerIndex] = weight; }
		public float GetLayerWeight(int layerIndex) { return weights.TryGetValue(layerIndex, out float w) ? w : layerIndex == 0 ? 1f : 0f; }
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
		readonly List<AnimationState> States = new List<AnimationState>();

		/// <summary>The state of the clip added under this name, or null.</summary>
		public AnimationState this[string name] { get { return States.Find(s => s.name == name); } }

		public void AddClip(AnimationClip clip, string newName)
		{
			States.RemoveAll(s => s.name == newName);
			States.Add(new AnimationState(clip, newName));
		}

	}

	public sealed class AnimationState
	{
		readonly List<KeyValuePair<Transform, bool>> mixing = new List<KeyValuePair<Transform, bool>>();

		internal AnimationState(AnimationClip clip, string name) { this.clip = clip; this.name = name; }

		public string name { get; set; }
		public AnimationClip clip { get; private set; }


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
