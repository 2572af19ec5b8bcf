using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TimeManagerEngine.Tests
{
	/// <summary>
	/// Starts each test on a fresh engine, an empty save folder and a newly loaded scene. The save
	/// folder goes when the run ends.
	/// </summary>
	public static class TestGame
	{
		private static readonly string saveFolder = Path.Combine(Path.GetTempPath(), "tme-tests-" + Guid.NewGuid());

		static TestGame()
		{
			Environment.SetEnvironmentVariable(Application.PersistentDataVariable, saveFolder);
			AppDomain.CurrentDomain.ProcessExit += (sender, e) => DeleteSaveFolder();
		}

		private static void DeleteSaveFolder()
		{
			if (Directory.Exists(saveFolder))
			{
				Directory.Delete(saveFolder, true);
			}
		}

		public static void Start(int level = 1)
		{
			Engine.Reset();
			DeleteSaveFolder();
			ForgetPlayer();
			Player.I.CurrentLevel = level;
			Example.GameScene.Load();
		}

		/// <summary>
		/// Starts the level and runs it until the background is made and game time runs.
		/// </summary>
		public static void Play(int level)
		{
			Start(level);
			Engine.Run(1.1f);
		}

		public static BaseObject Obj(int id)
		{
			return ObjectsManager.I.GetObjectById(id);
		}

		public static void Click(int id)
		{
			Obj(id).GetComponent<tk2dUIItem>().Click();
			Engine.Frame(0f);
		}

		/// <summary>
		/// Runs frames until the condition holds, for at most the given seconds.
		/// </summary>
		public static void RunUntil(Func<bool> condition, float seconds = 30f)
		{
			for (float t = 0f; !condition() && t < seconds; t += Engine.FrameTime)
			{
				Engine.Frame(Engine.FrameTime);
			}
			Assert.True(condition());
		}

		public static void Finish(int id, ActionType action)
		{
			ObjectsManager.I.HandleWorkFinished((BaseMapObject)Obj(id), action);
		}

		public static bool HasChild(BaseObject obj, string name)
		{
			for (int i = 0; i < obj.transform.childCount; i++)
			{
				if (obj.transform.GetChild(i).name == name)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Drops the loaded player, as a restart of the program does.
		/// </summary>
		public static void ForgetPlayer()
		{
			typeof(Player).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		}

		public static T Field<T>(object target, string name)
		{
			for (Type type = target.GetType(); ; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (field != null)
				{
					return (T)field.GetValue(target);
				}
			}
		}
	}
}
