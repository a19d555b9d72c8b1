/*
 * Each test drives a PlayMaker action through PlayMakerFSM.EnterState or calls a background
 * manager directly, then checks sprites, colours, created children or the scroll list. Run steps
 * frames so the tests can tell actions that act once on entry from ones that keep acting each
 * frame.
 */
using System.Collections.Generic;
using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The scripts run through the PlayMaker, 2D Toolkit and EZGUI stand-ins.
	public class PluginJobsTests : SceneTest
	{
		[Fact]
		public void PlayAnimPlaysOnTheTargetOrItsChildAndFinishesAtOnce()
		{
			GameObject owner = new GameObject("Owner");
			PlayMakerFSM fsm = owner.AddComponent<PlayMakerFSM>();
			GameObject child = new GameObject("Child");
			child.transform.parent = owner.transform;
			tk2dAnimatedSprite childSprite = child.AddComponent<tk2dAnimatedSprite>();
			PM_SM2_PlayAnim play = new PM_SM2_PlayAnim();
			play.Reset();
			play.AnimName = "Run";

			// The owner has no sprite of its own, so the animation is expected to play on the
			// child's.
			fsm.EnterState(play);
			Assert.Equal("Run", childSprite.clip);
			Assert.True(childSprite.playing);

			tk2dAnimatedSprite ownSprite = owner.AddComponent<tk2dAnimatedSprite>();
			play.AnimName = "Jump";
			// Now the owner's own sprite is chosen over the child's; changing AnimName and running
			// a frame replays nothing, as the action finishes on entry.
			fsm.EnterState(play);
			play.AnimName = "Fall";
			Run(1);
			Assert.Equal("Jump", ownSprite.clip);
			Assert.Equal("Run", childSprite.clip);

			play.gameObject = new FsmOwnerDefault { GameObject = new GameObject("Bare") };
			// A target with no animated sprite in it or its children writes this message to the
			// console, which Log captures.
			Assert.Contains("TK2D animated sprite does not exist.", Log(() => fsm.EnterState(play)));
		}

		[Fact]
		public void SetColorAppliesOnceOrEveryFrameToTheTargetOrItsChild()
		{
			GameObject owner = new GameObject("Owner");
			PlayMakerFSM fsm = owner.AddComponent<PlayMakerFSM>();
			tk2dAnimatedSprite sprite = owner.AddComponent<tk2dAnimatedSprite>();
			Color red = new Color(1, 0, 0, 1);
			Color blue = new Color(0, 0, 1, 1);
			PM_TK2D_SetColor setColor = new PM_TK2D_SetColor { mColor = new FsmColor { Value = red }, EveryFrame = new FsmBool() };

			// With EveryFrame false the colour is set once on entry, so the blue set afterwards
			// never reaches the sprite.
			fsm.EnterState(setColor);
			Assert.Equal(red, sprite.color);
			setColor.mColor.Value = blue;
			Run(1);
			Assert.Equal(red, sprite.color);

			setColor.EveryFrame.Value = true;
			// With EveryFrame true the colour is set on entry and again each frame, so the later
			// red lands after Run.
			fsm.EnterState(setColor);
			Assert.Equal(blue, sprite.color);
			setColor.mColor.Value = red;
			Run(1);
			Assert.Equal(red, sprite.color);

			GameObject parent = new GameObject("Parent");
			tk2dAnimatedSprite childSprite = new GameObject("Child").AddComponent<tk2dAnimatedSprite>();
			childSprite.transform.parent = parent.transform;
			setColor.gameObject = new FsmOwnerDefault { GameObject = parent };
			fsm.EnterState(setColor);
			Assert.Equal(red, childSprite.color);
			setColor.gameObject = new FsmOwnerDefault { GameObject = new GameObject("Bare") };
			// A target with no sprite anywhere: entering and running a frame must not throw;
			// nothing else is checked.
			fsm.EnterState(setColor);
			Run(1);
		}

		[Fact]
		public void DunesSetupPlacesFiveDunesThenEachNextOneFromTheIdList()
		{
			GameObject prefab = new GameObject("Dune");
			prefab.AddComponent<tk2dSprite>();
			GameObject go = new GameObject("Dunes");
			go.transform.position = new Vector3(100, 0, 0);
			DunesBackgroundMan dunes = go.AddComponent<DunesBackgroundMan>();
			dunes.Dune = prefab;

			// Stretches of 620 units are 10 dunes each.
			dunes.Setup(Enumerable.Range(0, 19).Select(i => i * 620f).ToList());
			// Setup alone creates five dunes as children of the manager's object.
			Assert.Equal(5, go.transform.Cast<Transform>().Count());
			for (int i = 0; i < 13; i++)
				dunes.InstantiateNextDune();

			List<Transform> made = go.transform.Cast<Transform>().ToList();
			// Dunes sit 10 units apart from the object's x of 100, so the 18 dunes span 100 to
			// 270.
			Assert.Equal(Enumerable.Range(0, 18).Select(i => 100f + 10 * i), made.Select(t => t.position.x));
			// One letter per dune in creation order, read by Fits: D desert, M middle, O outskirt,
			// x and y the two markers.
			string kinds = "DDDMMDxOOOOOOMyDDD";
			Assert.All(Enumerable.Range(0, 18), i => Assert.True(Fits(kinds[i], made[i].GetComponent<tk2dSprite>().spriteId), "dune " + i));
		}

		// Desert 0-5, middle 6-12, outskirt 10-15, markers 17 (x) and 16 (y).
		static bool Fits(char kind, int id)
		{
			return kind == 'D' ? id <= 5 : kind == 'M' ? id >= 6 && id <= 12 : kind == 'O' ? id >= 10 && id <= 15 : id == (kind == 'x' ? 17 : 16);
		}

		/// <summary>
		/// Builds a named, tagged object for the manager to clone as a background piece.
		/// </summary>
		static GameObject Prefab(string name, string tag)
		{
			GameObject go = new GameObject(name);
			go.tag = tag;
			return go;
		}

		[Fact]
		public void ScrollBackgroundListsUpToTheSecondMarkedPieceAndFollowsTheSliderWhileActive()
		{
			UIScrollList list = new GameObject("List").AddComponent<UIScrollList>();
			UISlider bar = new GameObject("Bar").AddComponent<UISlider>();
			GameObject go = Make("Backgrounds");
			ScrollBackground_Manager manager = go.AddComponent<ScrollBackground_Manager>();
			manager.ScrollList = list;
			manager.BAR = bar;
			manager.initialScrollOffset = 0.2f;
			manager.Gravel = Prefab("Gravel", "BG_Gravel");
			manager.Desert = Prefab("Desert", "Untagged");
			manager.Tower = Prefab("Tower", "BG_Tower");
			manager.Outskirt = Prefab("Outskirt", "Untagged");
			go.SetActiveRecursively(true);
			Run(1);
			// initialScrollOffset is applied to the list on the first frame.
			Assert.Equal(0.2f, list.ScrollPosition);

			manager.FillNext();
			manager.AddBackground_Gravel();
			manager.AddBackground_Desert();
			manager.AddBackground_Tower();
			manager.AddBackground_Outskirt();
			manager.AddBackground_Gravel();
			manager.FillNext();
			// The untagged Desert does not end a batch, so the first fill runs from Gravel through
			// Tower, the second tagged piece; the next fill starts again at that Tower and runs to
			// the following Gravel.
			Assert.Equal(new[] { "Gravel(Clone)", "Desert(Clone)", "Tower(Clone)" }, list.Items.Select(i => i.name));
			manager.FillNext();
			Assert.Equal(new[] { "Tower(Clone)", "Outskirt(Clone)", "Gravel(Clone)" }, list.Items.Select(i => i.name));

			bar.Value = 0.6f;
			Run(1);
			// The slider moves the list only between Active and Unactive.
			Assert.Equal(0.2f, list.ScrollPosition);
			manager.Active();
			Run(1);
			Assert.Equal(0.6f, list.ScrollPosition);
			manager.Unactive();
			bar.Value = 0.9f;
			Run(1);
			Assert.Equal(0.6f, list.ScrollPosition);
		}
	}
}
