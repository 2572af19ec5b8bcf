// Stand-in for Unity's legacy Animation component and its clips: not the real Unity engine. It
// moves no bones; a clip only keeps time and sends its events to its GameObject.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object
	{
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();

		/// <summary>
		/// A blank clip lasts one second.
		/// </summary>
		public float length
		{
			get { return 1f; }
		}

		public void AddEvent(AnimationEvent evt)
		{
			events.Add(evt);
		}
	}

	public class Animation : Behaviour
	{
		[SerializeField]
		private List<string> m_ClipNames = new List<string>();
		[SerializeField]
		private List<AnimationClip> m_Clips = new List<AnimationClip>();
		private AnimationClip playing;
		private float clipTime;

		public void AddClip(AnimationClip clip, string newName)
		{
			m_ClipNames.Add(newName);
			m_Clips.Add(clip);
		}

		/// <summary>
		/// Plays the named clip from its start, looping; false when there is no such clip.
		/// </summary>
		public bool Play(string animation)
		{
			int index = m_ClipNames.IndexOf(animation);
			playing = index < 0 ? null : m_Clips[index];
			clipTime = 0f;
			return playing != null;
		}

		/// <summary>
		/// Sends each event whose time the clip passes in this frame.
		/// </summary>
		private void Update()
		{
			if (playing == null)
			{
				return;
			}
			float from = clipTime;
			clipTime += Time.deltaTime;
			foreach (AnimationEvent evt in playing.events.ToArray())
			{
				for (float at = evt.time; at < clipTime; at += playing.length)
				{
					if (at >= from)
					{
						gameObject.SendMessage(evt.functionName);
					}
				}
			}
			clipTime %= playing.length;
		}
	}
}
