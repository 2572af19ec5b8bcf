// Stand-in for Unity's audio, rendering and physics parts: not the real Unity engine. It plays no
// sound and draws nothing; a render is only counted.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; private set; }

		/// <summary>
		/// Stand-in only: a silent placeholder clip of the given length in seconds.
		/// </summary>
		public static AudioClip Create(string name, float length)
		{
			return new AudioClip { name = name, length = length };
		}
	}

	public class AudioListener : Behaviour
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		private bool playing;
		private float startTime;

		public bool isPlaying
		{
			get { return playing && clip != null && (loop || Time.time - startTime < clip.length); }
		}

		/// <summary>
		/// Stand-in only: raised by every Play, so the host can tell what would be heard.
		/// </summary>
		public static event Action<AudioSource> Played;

		public void Play()
		{
			playing = true;
			startTime = Time.time;
			if (Played != null)
			{
				Played(this);
			}
		}

		public void Stop()
		{
			playing = false;
		}
	}

	public class Texture : Object
	{
	}

	public class RenderTexture : Texture
	{
		/// <summary>
		/// Stand-in only: how many camera renders went into this texture.
		/// </summary>
		public int renderCount { get; internal set; }

		public RenderTexture(int width, int height, int depth)
		{
		}

		/// <summary>
		/// Nothing to make on the GPU here.
		/// </summary>
		public bool Create()
		{
			return true;
		}
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Camera : Behaviour
	{
		public RenderTexture targetTexture;

		public void Render()
		{
			if (targetTexture != null)
			{
				targetTexture.renderCount++;
			}
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }

		public Transform transform { get { return collider.transform; } }

		public float distance { get; internal set; }
	}

	public static class Physics
	{
		/// <summary>
		/// Every enabled sphere collider of an active object that the ray enters, nearest first.
		/// </summary>
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity)
		{
			var hits = new List<RaycastHit>();
			Vector3 dir = direction / direction.magnitude;
			foreach (SphereCollider sphere in Engine.FindAll<SphereCollider>())
			{
				if (!sphere.enabled)
				{
					continue;
				}
				Vector3 toCenter = sphere.transform.position - origin;
				float along = toCenter.x * dir.x + toCenter.y * dir.y + toCenter.z * dir.z;
				float apart = toCenter.magnitude * toCenter.magnitude - along * along;
				float half = sphere.radius * sphere.radius - apart;
				if (half < 0f)
				{
					continue;
				}
				float enter = along - (float)Math.Sqrt(half);
				if (enter >= 0f && enter <= maxDistance)
				{
					hits.Add(new RaycastHit { collider = sphere, distance = enter });
				}
			}
			return hits.OrderBy(h => h.distance).ToArray();
		}
	}
}
