/*
 * Each test builds the manager and hero through MakeHero, adds bonus powers, pickups, a camera or
 * localization objects, wakes them with a frame, and checks hero fields, FSM variables, sprite
 * state or a written file. Time-based expectations come from Run's 0.5 s frames, scaled by
 * Time.timeScale where a power changes it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Bonus = HeroControl.BonusItems;

namespace Game.Tests
{
	// The game's own classes joined as a run scene joins them.
	public class GameJobsTests : SceneTest
	{
		[Fact]
		public void BonusPowersApplyTheirEffectsThenUndoTheLastingOnesAfterLifeTime()
		{
			HeroControl hero = MakeHero();
			tk2dAnimatedSprite fx = new GameObject("FX").AddComponent<tk2dAnimatedSprite>();
			Dictionary<Bonus, BonusPower> powers = new Dictionary<Bonus, BonusPower>();
			// Adds a power for every integer value from LongJump to ScoreBonus; the following
			// frame wakes them all.
			for (Bonus type = Bonus.LongJump; type <= Bonus.ScoreBonus; type++)
				powers[type] = AddPower(hero, type, fx);
			Run(1);
			// The FX object is hidden and the stone count zeroed so each check below sees only
			// what one Activate changed.
			fx.gameObject.SetActiveRecursively(false);
			FsmIntOf(hero).Value = 0;

			powers[Bonus.LongJump].Activate();
			Assert.True(fx.gameObject.active);
			Assert.Equal("LongJumpFX", fx.clip);
			powers[Bonus.Invulnerability].Activate();
			Assert.Equal("InvulnerabilityFX", fx.clip);
			Assert.True(hero.mFSM.FsmVariables.GetFsmBool("Invulneravility").Value);
			Assert.Equal(110, hero.PercentSpeedForTsunami);
			// With stones at 0 one fragment lights only the first of three icons; after StoneMax
			// another fragment brings the count to 3 and lights all of them.
			powers[Bonus.StoneFragment].Activate();
			Assert.Equal(new[] { true, false, false }, hero.StoneIcons.Select(s => s.active));
			powers[Bonus.StoneMax].Activate();
			powers[Bonus.StoneFragment].Activate();
			Assert.Equal(3, FsmIntOf(hero).Value);
			Assert.All(hero.StoneIcons, s => Assert.True(s.active));
			powers[Bonus.MultiplierBonus].Activate();
			Assert.Equal(5, hero.ScoreMultiplier);
			powers[Bonus.ScoreBonus].Activate();
			Assert.Equal(1000, hero.mScore);
			Assert.Equal("+1000", hero.mHUD.ScoreRecieveFX.Text);
			powers[Bonus.Quicker].Activate();
			Assert.Equal(1.7f, hero.HM.movement.bonusSpeed);
			// BulletTime replaces Quicker's bonus speed of 1.7 with 0.6 and sets the time scale to
			// 0.7, at which the expiry frames below are counted.
			powers[Bonus.BulletTime].Activate();
			Assert.Equal(0.6f, hero.HM.movement.bonusSpeed);
			Assert.Equal(0.7f, Time.timeScale);
			hero.HM.movement.gravity = 30;
			powers[Bonus.LunarGravity].Activate();

			// 28 frames of 0.5 s at time scale 0.7 are 9.8 s of game time: LifeTime 10 is not over.
			Run(28);
			Assert.All(powers.Values, p => Assert.Equal(BonusPower.cState.Active, p.mState));
			// The 29th frame brings game time to 10.15 s, past LifeTime 10, so every power ends:
			// lasting effects are undone and the time scale returns to 1, while the score and the
			// stone count stay as given.
			Run(1);
			Assert.All(powers.Values, p => Assert.Equal(BonusPower.cState.Unactive, p.mState));
			Assert.False(fx.gameObject.active);
			Assert.False(hero.mFSM.FsmVariables.GetFsmBool("Invulneravility").Value);
			Assert.Equal(100, hero.PercentSpeedForTsunami);
			Assert.Equal(1, hero.ScoreMultiplier);
			Assert.Equal(1, hero.HM.movement.bonusSpeed);
			Assert.Equal(90, hero.HM.movement.gravity);
			Assert.Equal(1, Time.timeScale);
			Assert.Equal(1000, hero.mScore);
			Assert.Equal(3, FsmIntOf(hero).Value);
		}

		static HutongGames.PlayMaker.FsmInt FsmIntOf(HeroControl hero)
		{
			return hero.mFSM.FsmVariables.GetFsmInt("CurrentStones");
		}

		[Fact]
		public void ASecondActivateRestartsLifeTimeAndTheMultiplierOutlivesOtherPowers()
		{
			HeroControl hero = MakeHero();
			BonusPower multiplier = AddPower(hero, Bonus.MultiplierBonus, null);
			BonusPower quicker = AddPower(hero, Bonus.Quicker, null);
			quicker.LifeTime = 4;
			Run(1);

			multiplier.Activate();
			quicker.Activate();
			// At time scale 1, six frames are 3 s; activating the multiplier again at that point
			// restarts its count.
			Run(6);
			Assert.Equal(BonusPower.cState.Active, multiplier.mState);
			multiplier.Activate();
			// Fourteen more frames reach 10 s from the first Activate: Quicker, with LifeTime 4,
			// is over, yet the multiplier is still active with its 5 kept, so the second Activate
			// restarted it.
			Run(14);
			Assert.Equal(BonusPower.cState.Unactive, quicker.mState);
			Assert.Equal(BonusPower.cState.Active, multiplier.mState);
			Assert.Equal(5, hero.ScoreMultiplier);
			// Six more frames make 10 s since the restart, which ends the multiplier and returns
			// the value to 1.
			Run(6);
			Assert.Equal(BonusPower.cState.Unactive, multiplier.mState);
			Assert.Equal(1, hero.ScoreMultiplier);
		}

		[Fact]
		public void BonusPickupsFollowTheRowRulesAndShowTheirStoppedIcon()
		{
			HeroControl hero = MakeHero();
			// A fixed seed makes the six picks repeat from run to run.
			UnityEngine.Random.seed = 3;
			List<int> picks = new List<int>();
			for (int i = 0; i < 6; i++)
			{
				GameObject go = Make("Pickup");
				BonusRandomDirectlyNoHUD pickup = go.AddComponent<BonusRandomDirectlyNoHUD>();
				pickup.BonusIcons = go.AddComponent<tk2dAnimatedSprite>();
				go.SetActiveRecursively(true);
				Run(1);
				picks.Add((int)pickup.mTypeBonus);
				Assert.Equal("Icons", pickup.BonusIcons.clip);
				Assert.Equal(picks[i], pickup.BonusIcons.frame);
				Assert.False(pickup.BonusIcons.playing);
			}

			// Allowed types are 1 to 4, 8 and 9; the first five picks all differ, and the sixth,
			// unlike the fifth, is the only entry left in the hero's row list, with the counter
			// back at 1.
			Assert.All(picks, p => Assert.Contains(p, new[] { 1, 2, 3, 4, 8, 9 }));
			Assert.Equal(5, picks.Take(5).Distinct().Count());
			Assert.NotEqual(picks[4], picks[5]);
			Assert.Equal(new[] { picks[5] }, hero.UsedBonusInThisRow);
			Assert.Equal(1, hero.RealSelectedUsedBonusItemCounter);
		}

		[Fact]
		public void CameraFollowsTheTargetPlusTheDecayingOffsetUnlessStoppedOrPaused()
		{
			HeroControl hero = MakeHero();
			GameObject cam = Make("Camera");
			Camera_Control control = cam.AddComponent<Camera_Control>();
			control.target = hero.transform;
			control.SprintOffset = 4;
			JalleTix_Manager.Instance.ShowPauseMenu = true;
			cam.SetActiveRecursively(true);

			// Start clears the pause; from the second frame the hero's speed, 7, makes the follow
			// immediate.
			Run(2);
			// The hero covers 7 in the two frames; with the offset decayed from 4 to 2.25 the
			// camera sits at 9.25.
			Assert.Equal(7, hero.transform.position.x);
			Assert.Equal(2.25f, control.SprintOffset);
			Assert.Equal(9.25f, cam.transform.position.x);

			// While UnactiveMove holds, the camera stays put for a frame; ActiveMove resumes
			// following hero plus offset.
			control.UnactiveMove();
			Run(1);
			Assert.Equal(9.25f, cam.transform.position.x);
			control.ActiveMove();
			Run(1);
			Assert.Equal(hero.transform.position.x + control.SprintOffset, cam.transform.position.x);

			// Setting the pause again after Start freezes the camera for the next frame.
			JalleTix_Manager.Instance.ShowPauseMenu = true;
			float paused = cam.transform.position.x;
			Run(1);
			Assert.Equal(paused, cam.transform.position.x);
		}

		[Fact]
		public void LocalizationLoadsTheSystemLanguageKitAndMarksMissingAndEmptyTexts()
		{
			// German as system language picks the German kit at wake; a key that kit lacks comes
			// back with an nf_ prefix, and a key with empty text, as in this French kit, with an
			// epy_ prefix.
			Application.systemLanguage = SystemLanguage.German;
			GameObject go = Make("Localization");
			XORLocalization localization = go.AddComponent<XORLocalization>();
			localization.FileLocKit_ENG = Kit("ENG");
			localization.FileLocKit_GER = Kit("GER");
			localization.FileLocKit_FRE = new TextAsset("<TextData><Score txt=\"\"/></TextData>");
			go.SetActiveRecursively(true);

			Assert.Equal("Punkte", localization.GetText("Score"));
			Assert.Equal("nf_Jump", localization.GetText("Jump"));
			localization.setLocalization(XORLocalization.LocKit_FRE);
			Assert.Equal("epy_Score", localization.GetText("Score"));
			// Italian has no kit assigned here and is expected to answer as the French kit did.
			localization.setLocalization(XORLocalization.LocKit_ITA);
			Assert.Equal("epy_Score", localization.GetText("Score"));

			// With Japanese and only the English kit given, the English text is used.
			Application.systemLanguage = SystemLanguage.Japanese;
			GameObject other = Make("Fallback");
			XORLocalization fallback = other.AddComponent<XORLocalization>();
			fallback.FileLocKit_ENG = Kit("ENG");
			other.SetActiveRecursively(true);
			Assert.Equal("Score", fallback.GetText("Score"));
		}

		[Fact]
		public void LabelTextBecomesItsTranslationAtStart()
		{
			Application.systemLanguage = SystemLanguage.German;
			// MakeHero supplies the manager with its English and German kits; the label's text is
			// replaced on the first frame.
			MakeHero();
			GameObject go = Make("Label");
			go.AddComponent<SpriteText>().Text = "Score";
			go.AddComponent<LocalizeEZGUISpriteText>();
			go.SetActiveRecursively(true);

			Run(1);
			Assert.Equal("Punkte", go.GetComponent<SpriteText>().Text);
		}

		[Fact]
		public void LongestTextsFileHoldsTheLongestTranslationOfEachEnglishKey()
		{
			Application.dataPath = Directory.CreateTempSubdirectory().FullName;
			GameObject go = Make("Generator");
			GenerateLongestTexts_Lockit generator = go.AddComponent<GenerateLongestTexts_Lockit>();
			generator.FileLocKit_ENG = Kit("ENG");
			generator.FileLocKit_GER = Kit("GER");
			generator.FileLocKit_ITA = Kit("ITA");
			generator.FileLocKit_SPA = Kit("SPA");
			go.SetActiveRecursively(true);

			Run(1);
			// Only Score appears, with the Italian Punteggio as its longest translation across the
			// four kits.
			Assert.Equal(new[] { "<TextData>", "<Score txt=\"Punteggio\"/>", "</TextData>" },
				File.ReadAllLines(Path.Combine(Application.dataPath, "TextData_LONGEST.txt")));
		}
	}
}
