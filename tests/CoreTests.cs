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
			AppTimer.I.guiTimeScale = 0.5f;
			AppTimer.I.gameTimeScale = 2f;
			AppTimer.I.gameTimeScale = 2f;
			float start = AppTimer.I.gameTime;

			Engine.Run(1f);
			Assert.Equal(start + 2f, AppTimer.I.gameTime, 3);
			Assert.Equal(Time.deltaTime * 0.5f, AppTimer.I.guiDTime, 5);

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
			Assert.Empty(free);
			Engine.Run(0.6f);
			Assert.Equal(2, free.Count);

			AudioSource source = free[0];
			AudioManager.I.PlaySound(AudioClipId.sound_resources_picked, 1f);
			Engine.Run(0.5f);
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
			Assert.InRange(music.volume, 0.05f, 0.25f);
			Engine.Run(0.7f);
			Assert.Equal("sound_btn_click", music.clip.name);

			AudioManager.I.PlayMusic(AudioClipId.music_game);
			Engine.Run(1.5f);
			Assert.Equal("music_game", music.clip.name);
			Assert.InRange(music.volume, 0.05f, 0.25f);
			Engine.Run(1f);
			Assert.Equal(0.3f, music.volume, 4);
			Engine.Run(30f);
			Assert.True(music.isPlaying);
			Assert.Equal(0.3f, music.volume, 4);
		}

		[Fact]
		public void GameMusicPlaysUntilPlayMusicStopsIt()
		{
			TestGame.Start();
			var music = TestGame.Field<AudioSource>(AudioManager.I, "musicSource");
			AudioManager.I.PlayGameMusic();
			Engine.Run(1.2f);
			Assert.True(TestGame.Field<bool>(AudioManager.I, "gameMusicPlayingNow"));
			Assert.Equal("music_game", music.clip.name);
			Assert.Equal(0.6f, music.volume, 4);

			AudioManager.I.PlayMusic(AudioClipId.sound_btn_click);
			Assert.False(TestGame.Field<bool>(AudioManager.I, "gameMusicPlayingNow"));
		}

		[Fact]
		public void ProgressSurvivesASaveAndAFreshLoad()
		{
			TestGame.Start();
			Player.I.CurrentLevel = 4;
			Player.I.levelStars[2] = 3;
			Player.I.achievements[(int)AchievementType.Pupil] = 1;
			Player.I.MusicVolume = 40;
			Player.I.SoundVolume = 20;
			Player.I.TutorialEnabled = false;
			Player.I.Save();

			TestGame.ForgetPlayer();
			Assert.Equal(4, Player.I.CurrentLevel);
			Assert.Equal(3, Player.I.levelStars[2]);
			Assert.Equal(1, Player.I.achievements[(int)AchievementType.Pupil]);
			Assert.Equal(21, Player.I.achievements.Length);
			Assert.Equal(40, Player.I.MusicVolume);
			Assert.Equal(20, Player.I.SoundVolume);
			Assert.False(Player.I.TutorialEnabled);
		}
	}
}
