// Plain stand-in of PlayMaker's action base (the host that runs actions): an Fsm with its owner, the
// action base, the variable types and the attributes the actions carry. A host runs an action as
// PlayMaker enters a state: set its Fsm, Reset(), set its fields, OnEnter().
using System;
using UnityEngine;

namespace HutongGames.PlayMaker
{
	/// <summary>A state machine on an owner object.</summary>
	public class Fsm
	{
		/// <summary>The object the state machine is on.</summary>
		public GameObject GameObject { get; set; }

		/// <summary>The owner when the field is unset or says so, else the object it names.</summary>
		public GameObject GetOwnerDefaultTarget(FsmOwnerDefault ownerDefault)
		{
			if (ownerDefault == null || ownerDefault.OwnerOption == OwnerDefaultOption.UseOwner)
				return GameObject;
			return ownerDefault.GameObject;
		}
	}

	/// <summary>The base of every action.</summary>
	public abstract class FsmStateAction
	{
		/// <summary>The state machine running the action; the host sets it.</summary>
		public Fsm Fsm { get; set; }

		/// <summary>True once the action has called Finish.</summary>
		public bool Finished { get; private set; }

		/// <summary>Puts the fields to their defaults.</summary>
		public virtual void Reset() { }

		/// <summary>Called when the state holding the action is entered.</summary>
		public virtual void OnEnter() { }

		public void Finish()
		{
			Finished = true;
		}
	}

	public enum OwnerDefaultOption
	{
		UseOwner,
		SpecifyGameObject,
	}

	/// <summary>A GameObject field that can stand for the owner.</summary>
	public class FsmOwnerDefault
	{
		public OwnerDefaultOption OwnerOption { get; set; }
		public GameObject GameObject { get; set; }
	}

	public class FsmString
	{
		public string Value { get; set; }

		public static implicit operator FsmString(string value)
		{
			return new FsmString { Value = value };
		}
	}

	public class FsmBool
	{
		public bool Value { get; set; }

		public static implicit operator FsmBool(bool value)
		{
			return new FsmBool { Value = value };
		}
	}

	public enum ActionCategory
	{
		Animation,
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActionCategoryAttribute : Attribute
	{
		public ActionCategoryAttribute(ActionCategory category) { Category = category; }

		public ActionCategory Category { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Field)]
	public sealed class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string text) { Text = text; }

		public string Text { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RequiredFieldAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class CheckForComponentAttribute : Attribute
	{
		public CheckForComponentAttribute(Type type) { Type = type; }

		public Type Type { get; private set; }
	}
}
