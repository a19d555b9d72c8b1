/*
 * Builds a strip of dune sprites placed side by side along x. Setup turns the gaps between
 * consecutive DestPos entries into counts of desert, middle and outskirt dunes, queues their
 * sprite ids in InfoDunes, and creates the first five. Each InstantiateNextDune call adds the next
 * queued dune, DunesWidth to the right of the previous one. The ids for each kind come from
 * shuffled batches made by RandomNumbers, and a new batch is drawn when one is used up.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DunesBackgroundMan : MonoBehaviour {

	public GameObject Dune;
	public float DunesWidth = 10;
	List<Transform> Dunes;
	float lastPos;
	
	
	List<int> oldDesert;
	List<int> oldMiddle;
	List<int> oldOutSkirt;
	
	List<int> InfoDunes;
	
	int currentDune;
	
	void Awake()
	{
	oldDesert = new List<int>();
	oldMiddle = new List<int>();
	oldOutSkirt = new List<int>();
	
	InfoDunes = new List<int>();

	}
	
	ArrayList DesertRandomIdsArray;
	ArrayList MiddleRandomIdsArray;
	ArrayList OutskirtRandomIdsArray;
	
	int idDesertArrayIndex;
	int idMiddleArrayIndex;
	int idOutskirtArrayIndex;
	
	public void Setup(List<float> DestPos)
	{
	idDesertArrayIndex = 0;
	idMiddleArrayIndex = 0;
	idOutskirtArrayIndex = 0;
	
	// Each kind draws from its own inclusive id range: desert 0-5, middle 6-12, outskirt 10-15.
	DesertRandomIdsArray = RandomNumbers(0,5,5);
	MiddleRandomIdsArray = RandomNumbers(6,12,5);
	OutskirtRandomIdsArray = RandomNumbers(10,15,5);
		
	Dunes = new List<Transform>();
	lastPos = 0;
	
	int lastPosToMove = 0;
	
	// Each pass reads two more DestPos entries, so the nine passes use indices 1 to 18, and
	// DestPos must hold at least 19 entries.
	for(int i = 0; i < 9; i++)
	{
	lastPosToMove++;
	
	int distance = 0;
	
	if(lastPosToMove == 1)
	{
	// Gaps are measured in units of 61.2, and the first gap is measured from 0. For example, a gap
	// of 612 gives 10, which queues 3 desert, 2 middle, then 1 desert, sprite 17 and 2 outskirt.
	distance = Mathf.FloorToInt(DestPos[lastPosToMove] / 61.2f );
	}
	else
	{
	distance = Mathf.FloorToInt((DestPos[lastPosToMove] - DestPos[lastPosToMove-1]) / 61.2f );
	}
	
	for(int c = 0; c < distance / 3 ; c++)
			{
			AddDune(GetID_Desert()); // Desert
			}
					
					for(int c = 0; c < distance / 3 -1; c++)
			{
				AddDune(GetID_Middle()); // Middle
			}
	
			AddDune(GetID_Desert()); // Desert
			AddDune(17);
			
			for(int c = 0; c < distance / 3 -1; c++)
			{
			AddDune(GetID_OutSkirt()); // Outskirt
			}
			
			
			lastPosToMove++;
			
			// This gap is rounded rather than floored. A value of 10 queues 4 outskirt, 1 middle,
			// sprite 16 and then 3 desert.
			int distanceOut = Mathf.RoundToInt((DestPos[lastPosToMove] - DestPos[lastPosToMove-1]) / 61.2f );
			
			
		for(int c = 0; c < distanceOut / 3 +1; c++)
			{
			AddDune(GetID_OutSkirt()); // Outskirt
			}
		
		for(int c = 0; c < distanceOut / 3 -2; c++)
			{
				AddDune(GetID_Middle()); // Middle
			}
			
			AddDune(16);
			
			for(int c = 0; c < distanceOut / 3 ; c++)
			{
			AddDune(GetID_Desert()); // Desert
			}
	}
	
	InstantiateNextDune();
	InstantiateNextDune();
	InstantiateNextDune();
	InstantiateNextDune();
	InstantiateNextDune();
	
	}
	
	int GetID_Desert()
	{
	//0-5
	if(idDesertArrayIndex > DesertRandomIdsArray.Count-1)
	{
	idDesertArrayIndex = 0;
	DesertRandomIdsArray = RandomNumbers(0,5,5);
	}
	
		int returnValue = (int)DesertRandomIdsArray[idDesertArrayIndex];
		
		idDesertArrayIndex++;
		
	return returnValue;
	
	}
	
	int GetID_Middle()
	{
	//6-12
	if(idMiddleArrayIndex > MiddleRandomIdsArray.Count-1)
	{
	idMiddleArrayIndex = 0;
	MiddleRandomIdsArray = RandomNumbers(6,12,5);
	}
			int returnValue = (int)MiddleRandomIdsArray[idMiddleArrayIndex];
	
		idMiddleArrayIndex++;
	
	return returnValue;
	
	}
	
	int GetID_OutSkirt()
	{
	//10-15
	if(idOutskirtArrayIndex > OutskirtRandomIdsArray.Count-1)
	{
	idOutskirtArrayIndex = 0;
	
	OutskirtRandomIdsArray = RandomNumbers(10,15,5);
	}
	
	int returnValue = (int)OutskirtRandomIdsArray[idOutskirtArrayIndex];
	
	idOutskirtArrayIndex++;
	
	return returnValue;
	}
	
	public void AddDune(int idST)
	{
	InfoDunes.Add(idST);
	}
	
	void InstantiateDune(int duneIndex)
	{
	GameObject mDune = (GameObject)Instantiate(Dune,transform.position + (Vector3.right * lastPos),Quaternion.identity);
		// Each dune is placed DunesWidth further along x from this object's position than the
		// previous one.
		lastPos+= DunesWidth;
	// duneIndex must be below InfoDunes.Count.
	mDune.GetComponent<tk2dSprite>().spriteId = InfoDunes[duneIndex];
	mDune.transform.parent = transform;
	Dunes.Add(mDune.transform);
	}
	
	public void InstantiateNextDune()
	{
	// Setup resets neither currentDune nor InfoDunes, so a second Setup carries on from where the
	// first stopped.
	InstantiateDune(currentDune);
	currentDune++;
	}
	
	/// <summary>
	/// Returns distinct ints from the inclusive range in the order first drawn. There is one
	/// initial draw plus iNumOfItem+1 more draws, and only new values are kept, so for 5 the result
	/// has 1 to 7 items, capped by the size of the range.
	/// </summary>
	public System.Collections.ArrayList RandomNumbers(int iFromNum, int iToNum ,int iNumOfItem)
	{
	System.Collections.ArrayList stackAlreadyPicked = new System.Collections.ArrayList();

    int    iRandInt      =   UnityEngine.Random.Range(iFromNum, iToNum + 1);

    stackAlreadyPicked.Add(iRandInt);

    int iNumOfLoop = 0;

    do
    {
        iRandInt = UnityEngine.Random.Range(iFromNum, iToNum + 1);

        // if the integer doesn't exist in list, save it
        if (stackAlreadyPicked.Contains(iRandInt) == false)
        {
            stackAlreadyPicked.Add(iRandInt);
        }

        iNumOfLoop++;
		
    } while (iNumOfLoop <= iNumOfItem);

    return stackAlreadyPicked;
	}
}
