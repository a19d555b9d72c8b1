// The example: plays the host's part as the engine would. It builds in code the objects of a small run
// scene, wires them as the scene would, runs frames and prints what the game's scripts did.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SocialPlatforms;

static class Program
{
	static GameObject Make(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActiveRecursively(false); // wired first, woken on activation
		return go;
	}

	static TextAsset Kit(string language)
	{
		return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Lockit", "TextData_" + language + ".xml")));
	}

	static void Main()
	{
		// The manager with the localization.
		GameObject managerGO = Make("Manager");
		JalleTix_Manager manager = managerGO.AddComponent<JalleTix_Manager>();
		manager.Localization = managerGO.AddComponent<XORLocalization>();
		manager.Localization.FileLocKit_ENG = Kit("ENG");

		// The hero, with its FSM, HUD, stones and one power of each bonus.
		GameObject heroGO = Make("Hero");
		HeroControl hero = heroGO.AddComponent<HeroControl>();
		hero.HM = heroGO.AddComponent<HeroMovement>();
		hero.mFSM = heroGO.AddComponent<PlayMakerFSM>();
		hero.mHUD = heroGO.AddComponent<JalleTix_HUD>();
		hero.mHUD.ScoreRecieveFX = new GameObject("ScoreFX").AddComponent<SpriteText>();
		hero.StoneIcons = new[] { new GameObject("Stone1"), new GameObject("Stone2"), new GameObject("Stone3") };
		tk2dAnimatedSprite fx = new GameObject("OverFX").AddComponent<tk2dAnimatedSprite>();
		fx.transform.parent = heroGO.transform;
		hero.BonusPowers = new BonusPower[9];
		for (int i = 0; i < 9; i++)
		{
			BonusPower power = heroGO.AddComponent<BonusPower>();
			power.Type = (HeroControl.BonusItems)(i + 1);
			power.mHC = hero;
			power.OverFXSprite = fx;
			hero.BonusPowers[i] = power;
		}
		manager.mHeroControl = hero;

		// The camera following the hero, and a background layer at half its speed.
		GameObject camGO = Make("Main Camera");
		camGO.tag = "MainCamera";
		camGO.AddComponent<Camera>();
		Camera_Control cameraControl = camGO.AddComponent<Camera_Control>();
		cameraControl.target = heroGO.transform;
		cameraControl.SprintOffset = 4;
		GameObject layerGO = Make("Dunes layer");
		BackgroundSync layer = layerGO.AddComponent<BackgroundSync>();
		layer.cam = camGO.transform;

		// A localized label and a bonus pickup.
		GameObject labelGO = Make("ScoreLabel");
		SpriteText label = labelGO.AddComponent<SpriteText>();
		label.Text = "Score";
		labelGO.AddComponent<LocalizeEZGUISpriteText>();
		GameObject pickupGO = Make("BonusPickup");
		BonusRandomDirectlyNoHUD pickup = pickupGO.AddComponent<BonusRandomDirectlyNoHUD>();
		pickup.BonusIcons = pickupGO.AddComponent<tk2dAnimatedSprite>();

		foreach (GameObject go in new[] { managerGO, heroGO, camGO, layerGO, labelGO, pickupGO })
			go.SetActiveRecursively(true);
		fx.gameObject.SetActiveRecursively(false); // shown by the powers that use it

		Host.RunFrame(0.1f);
		layer.SetPositionOfCenter(0);
		Console.WriteLine("Label: " + label.Text + ", bonus picked: " + pickup.mTypeBonus + " (icon frame " + pickup.BonusIcons.frame + ")");

		// The hero runs into the pickup: its bonus becomes active.
		BonusPower picked = hero.BonusPowers[(int)pickup.mTypeBonus - 1];
		picked.Activate();
		Console.WriteLine("Active: " + picked.Type + ", score " + hero.mScore + " x" + hero.ScoreMultiplier + ", speed x" + hero.HM.movement.bonusSpeed
			+ ", stones " + hero.mFSM.FsmVariables.GetFsmInt("CurrentStones").Value + ", tsunami " + hero.PercentSpeedForTsunami + "%, time scale " + Time.timeScale
			+ ", HUD " + hero.mHUD.ScoreRecieveFX.Text + ", FX " + (fx.gameObject.active ? fx.clip : "none"));

		for (int frame = 1; frame <= 120; frame++)
		{
			Host.RunFrame(0.1f);
			if (frame % 20 == 0)
				Console.WriteLine("Frame " + Time.frameCount + ": hero x " + heroGO.transform.position.x.ToString("0.00") + ", camera x " + camGO.transform.position.x.ToString("0.00")
					+ ", background x " + layerGO.transform.position.x.ToString("0.00") + ", bonus " + picked.mState);
		}

		// The run's score goes to this machine's leaderboard.
		XORSocialLocalPlatform social = new XORSocialLocalPlatform();
		social.Authenticate(null, ok => Console.WriteLine("Local platform signed in: " + ok));
		social.ReportScore(800, "HighScores", ok => { });
		social.ReportScore(hero.mScore + Mathf.FloorToInt(heroGO.transform.position.x), "HighScores", ok => { });
		ILeaderboard board = social.CreateLeaderboard();
		board.id = "HighScores";
		social.LoadScores(board, ok =>
		{
			foreach (IScore score in board.scores)
				Console.WriteLine("HighScores: " + score.userID + " " + score.value);
		});
	}
}
