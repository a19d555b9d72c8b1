/*
 * Each LateUpdate, moves this object's x to follow the camera by a scale factor around a reference
 * x. Until SetPositionOfCenter is called, a -5000 offset keeps it far away.
 */
using UnityEngine;

public class BackgroundSync : MonoBehaviour {

	public float scl = 0.5f;
	private float psx; //player x
	
	public bool isASegment = true;
	private float currentBGXPos;
	
	private Transform mTrans;
	
	public Transform cam;
	
	void Start () {
	mTrans = transform;
	psx = 0;
	currentBGXPos = XiniOffset = -5000;
	tempPos = Vector3.one*5000;
	}
	
	Vector3 tempPos;
	
	float XiniOffset;
	
	void LateUpdate () {
	
		// With scl 0.5, psx 100 and the camera at 140, x = 100 - 0.5*40 = 80.
		currentBGXPos = XiniOffset  + (psx - (scl * (psx-cam.position.x)));
		
		
		tempPos = mTrans.position;
		
		tempPos.x = currentBGXPos;
		
		mTrans.position = tempPos;
	}
	
	public void SetPositionOfCenter(float tpsx)
	{
		XiniOffset = 0;
	
	psx = tpsx;
	}
}
