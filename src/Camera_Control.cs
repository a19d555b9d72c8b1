using UnityEngine;

public class Camera_Control : MonoBehaviour {
	
	public Transform target; // objective to follow
	
	public float SprintOffset; // distance to add to objective
	
	public float Smoothness = 0.5f; //smooth velocity
	public float smoothCutScene = 0.5f;
	
	private Transform thisTransform; //handler
	
	private bool move; //move or not move
	
	private bool inShowCutScene = false; //show cut scene?
	
	void Start(){
	
	thisTransform = transform;
	move = true;
	
	inShowCutScene = true;
	
	// Clears the pause flag, since the camera will not move while it is set.
	JalleTix_Manager.Instance.ShowPauseMenu = false;
	}
	
	void LateUpdate(){
		
/// this method is for show the camera moving from the last bkg segment in previous row to the next one where the Player begin
	if(inShowCutScene)
	{
	
	// The opening pan decays the offset toward zero; Lerp toward zero may take long to reach it
	// exactly.
	SprintOffset = Mathf.Lerp(SprintOffset,0,smoothCutScene * Time.deltaTime);
	
		if(SprintOffset <= 0)
		{
			inShowCutScene = false;
		}	
	} /// end of cut scene section
	
	if(move && !JalleTix_Manager.Instance.ShowPauseMenu) //handler to allow lock the camera 
	{
 	//camera movement
		
 	//reference to current position
	Vector3 mTemPos = thisTransform.position; 
		
 	//smooth movement with lerp, the mTemPos float xPosition is calculated by player position (target)
	mTemPos.x = Mathf.Lerp ( mTemPos.x, target.position.x + SprintOffset , Smoothness * JalleTix_Manager.Instance.PlayerVelocity.x * Time.deltaTime);	
		
 	//if there not a problem with the calculation, assign the new position to the camera
	if(!float.IsNaN(mTemPos.x))
	thisTransform.position = mTemPos;
	}
		
	}
	
	
	// accesor for ui buttons 
	// handler to allow lock the camera 
	public void ActiveMove()
	{
	move = true;
	}
	
	// accesor for ui buttons
	// handler to allow lock the camera 
	public void UnactiveMove()
	{
	move = false;
	}
	
}
