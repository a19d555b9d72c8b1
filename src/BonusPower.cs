/*
 * Applies and reverts one bonus effect, chosen by Type, on the linked HeroControl, and tracks the
 * state as Unactive or Active. Activate applies the effect and restarts a LifeTime-second
 * coroutine that then calls Unactivate. Unactivate hides the overlay sprite, undoes the effects
 * that are only meant to last a while, and then asks HeroControl to recalculate the multiplier.
 */
using UnityEngine;
using System.Collections;

public class BonusPower : MonoBehaviour {

	public enum cState
	{
	Init,
	Unactive,
	Active,
	Ending
	}
	
	public HeroControl.BonusItems Type;
	
	public tk2dAnimatedSprite OverFXSprite;
	
	public HeroControl mHC;
	
	public cState mState;
	
	void Start () {
	mState = cState.Unactive;
	}
	
	void Update () {
		
	}
	
	public float LifeTime = 10;
	
	int oldScoreMultiplier;
	
	public void Activate()
	{
	mState = cState.Active;
	
	// Stopping before starting restarts the timer, so activating again while active gives the
	// bonus a full LifeTime from now.
	StopCoroutine("TimeToUnactive");
	
	StartCoroutine("TimeToUnactive");
	
	if(Type == HeroControl.BonusItems.LongJump)
	{
	OverFXSprite.gameObject.SetActiveRecursively(true);
	OverFXSprite.Play("LongJumpFX");
	}
	
	if(Type == HeroControl.BonusItems.Invulnerability)
	{
	OverFXSprite.gameObject.SetActiveRecursively(true);
	OverFXSprite.Play("InvulnerabilityFX");
	mHC.mFSM.FsmVariables.GetFsmBool("Invulneravility").Value = true;
	mHC.IncreasePercentSpeedForTsunami();
	
	}
	
	if(Type == HeroControl.BonusItems.StoneMax)
	{
	mHC.mFSM.FsmVariables.GetFsmInt("CurrentStones").Value = 3;
	
	mHC.CheckStones();
	}
	
	if(Type == HeroControl.BonusItems.StoneFragment)
	{
	// Adds one stone and caps the count at 3: a count of 3 becomes 4 and is then set back to 3.
	mHC.mFSM.FsmVariables.GetFsmInt("CurrentStones").Value++;
	
	
	
	if(mHC.mFSM.FsmVariables.GetFsmInt("CurrentStones").Value > 3)
	{
	mHC.mFSM.FsmVariables.GetFsmInt("CurrentStones").Value = 3;
	}
	
	mHC.CheckStones();
	}
	
	
	
	if(Type == HeroControl.BonusItems.MultiplierBonus)
	{
	oldScoreMultiplier = mHC.ScoreMultiplier;
	
	mHC.ScoreMultiplier = 5;
	}
	
	if(Type == HeroControl.BonusItems.ScoreBonus)
	{
	mHC.mScore += 1000;
	mHC.mHUD.ShowScoreRecieveFX(1000,string.Empty);
	}
	
	if(Type == HeroControl.BonusItems.Quicker)
	{
	mHC.HM.movement.bonusSpeed = 1.7f;
	}
	
	if(Type == HeroControl.BonusItems.BulletTime)
	{
	// Slows global time to 0.7 of normal speed, and Unactivate sets it back to 1.
	Time.timeScale = 0.7f;
	
	mHC.HM.movement.bonusSpeed = 0.6f;
	}
	
	}
	
	/// <summary>
	/// Started and stopped by name, so those strings must match this method's name.
	/// </summary>
	IEnumerator TimeToUnactive()
	{
	yield	return new WaitForSeconds(LifeTime);
	Unactivate();
	}
	
	
	
	public void Unactivate()
	{
	mState = cState.Unactive;
	
	StopCoroutine("TimeToUnactive");
	
	
	// Checks the reference first, because Unactivate runs for every type, even those that never
	// show the overlay.
	if(OverFXSprite)
	OverFXSprite.gameObject.SetActiveRecursively(false);

	if(Type == HeroControl.BonusItems.Invulnerability)
	{
		mHC.mFSM.FsmVariables.GetFsmBool("Invulneravility").Value = false;
		mHC.DecreasePercentSpeedForTsunami();
		
	}
	
	if(Type == HeroControl.BonusItems.Quicker)
	{
	mHC.RestoreSpeedFromScrollSpeedChangeBonus();
	}
	
	if(Type == HeroControl.BonusItems.BulletTime)
	{
	Time.timeScale = 1;
	
	mHC.RestoreSpeedFromScrollSpeedChangeBonus();
	}
	
	if(Type == HeroControl.BonusItems.LunarGravity)
	{
	mHC.HM.movement.gravity = 90;

	mHC.RestoreSpeedFromScrollSpeedChangeBonus();
	}
	
	
	
	// Runs for every type, after the undo steps for that type.
	mHC.ReCalculateMultiplierBonus();
	
	}
}
