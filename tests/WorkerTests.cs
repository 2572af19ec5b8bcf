/*
 * Tests for what a worker shows while it works: the animation and tool for each kind of action,
 * the resource icon after the work, and the sound and effect fired from the axe animation. Each
 * test plays level 1, takes the house's first worker, clicks an object and runs frames until the
 * worker stops walking or is back home.
 */
using UnityEngine;
using Xunit;
using static TimeManagerEngine.Tests.TestGame;

namespace TimeManagerEngine.Tests
{
	public class WorkerTests
	{
		[Fact]
		public void AWorkerTakesTheToolOfItsActionAndShowsItsReward()
		{
			Play(1);
			var worker = (Worker)((House)Obj(1)).workers[0];
			Click(2);
			// Wood removal plays "Hammer" with the axe out; afterwards the axe is put away and the
			// wood icon shows.
			RunUntil(() => worker.currentAnimation != "walk");
			Assert.Equal("Hammer", worker.currentAnimation);
			Assert.True(worker.axe.activeSelf);
			Assert.False(worker.pick.activeSelf);
			RunUntil(() => worker.ico_res.gameObject.activeSelf);
			Assert.Equal("res_wood", worker.ico_res.spriteName);
			Assert.False(worker.axe.activeSelf);

			RunUntil(() => worker.isAtHome);
			// A new click hides the previous reward icon at once.
			Click(3);
			Assert.False(worker.ico_res.gameObject.activeSelf);
			RunUntil(() => worker.currentAnimation != "walk");
			// The stone is worked with "Pick" and the pick, and the building place with "Hammer_2"
			// and the hammer.
			Assert.Equal("Pick", worker.currentAnimation);
			Assert.True(worker.pick.activeSelf);
			Assert.False(worker.axe.activeSelf);

			RunUntil(() => worker.isAtHome);
			Click(6);
			RunUntil(() => worker.currentAnimation != "walk");
			Assert.Equal("Hammer_2", worker.currentAnimation);
			Assert.True(worker.hammer.activeSelf);
		}

		[Fact]
		public void TheAxesAnimationEventPlaysItsSoundAndMakesItsEffect()
		{
			Play(1);
			var worker = (Worker)((House)Obj(1)).workers[0];
			Click(2);
			RunUntil(() => worker.currentAnimation == "Hammer");
			// The cut sound is heard between 0.4 s and 0.6 s into the "Hammer" animation, together
			// with a wood destruction effect under the effect manager.
			Assert.DoesNotContain("sound_worker_cut", Example.Program.Run(new[] { "wait", "0.4" }));
			Assert.Contains("sounds: sound_worker_cut", Example.Program.Run(new[] { "wait", "0.2" }));
			Assert.Equal("kEffect_WoodDestruction", EffectManager.I.transform.GetChild(0).name);
			RunUntil(() => worker.isAtHome);
			// By the time the worker is home the effect has been removed.
			Assert.Equal(0, EffectManager.I.transform.childCount);
		}
	}
}
