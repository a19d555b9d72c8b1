using UnityEngine;
using System.Collections.Generic;

public class HeroControl : MonoBehaviour {

	// The icon frames follow this order.
	public enum BonusItems
	{
	None,
	LongJump,
	Invulnerability,
	StoneMax,
	StoneFragment,
	Quicker,
	BulletTime,
	LunarGravity,
	MultiplierBonus,
	ScoreBonus
	}
	
	public PlayMakerFSM mFSM;
	
	public HeroMovement HM;
	
	public JalleTix_HUD mHUD;
	
	public BonusPower[] BonusPowers;
	
	public GameObject[] StoneIcons;
	
	public int mScore;
	
	public int ScoreMultiplier = 1;
	
	public int RealSelectedUsedBonusItemCounter;
	
	public List<int> UsedBonusInThisRow = new List<int>();
	
	// Percent of the hero's speed that the chasing tsunami keeps.
	public int PercentSpeedForTsunami = 100;
	public int PercentSpeedStepForTsunami = 10;
	
	public void IncreasePercentSpeedForTsunami()
	{
	PercentSpeedForTsunami += PercentSpeedStepForTsunami;
	}
	
	public void DecreasePercentSpeedForTsunami()
	{
	PercentSpeedForTsunami -= PercentSpeedStepForTsunami;
	}
	
	/// <summary>
	/// Shows as many stone icons as the FSM's "CurrentStones".
	/// </summary>
	public void CheckStones()
	{
	int stones = mFSM.FsmVariables.GetFsmInt("CurrentStones").Value;
	
	for(int i = 0; i < StoneIcons.Length; i++)
	{
	StoneIcons[i].SetActiveRecursively(i < stones);
	}
	}
	
	public void RestoreSpeedFromScrollSpeedChangeBonus()
	{
	HM.movement.bonusSpeed = 1;
	}
	
	/// <summary>
	/// The multiplier stays at 5 while the hero's MultiplierBonus power is still active.
	/// </summary>
	public void ReCalculateMultiplierBonus()
	{
	ScoreMultiplier = 1;
	
	foreach(BonusPower power in BonusPowers)
	{
		if(power.Type == BonusItems.MultiplierBonus && power.mState == BonusPower.cState.Active)
		{
		ScoreMultiplier = 5;
		}
	}
	}
}
