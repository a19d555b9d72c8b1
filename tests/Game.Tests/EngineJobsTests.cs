/*
 * Each test builds its objects, steps the shared frame loop with Run, whose frames last 0.5 s by
 * default, and checks the position, offset, collection count or call count a script leaves.
 * Expected values are worked from those frame lengths and the factors the test sets.
 */
using System;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The scripts that need only the engine.
	public class EngineJobsTests : SceneTest
	{
		[Fact]
		public void BackgroundSyncIsParkedUntilCenteredThenFollowsTheCameraScaled()
		{
			GameObject cam = new GameObject("Camera");
			GameObject layer = Make("Layer");
			layer.AddComponent<BackgroundSync>().cam = cam.transform;
			layer.SetActiveRecursively(true);

			// Before SetPositionOfCenter the layer is expected parked at x -5000; afterwards, with
			// the camera at 100 and centre 0, it sits at 50, half the camera's offset.
			Run(1);
			Assert.Equal(-5000, layer.transform.position.x);

			cam.transform.position = new Vector3(100, 0, 0);
			layer.GetComponent<BackgroundSync>().SetPositionOfCenter(0);
			Run(1);
			Assert.Equal(50, layer.transform.position.x);
		}

		[Fact]
		public void BKScrollerMovesItsObjectOrScrollsItsTextureWithTheMainCamera()
		{
			GameObject cam = new GameObject("Main Camera");
			cam.tag = "MainCamera";
			cam.AddComponent<Camera>();
			cam.transform.position = new Vector3(100, 0, 0);

			JalleTix_BKScroller mover = new GameObject("Mover").AddComponent<JalleTix_BKScroller>();
			mover.MoveObj = true;
			mover.XOffsetPos = 5;
			mover.XMovementFactor = 0.5f;
			GameObject textured = new GameObject("Textured");
			textured.AddComponent<Renderer>();
			JalleTix_BKScroller scroller = textured.AddComponent<JalleTix_BKScroller>();
			scroller.XMovementFactor = 0.01f;
			scroller.IniXoffset = 0.25f;

			// Mover: camera 100 times factor 0.5 plus offset 5 gives 55. Textured: 100 times 0.01
			// plus 0.25 gives a texture offset of 1.25, while its object, with MoveObj left false,
			// stays at 0.
			Run(1);
			Assert.Equal(55, mover.transform.position.x);
			Assert.Equal(1.25f, textured.GetComponent<Renderer>().material.mainTextureOffset.x, 4);
			Assert.Equal(0, textured.transform.position.x);
		}

		[Fact]
		public void MEmoCollectsOnThe250thFrame()
		{
			new GameObject("Memo").AddComponent<MEmo>();
			Run(249);
			// The generation 2 count is read after 249 frames, so the check catches a collection
			// made on frame 250.
			int collections = GC.CollectionCount(2);

			Run(1);
			Assert.Equal(250, Time.frameCount);
			Assert.True(GC.CollectionCount(2) > collections);
		}

		[Fact]
		public void PlayerMovementTestMovesVelUnitsPerSecondOfGameTime()
		{
			GameObject player = new GameObject("Player");
			player.AddComponent<PlayerMovementTest>();

			// Two 0.5 s frames are 1 s of game time, so x 7 means 7 units a second; at time scale
			// 0.5 the next two frames add 0.5 s, or 3.5 units, reaching 10.5.
			Run(2);
			Assert.Equal(7, player.transform.position.x);

			Time.timeScale = 0.5f;
			Run(2);
			Assert.Equal(10.5f, player.transform.position.x);
		}

		class PauseTarget : MonoBehaviour
		{
			public int pauses;

			/// <summary>
			/// Private, so it is reached only by name, the one set in Meho.
			/// </summary>
			void Pause()
			{
				pauses++;
			}
		}

		[Fact]
		public void MessageReceiverForwardsResignActiveOnALaterFrame()
		{
			GameObject go = new GameObject("Receiver");
			XORMessageReceiver receiver = go.AddComponent<XORMessageReceiver>();
			PauseTarget target = go.AddComponent<PauseTarget>();
			receiver.mTo = target;
			receiver.Meho = "Pause";

			receiver.applicationWillResignActive();
			Assert.Equal(0, target.pauses);
			Run(1);
			Assert.Equal(1, target.pauses);
			Run(1);
			Assert.Equal(1, target.pauses);
		}
	}
}
