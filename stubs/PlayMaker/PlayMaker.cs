// Stand-in for the PlayMaker plug-in (HutongGames.PlayMaker and PlayMakerFSM): not the plug-in; only the
// members the game's scripts call. A PlayMakerFSM holds named variables and runs the actions of its
// active state: OnEnter once, then OnUpdate each frame until the action calls Finish.
using System;
using System.Collections.Generic;
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker
{
	public enum ActionCategory
	{
		Animation,
		Renderer
	}

	public class ActionCategoryAttribute : Attribute
	{
		public ActionCategoryAttribute(ActionCategory category)
		{
		}
	}

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string text)
		{
		}
	}

	public class RequiredFieldAttribute : Attribute
	{
	}

	public abstract class FsmStateAction
	{
		internal bool mFinished;

		public Fsm Fsm { get; internal set; }

		public virtual void Reset()
		{
		}

		public virtual void OnEnter()
		{
		}

		public virtual void OnUpdate()
		{
		}

		public void Finish()
		{
			mFinished = true;
		}
	}

	public class Fsm
	{
		internal GameObject mOwner;

		// The FSM's own GameObject, unless the action specifies another.
		public GameObject GetOwnerDefaultTarget(FsmOwnerDefault ownerDefault)
		{
			return ownerDefault != null && ownerDefault.GameObject != null ? ownerDefault.GameObject : mOwner;
		}
	}

	public class FsmOwnerDefault
	{
		public GameObject GameObject;
	}

	public class FsmString
	{
		public string Value;

		public static implicit operator FsmString(string value)
		{
			return new FsmString { Value = value };
		}
	}

	public class FsmBool
	{
		public bool Value;
	}

	public class FsmInt
	{
		public int Value;
	}

	public class FsmColor
	{
		public Color Value;
	}

	/// <summary>
	/// The same name gives the same variable, so a value set by one script is read by another.
	/// </summary>
	public class FsmVariables
	{
		Dictionary<string, FsmBool> mBools = new Dictionary<string, FsmBool>();
		Dictionary<string, FsmInt> mInts = new Dictionary<string, FsmInt>();

		public FsmBool GetFsmBool(string name)
		{
			if (!mBools.ContainsKey(name))
				mBools[name] = new FsmBool();
			return mBools[name];
		}

		public FsmInt GetFsmInt(string name)
		{
			if (!mInts.ContainsKey(name))
				mInts[name] = new FsmInt();
			return mInts[name];
		}
	}
}

public class PlayMakerFSM : MonoBehaviour
{
	public FsmVariables FsmVariables = new FsmVariables();

	Fsm mFsm = new Fsm();
	FsmStateAction[] mActions = new FsmStateAction[0];

	/// <summary>
	/// Makes a state of these actions the active one and enters it.
	/// </summary>
	public void EnterState(params FsmStateAction[] actions)
	{
		mFsm.mOwner = gameObject;
		mActions = actions;
		foreach (FsmStateAction action in actions)
		{
			action.Fsm = mFsm;
			action.mFinished = false;
			action.OnEnter();
		}
	}

	void Update()
	{
		foreach (FsmStateAction action in mActions)
			if (!action.mFinished)
				action.OnUpdate();
	}
}
