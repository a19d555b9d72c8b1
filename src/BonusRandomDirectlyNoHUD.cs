/*
 * On Start, picks a random bonus type and shows its icon as a frame of the Icons animation. Each
 * pick is recorded in HeroControl's shared list of bonuses used in this row, so repeats are
 * avoided until five picks have been made.
 */
using UnityEngine;

public class BonusRandomDirectlyNoHUD : MonoBehaviour {

	public tk2dAnimatedSprite BonusIcons;
	public HeroControl.BonusItems mTypeBonus;
	
	void Start ()
	{
	GetRandomBonusItem();
	}
	
	void Update ()
	{
		
	}
	
	public void SetBonusIcon(HeroControl.BonusItems mBonus)
	{
	 BonusIcons.Play("Icons");
	 // The enum's numeric value is used directly as the frame index.
	 BonusIcons.SetFrame((int)mBonus);
	 BonusIcons.Stop();
	}
	
	public void GetRandomBonusItem()
	{
			int Lastone = -1;
			
			// After five picks the history is reset, but the last pick is kept in Lastone so it
			// can't come up again straight away.
			if(JalleTix_Manager.Instance.mHeroControl.RealSelectedUsedBonusItemCounter == 5)
			{
				Lastone = JalleTix_Manager.Instance.mHeroControl.UsedBonusInThisRow[
				JalleTix_Manager.Instance.mHeroControl.UsedBonusInThisRow.Count -1
				];
				
				JalleTix_Manager.Instance.mHeroControl.RealSelectedUsedBonusItemCounter = 0;
				JalleTix_Manager.Instance.mHeroControl.UsedBonusInThisRow.Clear();
			}
			
			int iNewRandomItem = 1;
			
			
			
				            // loop until a valid integer is randomly picked
				            do
				            {
				    			// The int Range excludes 10, so candidates are 1 to 9. Skipping 5,
				    			// 6 and 7 leaves 1, 2, 3, 4, 8 and 9.
				    			iNewRandomItem = UnityEngine.Random.Range(1,10);
				    
							if(!JalleTix_Manager.Instance.mHeroControl.UsedBonusInThisRow.Contains(iNewRandomItem))
							{
							
								if(iNewRandomItem != 5 && iNewRandomItem != 6 && iNewRandomItem != 7)
								{
								
									if(iNewRandomItem != Lastone)
									{
										JalleTix_Manager.Instance.mHeroControl.UsedBonusInThisRow.Add(iNewRandomItem);
										break;
									}
								
								}
							}
				     }while(true);
			
			
			mTypeBonus = (HeroControl.BonusItems)(iNewRandomItem);
			
			
			JalleTix_Manager.Instance.mHeroControl.RealSelectedUsedBonusItemCounter++;
			
			
			SetBonusIcon((HeroControl.BonusItems)(iNewRandomItem));
					     
		  }
		
		

}
