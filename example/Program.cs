using System;
using System.Globalization;
using UnityEngine;

namespace TimeManagerEngine.Example
{
	/// <summary>
	/// Plays Unity's part: builds the scene, runs frames and takes typed commands, one a line.
	/// </summary>
	public static class Program
	{
		public static void Main()
		{
			GameScene.Load();
			Console.WriteLine("Level " + Player.I.CurrentLevel + ". Commands: wait SECONDS, show, quit.");
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0)
				{
					continue;
				}
				if (words[0] == "quit")
				{
					break;
				}
				try
				{
					Run(words);
				}
				catch (Exception e)
				{
					Console.WriteLine("error: " + e.Message);
				}
			}
		}

		private static void Run(string[] words)
		{
			switch (words[0])
			{
				case "wait":
					Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
					Console.WriteLine("time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + ", game time " + AppTimer.I.gameTime.ToString("0.00", CultureInfo.InvariantCulture));
					break;
				case "show":
					Console.WriteLine("level " + Player.I.CurrentLevel + ", game time " + AppTimer.I.gameTime.ToString("0.00", CultureInfo.InvariantCulture));
					break;
				default:
					Console.WriteLine("unknown command: " + words[0]);
					break;
			}
		}
	}
}
