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
			// If no target resolves, the action neither colours nor finishes.
			go = Fsm.GetOwnerDefaultTarget(gameObject);
			if (go == null)
				return;
		
			// Only the target itself is searched, not its children.
			sprite = go.GetComponent<tk2dAnimatedSprite>();
			
			Do();
			
			// With EveryFrame set the action stays running and reapplies the colour in OnUpdate.
			if (!EveryFrame.Value)
				Finish();
		}
		
		void Do()
		{
			sprite.color = mColor.Value;
		}
		
		
		public override void OnUpdate()
		{
			if (EveryFrame.Value)
				Do();
		}
	}
}
