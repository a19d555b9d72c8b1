using UnityEngine;

public class HeroMovement : MonoBehaviour {

	[System.Serializable]
	public class Movement
	{
	public float runSpeed = 7;
	// Scroll-speed bonuses scale the run; 1 is the normal speed.
	public float bonusSpeed = 1;
	public float gravity = 90;
	}
	
	public Movement movement = new Movement();
	
	void Update () {
	
		transform.Translate(Vector3.right * movement.runSpeed * movement.bonusSpeed * Time.deltaTime);
	}
}
