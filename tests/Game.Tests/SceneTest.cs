using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's scene is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	// Each test plays the host: it starts from an empty scene and builds the objects it needs.
	public abstract class SceneTest
	{
		protected SceneTest()
		{
			Host.Reset();
		}

		// An inactive object: its scripts wake when it is activated, after the test wires them.
		protected static GameObject Make(string name)
		{
			GameObject go = new GameObject(name);
			go.SetActiveRecursively(false);
			return go;
		}

		protected static TextAsset Kit(string language)
		{
			return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Lockit", "TextData_" + language + ".xml")));
		}

		protected static void Run(int frames, float deltaTime = 0.5f)
		{
			for (int i = 0; i < frames; i++)
				Host.RunFrame(deltaTime);
		}

		protected static string Log(Action action)
		{
			StringWriter log = new StringWriter();
			TextWriter console = Console.Out;
			Console.SetOut(log);
			try
			{
				action();
			}
			finally
			{
				Console.SetOut(console);
			}
			return log.ToString();
		}

		// The manager, with the English and German kits, and the hero as a run scene joins them.
		protected static HeroControl MakeHero()
		{
			GameObject managerGO = Make("Manager");
			JalleTix_Manager manager = managerGO.AddComponent<JalleTix_Manager>();
			manager.Localization = managerGO.AddComponent<XORLocalization>();
			manager.Localization.FileLocKit_ENG = Kit("ENG");
			manager.Localization.FileLocKit_GER = Kit("GER");

			GameObject heroGO = Make("Hero");
			HeroControl hero = heroGO.AddComponent<HeroControl>();
			hero.HM = heroGO.AddComponent<HeroMovement>();
			hero.mFSM = heroGO.AddComponent<PlayMakerFSM>();
			hero.mHUD = heroGO.AddComponent<JalleTix_HUD>();
			hero.mHUD.ScoreRecieveFX = new GameObject("ScoreFX").AddComponent<SpriteText>();
			hero.StoneIcons = new[] { new GameObject("Stone1"), new GameObject("Stone2"), new GameObject("Stone3") };
			hero.BonusPowers = new BonusPower[0];
			manager.mHeroControl = hero;

			managerGO.SetActiveRecursively(true);
			heroGO.SetActiveRecursively(true);
			return hero;
		}

		protected static BonusPower AddPower(HeroControl hero, HeroControl.BonusItems type, tk2dAnimatedSprite fx)
		{
			BonusPower power = hero.gameObject.AddComponent<BonusPower>();
			power.Type = type;
			power.mHC = hero;
			power.OverFXSprite = fx;
			hero.BonusPowers = new System.Collections.Generic.List<BonusPower>(hero.BonusPowers) { power }.ToArray();
			return power;
		}
	}
}
