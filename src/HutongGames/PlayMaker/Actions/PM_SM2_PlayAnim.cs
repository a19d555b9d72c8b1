/*
 * PlayMaker action that plays the named animation on a tk2d animated sprite of the target object.
 * It checks the object itself first, then its children, and finishes in the same frame it enters.
 */
using HutongGames.PlayMaker;

#region Using Statements
using UnityEngine;
#endregion



namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Animation)]
	[Tooltip("Play an Packed sprite anmation.")]
	public class PM_SM2_PlayAnim : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault gameObject;
		
		[RequiredField]
		public FsmString AnimName;
		
		public override void Reset()
		{
			gameObject = null;	
			AnimName = string.Empty;
		}
		
		public override void OnEnter()
		{
			DoAnimPlay();
			Finish();
		}
		
		void DoAnimPlay()
		{
			var go = Fsm.GetOwnerDefaultTarget(gameObject);
			// With no target it does nothing, though OnEnter still finishes.
			if (go == null)
				return;
		
			var sprite = go.GetComponent<tk2dAnimatedSprite>();
			if (sprite == null)
			{
				sprite = go.GetComponentInChildren<tk2dAnimatedSprite>();
			}

			
			if (sprite)
			{
				sprite.Play(AnimName.Value);
			}
			else
			{
				Debug.Log("TK2D animated sprite does not exist.");
			}
		}
	}
}
