// Stand-in for the EZGUI plug-in's controls: not the plug-in; only the members the game's scripts call.
using System.Collections.Generic;
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	public string Text;
}

/// <summary>
/// Keeps its items in the order added, and its scroll position.
/// </summary>
public class UIScrollList : MonoBehaviour
{
	public float ScrollPosition;

	public List<GameObject> Items = new List<GameObject>();

	public void ClearList(bool destroy)
	{
		Items.Clear();
	}

	public void AddItem(GameObject item)
	{
		Items.Add(item);
	}
}

public class UISlider : MonoBehaviour
{
	public float Value;
}
