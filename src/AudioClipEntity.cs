using System;
using UnityEngine;

namespace TimeManagerEngine
{
	/// <summary>
	/// A clip of AudioManager's lists with its id and own volume (0 to 1).
	/// </summary>
	[Serializable]
	public class AudioClipEntity
	{
		public AudioClipId Id;
		public float Volume = 1f;
		public AudioClip TargetAudioClip;
	}
}
