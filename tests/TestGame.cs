using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TimeManagerEngine.Tests
{
	/// <summary>
	/// Starts each test on a fresh engine, a fresh save folder and a newly loaded scene.
	/// </summary>
	public static class TestGame
	{
		public static void Start(int level = 1)
		{
			Environment.SetEnvironmentVariable(Application.PersistentDataVariable, Path.Combine(Path.GetTempPath(), "tme-tests-" + Guid.NewGuid()));
			Engine.Reset();
			ForgetPlayer();
			Player.I.CurrentLevel = level;
			Example.GameScene.Load();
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
			return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
		}
	}
}
