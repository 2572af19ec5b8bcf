// Stand-in for Unity's Time, yield instructions and coroutine handle: not the real Unity engine.
using System.Collections;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }

		public static float deltaTime { get; internal set; }

		internal static int frameCount { get; set; }
	}

	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame : YieldInstruction
	{
	}

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal bool stopped;
		internal bool finished;
		internal int yieldFrame;
		internal bool yieldedAtEnd;
		internal float resumeAt;
	}

	/// <summary>
	/// Reads a file: URL at once.
	/// </summary>
	public class WWW
	{
		public readonly string text;

		public WWW(string url)
		{
			text = System.IO.File.ReadAllText(new System.Uri(url).LocalPath);
		}
	}
}
