/*
 * Forces a garbage collection once every 250 rendered frames.
 */
using UnityEngine;
using System;

public class MEmo : MonoBehaviour {
	

	void Start () {
	}
	
	void Update () {
	
		if(Time.frameCount % 250 == 0)
		{
		System.GC.Collect();
		}
	}
}
