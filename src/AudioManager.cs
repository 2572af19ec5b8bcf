/*
 * Plays one-shot sounds through a growing pool of AudioSource components on this object, and music
 * through one dedicated source. DoAwake builds a lookup from clip id to entity out of both the
 * sound and music lists, and every play call reads it. Music runs in one coroutine at a time:
 * PlayMusic loops a single track, PlayGameMusic cycles randomly chosen game tracks, and both fade
 * the old track out before the new one fades in. Volumes are the entity's volume times the
 * player's 0–100 setting divided by 100.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine
{
	public class AudioManager : wqGlobalSingletonBehaviour<AudioManager>
	{
		[SerializeField]
		private List<AudioClipEntity> soundAudioClipEntities;

		[SerializeField]
		private List<AudioClipEntity> musicAudioClipEntities;

		[SerializeField]
		private List<AudioClipId> gameMusicIds;

		private AudioSource musicSource;

		private List<AudioSource> freeSoundSources = new List<AudioSource>();

		private Dictionary<AudioClipId, AudioClipEntity> cachedAudioClipEntities;

		private AudioClipEntity currentPlayingMusicClip;

		/// <summary>
		/// Bounds on how many game tracks play per pass, and the pause after each pass.
		/// </summary>
		private const int MIN_MUSIC_CLIPS_IN_ROW = 1;

		private const int MAX_MUSIC_CLIPS_IN_ROW = 1;

		private const int SILENCE_TIME_SECONDS = 0;

		private const float FADE_TIME_SECONDS = 1f;

		private bool gameMusicPlayingNow;

		private Coroutine musicCoroutine;

		/// <summary>
		/// Bound to the player's music volume event, so a new setting reaches the current track at
		/// once.
		/// </summary>
		public void UpdateMusic()
		{
			if (currentPlayingMusicClip != null)
			{
				musicSource.volume = Player.Instance.MusicVolume / 100f * currentPlayingMusicClip.Volume;
			}
		}

		public override void DoAwake()
		{
			base.DoAwake();
			Player.I.event_music_volume_changed += UpdateMusic;
			gameObject.AddComponent<AudioListener>();
			musicSource = CreateNewAudioSource();
			cachedAudioClipEntities = new Dictionary<AudioClipId, AudioClipEntity>();
			if (soundAudioClipEntities != null)
			{
				foreach (AudioClipEntity soundAudioClipEntity in soundAudioClipEntities)
				{
					// Dictionary.Add throws on a repeated key, so each id may appear once across
					// both lists.
					cachedAudioClipEntities.Add(soundAudioClipEntity.Id, soundAudioClipEntity);
				}
			}
			if (musicAudioClipEntities != null)
			{
				foreach (AudioClipEntity musicAudioClipEntity in musicAudioClipEntities)
				{
					cachedAudioClipEntities.Add(musicAudioClipEntity.Id, musicAudioClipEntity);
				}
			}
		}

		private AudioSource CreateNewAudioSource()
		{
			AudioSource audioSource = gameObject.AddComponent<AudioSource>();
			audioSource.loop = false;
			return audioSource;
		}

		public void PlaySound(AudioClipId soundId, float delay = 0f)
		{
			// A non-zero delay defers the whole call, which then runs again with no delay.
			if (!delay.Equals(0f))
			{
				StartCoroutine(PlaySoundDelayed(soundId, delay));
				return;
			}
			// The pool grows by one source when all are busy and never shrinks.
			if (freeSoundSources.Count == 0)
			{
				freeSoundSources.Add(CreateNewAudioSource());
			}
			AudioSource audioSource = freeSoundSources[0];
			freeSoundSources.Remove(audioSource);
			// An unknown id puts the source back in the pool and returns.
			if (!cachedAudioClipEntities.ContainsKey(soundId))
			{
				freeSoundSources.Add(audioSource);
				return;
			}
			audioSource.clip = cachedAudioClipEntities[soundId].TargetAudioClip;
			// Example: entity volume 0.8 with a sound setting of 50 plays at 0.4.
			audioSource.volume = cachedAudioClipEntities[soundId].Volume * (Player.Instance.SoundVolume / 100f);
			audioSource.Play();
			// The source goes back to the pool once the clip's length has passed.
			StartCoroutine(MakeSoundAudioSourceFree(audioSource, cachedAudioClipEntities[soundId].TargetAudioClip.length));
		}

		private IEnumerator MakeSoundAudioSourceFree(AudioSource source, float delay)
		{
			yield return new WaitForSeconds(delay);
			source.Stop();
			freeSoundSources.Add(source);
		}

		private IEnumerator PlaySoundDelayed(AudioClipId soundId, float delay)
		{
			yield return new WaitForSeconds(delay);
			PlaySound(soundId);
		}

		/// <summary>
		/// Only one music coroutine is kept; the new one fades out whatever track is still set.
		/// </summary>
		public void PlayMusic(AudioClipId musicId)
		{
			if (musicCoroutine != null)
			{
				StopCoroutine(musicCoroutine);
			}
			musicCoroutine = StartCoroutine(PlayingMusic(musicId));
		}

		private IEnumerator PlayingMusic(AudioClipId musicId)
		{
			// Game music is started by name in PlayGameMusic so it can be stopped by name here.
			if (gameMusicPlayingNow)
			{
				StopCoroutine("PlayingGameMusic");
				gameMusicPlayingNow = false;
			}
			if (currentPlayingMusicClip != null)
			{
				// MusicFadeOut lowers the volume to zero, so the old track is silenced before the
				// switch.
				yield return StartCoroutine(MusicFadeOut());
			}
			while (true)
			{
				if (cachedAudioClipEntities.ContainsKey(musicId))
				{
					currentPlayingMusicClip = cachedAudioClipEntities[musicId];
					musicSource.clip = currentPlayingMusicClip.TargetAudioClip;
					musicSource.volume = 0f;
					musicSource.Play();
				}
				yield return StartCoroutine(MusicFadeIn());
				// The wait leaves room for the two fades, so the track ends as the fade-down
				// finishes; clips shorter than both fades give a negative wait.
				yield return new WaitForSeconds(currentPlayingMusicClip.TargetAudioClip.length - 2f * FADE_TIME_SECONDS);
				yield return StartCoroutine(MusicFadeOut());
			}
		}

		public void PlayGameMusic()
		{
			StartCoroutine("PlayingGameMusic");
		}

		private IEnumerator PlayingGameMusic()
		{
			// The flag keeps a second call from starting a parallel game-music loop.
			if (gameMusicPlayingNow)
			{
				yield break;
			}
			// A running PlayMusic loop is stopped and its track faded out first.
			if (musicCoroutine != null)
			{
				StopCoroutine(musicCoroutine);
				yield return StartCoroutine(MusicFadeOut());
				musicCoroutine = null;
			}
			gameMusicPlayingNow = true;
			while (true)
			{
				List<AudioClipId> goingPlayMusicClips = new List<AudioClipId>();
				if (gameMusicIds == null)
				{
					yield break;
				}
				foreach (AudioClipId musicId in gameMusicIds)
				{
					goingPlayMusicClips.Add(musicId);
				}
				// Range(int,int) excludes the max, hence the + 1; with both at 1, each pass plays
				// one randomly chosen game track.
				int targetClipsCount = UnityEngine.Random.Range(MIN_MUSIC_CLIPS_IN_ROW, MAX_MUSIC_CLIPS_IN_ROW + 1);
				// Random removals trim the copy to the chosen count.
				while (goingPlayMusicClips.Count > targetClipsCount)
				{
					goingPlayMusicClips.RemoveAt(UnityEngine.Random.Range(0, goingPlayMusicClips.Count));
				}
				foreach (AudioClipId item in goingPlayMusicClips)
				{
					currentPlayingMusicClip = cachedAudioClipEntities[item];
					musicSource.clip = currentPlayingMusicClip.TargetAudioClip;
					musicSource.volume = 0f;
					musicSource.Play();
					yield return StartCoroutine(MusicFadeIn());
					// Example: a 120-second clip fades in for 1 s, plays for 118 s, then fades out
					// for 1 s.
					yield return new WaitForSeconds(currentPlayingMusicClip.TargetAudioClip.length - 2f * FADE_TIME_SECONDS);
					yield return StartCoroutine(MusicFadeOut());
				}
				yield return new WaitForSeconds(SILENCE_TIME_SECONDS);
			}
		}

		private IEnumerator MusicFadeOut()
		{
			// Over about 1 second the volume goes from the current target to 0, read again each
			// frame so a volume change is followed.
			for (float elapsedTime = 0f; elapsedTime <= FADE_TIME_SECONDS; elapsedTime += Time.deltaTime)
			{
				float cachedVolume = currentPlayingMusicClip.Volume * (Player.Instance.MusicVolume / 100f);
				float delta = elapsedTime / FADE_TIME_SECONDS * cachedVolume;
				musicSource.volume = Mathf.MoveTowards(cachedVolume, 0f, delta);
				yield return null;
			}
			musicSource.volume = 0f;
		}

		/// <summary>
		/// Moves from the volume at start, 0 right after Play, toward the target read each frame.
		/// Example: target 0.6, halfway through the second gives 0.3; the last line sets the exact
		/// target whatever the frame timing.
		/// </summary>
		private IEnumerator MusicFadeIn()
		{
			float elapsedTime = 0f;
			float cachedVolume = musicSource.volume;
			while (elapsedTime <= FADE_TIME_SECONDS)
			{
				float targetVolume = currentPlayingMusicClip.Volume * (Player.Instance.MusicVolume / 100f);
				float delta = elapsedTime / FADE_TIME_SECONDS * Mathf.Abs(cachedVolume - targetVolume);
				musicSource.volume = Mathf.MoveTowards(cachedVolume, targetVolume, delta);
				elapsedTime += Time.deltaTime;
				yield return null;
			}
			musicSource.volume = currentPlayingMusicClip.Volume * (Player.Instance.MusicVolume / 100f);
		}
	}
}
