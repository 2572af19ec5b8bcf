/*
 * Keeps a game clock apart from Unity's: gameTime starts at Time.time and grows each frame by
 * deltaTime times the game scale, so a scale of 0 freezes it while GUI timing, scaled separately,
 * runs on.
 */
using System;
using UnityEngine;

namespace TimeManagerEngine
{
	public class AppTimer : wqGlobalSingletonBehaviour<AppTimer>
	{
		private float _guiTimeScale;

		private float _gameTimeScale;

		public float gameTime;

		public float gameDTime
		{
			get
			{
				return Time.deltaTime * _gameTimeScale;
			}
		}

		public float guiDTime
		{
			get
			{
				return Time.deltaTime * _guiTimeScale;
			}
		}

		public float guiTimeScale
		{
			get
			{
				return _guiTimeScale;
			}
			set
			{
				_guiTimeScale = value;
			}
		}

		public float gameTimeScale
		{
			get
			{
				return _gameTimeScale;
			}
			set
			{
				// Listeners hear only changes beyond Mathf.Approximately's tolerance.
				if (!Mathf.Approximately(_gameTimeScale, value))
				{
					_gameTimeScale = value;
					if (event_GameTimeScaleChanged != null)
					{
						event_GameTimeScaleChanged(value);
					}
				}
			}
		}

		public event Action<float> event_GameTimeScaleChanged;

		public override void DoAwake()
		{
			base.DoAwake();
			_gameTimeScale = 1f;
			_guiTimeScale = 1f;
			gameTime = Time.time;
		}

		private void Update()
		{
			gameTime += gameDTime;
		}
	}
}
