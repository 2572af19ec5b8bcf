// Stand-in for Unity's Application: not the real Unity engine. Scenes are builders that the host
// registers by name; LoadLevel runs one at the end of the frame.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		LinuxPlayer,
		Android,
		IPhonePlayer
	}

	public static class Application
	{
		/// <summary>
		/// The environment variable that points persistentDataPath at another folder.
		/// </summary>
		public const string PersistentDataVariable = "TIMEMANAGER_DATA_PATH";

		private static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		private static string pendingLevel;

		public static string streamingAssetsPath
		{
			get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
		}

		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable(PersistentDataVariable);
				return string.IsNullOrEmpty(path) ? Path.Combine(AppContext.BaseDirectory, "PersistentData") : path;
			}
		}

		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.LinuxPlayer; }
		}

		public static string loadedLevelName { get; private set; }

		/// <summary>
		/// Stand-in only: the host registers the builder of a scene under its name.
		/// </summary>
		public static void RegisterLevel(string name, Action build)
		{
			levels[name] = build;
		}

		/// <summary>
		/// At the end of the frame, destroys every object not kept by DontDestroyOnLoad, then
		/// builds the scene registered under that name.
		/// </summary>
		public static void LoadLevel(string name)
		{
			pendingLevel = name;
		}

		internal static void LoadPendingLevel()
		{
			if (pendingLevel == null)
			{
				return;
			}
			string name = pendingLevel;
			pendingLevel = null;
			Engine.UnloadScene();
			loadedLevelName = name;
			levels[name]();
		}

		internal static void Reset()
		{
			pendingLevel = null;
			loadedLevelName = null;
		}
	}
}
