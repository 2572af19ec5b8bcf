using System.IO;
using Newtonsoft.Json;
using UnityEngine;

namespace TimeManagerEngine
{
	/// <summary>
	/// Keeps the player as JSON in player.json under Application.persistentDataPath.
	/// </summary>
	public class PlayerProfile
	{
		private static readonly PlayerProfile instance = new PlayerProfile();

		public static PlayerProfile I
		{
			get { return instance; }
		}

		private string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "player.json"); }
		}

		public void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonConvert.SerializeObject(Player.I, Formatting.Indented));
		}

		/// <summary>
		/// The saved player, or null when none is saved.
		/// </summary>
		public Player Load()
		{
			return File.Exists(FilePath) ? JsonConvert.DeserializeObject<Player>(File.ReadAllText(FilePath)) : null;
		}
	}
}
