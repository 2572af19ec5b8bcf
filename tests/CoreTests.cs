/*
 * Tests the game clock, sound effects and music. Each test starts the game through TestGame and
 * advances fixed 0.02 s frames with Engine.Run. It reads private fields of the audio manager by
 * name through TestGame.Field, so renaming those fields breaks these tests.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace TimeManagerEngine.Tests
{
	public class CoreTests
	{
		[Fact]
		public void GameTimeFollowsItsOwnScaleAndHoldsAtZero()
		{
			TestGame.Start();
			Engine.Run(1.1f);
			var changes = new List<float>();
			AppTimer.I.event_GameTimeScaleChanged += changes.Add;
			AppTimer.I.gameTimeScale = 2f;
			// Setting the same scale again must not raise the event, so changes ends as exactly
			// {2, 0}.
			AppTimer.I.gameTimeScale = 2f;
			float start = AppTimer.I.gameTime;

			Engine.Run(1f);
			// At scale 2, one second of frames adds 2 to gameTime, checked to 3 decimals; at scale
			// 0 the clock holds.
			Assert.Equal(start + 2f, AppTimer.I.gameTime, 3);

			AppTimer.I.gameTimeScale = 0f;
			Engine.Run(1f);
			Assert.Equal(start + 2f, AppTimer.I.gameTime, 3);
			Assert.Equal(new[] { 2f, 0f }, changes);
		}

		[Fact]
		public void SoundsPlayAtOnceOrLaterAndTheirSourcesComeBack()
		{
			TestGame.Start();
			Player.I.SoundVolume = 50;
			var free = TestGame.Field<List<AudioSource>>(AudioManager.I, "freeSoundSources");
			AudioManager.I.PlaySound(AudioClipId.sound_worker_cut);
			AudioManager.I.PlaySound(AudioClipId.sound_worker_mine);
			// Two sounds playing at once take every free source; both come back within 0.6 s.
			Assert.Empty(free);
			Engine.Run(0.6f);
			Assert.Equal(2, free.Count);

			AudioSource source = free[0];
			AudioManager.I.PlaySound(AudioClipId.sound_resources_picked, 1f);
			Engine.Run(0.5f);
			// The 1 s delay means the sound is not playing at 0.5 s but is playing by 1.1 s.
			Assert.False(source.isPlaying);
			Engine.Run(0.6f);
			Assert.True(source.isPlaying);
			Assert.Equal("sound_resources_picked", source.clip.name);
			Assert.Equal(0.8f * 0.5f, source.volume, 4);
		}

		[Fact]
		public void ATutorialButtonPlaysTheClickSound()
		{
			TestGame.Play(2);
			// Running the Example program with these arguments must print the click sound among
			// its output lines.
			Assert.Contains("sounds: sound_btn_click", Example.Program.Run(new[] { "press", "Food1" }));
		}

		[Fact]
		public void MusicFadesInLoopsAndSwitchesAfterFadingOut()
		{
			TestGame.Start();
			Engine.Run(1.2f);
			var music = TestGame.Field<AudioSource>(AudioManager.I, "musicSource");
			Player.I.MusicVolume = 50;
			Assert.Equal(0.3f, music.volume, 4);

			AudioManager.I.PlayMusic(AudioClipId.sound_btn_click);
			Engine.Run(0.5f);
			Assert.Equal("music_game", music.clip.name);
			// Halfway through the switch, the old clip still plays at a lowered volume; the new
			// clip has taken over by 1.2 s.
			Assert.InRange(music.volume, 0.05f, 0.25f);
			Engine.Run(0.7f);
			Assert.Equal("sound_btn_click", music.clip.name);

			AudioManager.I.PlayMusic(AudioClipId.music_game);
			Engine.Run(1.5f);
			Assert.Equal("music_game", music.clip.name);
			Assert.InRange(music.volume, 0.05f, 0.25f);
			Engine.Run(1f);
			Assert.Equal(0.3f, music.volume, 4);
			// After 30 more seconds, the music must still be playing at full volume.
			Engine.Run(30f);
			Assert.True(music.isPlaying);
			Assert.Equal(0.3f, music.volume, 4);
		}

		[Fact]
		public void PlayMusicStopsTheGameMusic()
		{
			TestGame.Start();
			Assert.True(TestGame.Field<bool>(AudioManager.I, "gameMusicPlayingNow"));
			AudioManager.I.PlayMusic(AudioClipId.sound_btn_click);
			Assert.False(TestGame.Field<bool>(AudioManager.I, "gameMusicPlayingNow"));
		}
	}
}
