/*
 * Queues instantiated background segments, in order, through the AddBackground methods and feeds
 * them to a UIScrollList in chunks. FillNext clears the list and adds queued segments until two
 * pieces tagged BG_Gravel or BG_Tower have been added, then removes the pieces before the last one
 * added from the queue. Between calls to Active and Unactive, Update drives the scroll position
 * from the slider's value.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScrollBackground_Manager : MonoBehaviour
{
	public UIScrollList ScrollList;
	
	public GameObject Gravel;
	public GameObject Gravel_Desert;
	public GameObject Desert;
	public GameObject Desert_Outskirt;
	public GameObject Outskirt;
	public GameObject Outskirt_Tower;
	public GameObject Tower;
	public GameObject Tower_Outskirt;
	public GameObject Outskirt_Desert;
	public GameObject Desert_Gravel;
	
	/// <summary>
	/// Segments waiting to be shown, in order; FillNext consumes them from the front.
	/// </summary>
	List<GameObject> Backgrounds;
	bool Move;
	
	public float currentScrollPos;
	
	public HeroMovement PlayerMov;
	
	public float initialScrollOffset;
	
	public UISlider BAR;
	
	void Awake()
	{
	Backgrounds = new List<GameObject>();
	}
	
	void Start ()
	{
	// Sets the starting scroll position before any movement driven by the slider.
	ScrollList.ScrollPosition = initialScrollOffset;
	}
	
	void Update ()
	{
	if(Move)
	{
	ScrollList.ScrollPosition = BAR.Value;
	}
	}
	
	public void AddBackground_Gravel()
	{
		GameObject mObj =  (GameObject)Instantiate(Gravel);
		Backgrounds.Add(mObj);
	}
	
	public void AddBackground_Gravel_Desert()
	{
		GameObject mObj =  (GameObject)Instantiate(Gravel_Desert);
		Backgrounds.Add(mObj);
	}
	
	public void AddBackground_Desert()
	{
		GameObject mObj =  (GameObject)Instantiate(Desert);
		Backgrounds.Add(mObj);
	}
	
	
	public void AddBackground_Desert_Outskirt()
	{
		GameObject mObj =  (GameObject)Instantiate(Desert_Outskirt);
		Backgrounds.Add(mObj);
	}
	
	public void AddBackground_Outskirt()
	{
		GameObject mObj =  (GameObject)Instantiate(Outskirt);
		Backgrounds.Add(mObj);
	}
	
	public void AddBackground_Outskirt_Tower()
	{
		GameObject mObj =  (GameObject)Instantiate(Outskirt_Tower);
		Backgrounds.Add(mObj);
	}
	
	public void AddBackground_Tower()
	{
		GameObject mObj =  (GameObject)Instantiate(Tower);
		Backgrounds.Add(mObj);
	}
	
	public void AddBackground_Tower_Outskirt()
	{
		GameObject mObj =  (GameObject)Instantiate(Tower_Outskirt);
		Backgrounds.Add(mObj);
	}
	
	public void AddBackground_Outskirt_Desert()
	{
		GameObject mObj =  (GameObject)Instantiate(Outskirt_Desert);
		Backgrounds.Add(mObj);
	}
	
	public void AddBackground_Desert_Gravel()
	{
		GameObject mObj =  (GameObject)Instantiate(Desert_Gravel);
		Backgrounds.Add(mObj);
	}
	
	public void FillNext()
	{
		int toStart = 0;
		int toTower = 0;
		
		int index = 0;
		
		ScrollList.ClearList(false);
		
	foreach(GameObject mObj in Backgrounds)
	{
		ScrollList.AddItem(mObj);
		
			if(mObj.tag == "BG_Gravel")
			{
			toStart++;
			}
			
			if(mObj.tag == "BG_Tower")
			{
			toTower++;
			}
			
			// Both tags count together. For example, the queue gravel, desert, desert, tower stops
			// at the tower.
			if(toTower + toStart == 2)
			{
			break;
			}
			
		// Not incremented for the item that breaks the loop, so index is the number of items
		// before it. If the loop ends without a break, index equals the count and the whole queue
		// is removed.
		index++;
	}
	
	// Removes the items listed before the stopping piece, so it stays at the front for the next
	// fill.
	Backgrounds.RemoveRange(0,index);
	}
	
	
	public void Active()
	{
	Move = true;
	}
	
	public void Unactive()
	{
	Move = false;
	}
		
	
}
