/*
 * Finds a named clip on the owner's Animation component and limits it to a child transform given
 * by path, optionally including that transform's descendants, then finishes the state right away.
 * The action silently does nothing if the target object, its Animation component or the named clip
 * is missing.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Animation)]
	[Tooltip("Play an animation on a subset of the hierarchy. E.g., A waving animation on the upper body.")]
	public class AddMixingTransform : FsmStateAction
	{
		[RequiredField]
		[CheckForComponent(typeof(Animation))]
		[Tooltip("The GameObject playing the animation.")]
		public FsmOwnerDefault gameObject;

		[RequiredField]
		[Tooltip("The name of the animation to mix. NOTE: The animation should already be added to the Animation Component on the GameObject.")]
		public FsmString animationName;

		[RequiredField]
		[Tooltip("The mixing transform. E.g., root/upper_body/left_shoulder")]
		public FsmString transform;

		[Tooltip("If recursive is true all children of the mix transform will also be animated.")]
		public FsmBool recursive;

		public override void Reset()
		{
			gameObject = null;
			animationName = string.Empty;
			transform = string.Empty;
			recursive = true;
		}

		public override void OnEnter()
		{
			DoAddMixingTransform();
			
			Finish();
		}

		void DoAddMixingTransform()
		{
			var go = Fsm.GetOwnerDefaultTarget(gameObject);
			if (go == null)
			{
				return;
			}
			
			var animation = go.GetComponent<Animation>();
			if (animation == null)
			{
				return;
			}
			
			// Indexing the Animation by name yields null when no clip of that name has been added,
			// which ends the action without effect.
			var state = animation[animationName.Value];
			if (state == null)
			{
				return;
			}
			
			// The path is resolved relative to the owner's transform as a slash-separated child
			// path.
			var mixingTransform = go.transform.Find(transform.Value);
			
			state.AddMixingTransform(mixingTransform, recursive.Value);
		}
	}
}
