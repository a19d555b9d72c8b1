/*
 * Ties a background to the main camera's x each frame. When MoveObj is set, it moves the object to
 * XOffsetPos plus camera x times XMovementFactor; otherwise it scrolls the material's texture
 * offset by that product plus IniXoffset.
 */
using UnityEngine;



public class JalleTix_BKScroller : MonoBehaviour {

	public float XMovementFactor;
	public bool isBack;
	
	private Transform mParent;
	
	public bool MoveObj;
	
	public float XOffsetPos;
	
	public float IniXoffset;
	public float CurrentOffset;
	
	
	private Transform mTrans;
	
	
	void Start () {
	mParent = Camera.mainCamera.transform;
	mTrans = transform;
	}
	
	void Update () {
	
		if(MoveObj)
		{
		Vector3 NewPos = mTrans.position;
		
		NewPos.x = XOffsetPos + mParent.position.x * XMovementFactor ;
		
		mTrans.position = NewPos;
		}
		else
		{
		renderer.material.mainTextureOffset = new Vector2 ( mParent.position.x * XMovementFactor +  IniXoffset, 0 );
		} 
	}
	
	public void QueueChange()
	{
	
	}
}
