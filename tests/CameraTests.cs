/*
 * Checks that after 90 frames of 1/30 s the camera rests near (-20, 10, 0), which is the offset
 * (0, 5, -10) scaled by 2 and turned 90 degrees about y with the target.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	public class CameraTests
	{
		[Fact]
		public void FollowsThePointBehindTheTargetInItsOwnSpace()
		{
			// The engine's scene is static and shared, so each test clears it first.
			Engine.Clear();
			var target = new GameObject("Player").transform;
			target.eulerAngles = new Vector3(0, 90, 0);
			target.localScale = new Vector3(2, 2, 2);
			var camera = new GameObject("Main Camera").AddComponent<test>();
			camera.target = target;
			for (var i = 0; i < 90; i++)
			{
				Engine.Frame(1 / 30f);
			}
			// 5 up and 10 behind, scaled by 2 and turned to face +x: not the unrotated (0, 5, -10).
			var behind = new Vector3(-20, 10, 0);
			Assert.True((camera.transform.position - behind).magnitude < 0.1f, camera.transform.position.ToString());
		}
	}
}
