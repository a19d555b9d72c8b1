/*
 * Forwards applicationWillResignActive by invoking the method named Meho on mTo.
 */
using UnityEngine;

public class XORMessageReceiver : MonoBehaviour {

	public MonoBehaviour mTo;
	public string Meho;
	
	void Start(){}
	
	public void applicationWillResignActive()
	{
		mTo.Invoke(Meho, 0.0f);
	}
}
