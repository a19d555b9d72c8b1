/*
 * Moves the object right at vel units per second, independent of frame rate.
 */
using UnityEngine;

public class PlayerMovementTest : MonoBehaviour {
	
	public float vel = 7;
	
	void Start () {
	}
	
	
	void Update () {
	
		transform.Translate(Vector3.right * vel * Time.deltaTime);
	}
}
