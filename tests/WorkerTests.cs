using System.Collections.Generic;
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
			RunUntil(() => worker.currentAnimation != "walk");
			Assert.Equal("Hammer", worker.currentAnimation);
			Assert.True(worker.axe.activeSelf);
			Assert.False(worker.pick.activeSelf);
			RunUntil(() => worker.ico_res.gameObject.activeSelf);
			Assert.Equal("res_wood", worker.ico_res.spriteName);
			Assert.False(worker.axe.activeSelf);

			RunUntil(() => worker.isAtHome);
			Click(3);
			Assert.False(worker.ico_res.gameObject.activeSelf);
			RunUntil(() => worker.currentAnimation != "walk");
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
		public void AnAnimationEventMakesItsEffectAndSound()
		{
			Play(1);
			AudioManager.I.PlaySound(AudioClipId.sound_btn_click);
			Engine.Run(0.6f);
			AudioSource source = Field<List<AudioSource>>(AudioManager.I, "freeSoundSources")[0];
			var worker = (Worker)((House)Obj(1)).workers[0];
			worker.transform.GetChild(4).GetComponent<WorkerAnimationEvents>().Spawn_AxeEffect();
			Assert.Equal("sound_worker_cut", source.clip.name);
			Assert.True(source.isPlaying);
			Assert.Equal(1, EffectManager.I.transform.childCount);
			Assert.Equal("kEffect_WoodDestruction", EffectManager.I.transform.GetChild(0).name);
			Engine.Run(1.1f);
			Assert.Equal(0, EffectManager.I.transform.childCount);
		}
	}
}
