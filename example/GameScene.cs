using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine.Example
{
	/// <summary>
	/// Stands for the game's scene file: makes its objects with their inspector values, and is
	/// registered for Application.LoadLevel.
	/// </summary>
	public static class GameScene
	{
		public const string Name = "Game";

		/// <summary>
		/// Loads the scene and runs its first frame.
		/// </summary>
		public static void Load()
		{
			Application.RegisterLevel(Name, Build);
			Application.LoadLevel(Name);
			Engine.Frame(0f);
		}

		private static void Build()
		{
			var globals = new GameObject("Globals");
			globals.AddComponent<ProjectSettings>();
			globals.AddComponent<AppTimer>();
			BuildAudio();
		}

		private static void BuildAudio()
		{
			var go = new GameObject("AudioManager");
			go.SetActive(false);
			var sounds = new List<AudioClipEntity>();
			foreach (AudioClipId id in System.Enum.GetValues(typeof(AudioClipId)))
			{
				if (id != AudioClipId.music_game)
				{
					sounds.Add(Clip(id, 0.8f, 0.5f));
				}
			}
			var audio = go.AddComponent<AudioManager>();
			Inspector.Set(audio, "soundAudioClipEntities", sounds);
			Inspector.Set(audio, "musicAudioClipEntities", new List<AudioClipEntity> { Clip(AudioClipId.music_game, 0.6f, 30f) });
			Inspector.Set(audio, "gameMusicIds", new List<AudioClipId> { AudioClipId.music_game });
			go.SetActive(true);
		}

		/// <summary>
		/// A silent placeholder clip.
		/// </summary>
		private static AudioClipEntity Clip(AudioClipId id, float volume, float length)
		{
			return new AudioClipEntity { Id = id, Volume = volume, TargetAudioClip = AudioClip.Create(id.ToString(), length) };
		}
	}
}
