/*
 * PlayMaker action that sets the color of a tk2d animated sprite on the target or one of its
 * children. It does this once on entering the state, or every frame while EveryFrame is true.
 */
using HutongGames.PlayMaker;

#region Using Statements
using UnityEngine;
#endregion



namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Renderer)]
	[Tooltip("Change the color of TK2D Animated sprite.")]
	public class PM_TK2D_SetColor : FsmStateAction
	{
		[RequiredField]
		public FsmOwnerDefault gameObject;
		
		[RequiredField]
		public FsmColor mColor;
		
		
		
		tk2dAnimatedSprite sprite;
		GameObject go;
		
		public FsmBool EveryFrame;
		
		public override void Reset()
		{
			gameObject = null;	
		}
		
		public override void OnEnter()
		{
			go = Fsm.GetOwnerDefaultTarget(gameObject);
			// Returns without calling Finish when no target is found, so the action stays running.
			if (go == null)
				return;
		
			// Looks on the target first, then its children.
			sprite = go.GetComponentInChildren<tk2dAnimatedSprite>();
			
			Do();
			
			if (!EveryFrame.Value)
				Finish();
		}
		
		void Do()
		{
			if (sprite)
				sprite.color = mColor.Value;
		}
		
		
		public override void OnUpdate()
		{
			if (EveryFrame.Value)
				Do();
		}
	}
}
