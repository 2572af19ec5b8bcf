using System;
using Newtonsoft.Json;

namespace TimeManagerEngine
{
	/// <summary>
	/// The player's progress, settings and the current level's resources. I loads the saved
	/// player, or makes a new one when none is saved.
	/// </summary>
	public class Player
	{
		public const int LevelsCount = 19;

		private static Player instance;

		public static Player I
		{
			get
			{
				if (instance == null)
				{
					instance = PlayerProfile.I.Load() ?? new Player();
				}
				return instance;
			}
		}

		public static Player Instance
		{
			get { return I; }
		}

		/// <summary>
		/// 1-based.
		/// </summary>
		public int CurrentLevel = 1;
		public int[] levelStars = new int[LevelsCount];
		public int[] achievements = new int[Enum.GetValues(typeof(AchievementType)).Length];
		public int WorkerFullCount;
		public int HumoristFullCount;
		public int WizardFullCount;
		public int GremlinFullCount;

		[JsonIgnore]
		public int currStarsAmount;

		/// <summary>
		/// Materials, and the free workers at home by type.
		/// </summary>
		[JsonIgnore]
		public ResourcesAmount ResourcesHave = new ResourcesAmount();

		[JsonProperty]
		private int musicVolume = 100;
		[JsonProperty]
		private int soundVolume = 100;
		[JsonProperty]
		private bool tutorialEnabled = true;

		public event Action<ResourcesAmount> event_resourcesAmountChanged;
		public event Action event_music_volume_changed;
		public event Action event_tutorial_enabled_changed;

		/// <summary>
		/// 0 to 100.
		/// </summary>
		[JsonIgnore]
		public int MusicVolume
		{
			get { return musicVolume; }
			set
			{
				musicVolume = value;
				if (event_music_volume_changed != null)
				{
					event_music_volume_changed();
				}
			}
		}

		[JsonIgnore]
		public int SoundVolume
		{
			get { return soundVolume; }
			set { soundVolume = value; }
		}

		[JsonIgnore]
		public bool TutorialEnabled
		{
			get { return tutorialEnabled; }
			set
			{
				tutorialEnabled = value;
				if (event_tutorial_enabled_changed != null)
				{
					event_tutorial_enabled_changed();
				}
			}
		}

		public void AddResources(ResourcesAmount amount)
		{
			ChangeResources(amount, 1);
		}

		/// <summary>
		/// obj is the map object the amount is spent on, or null.
		/// </summary>
		public void DecreaseResources(ResourcesAmount amount, BaseMapObject obj)
		{
			ChangeResources(amount, -1);
		}

		private void ChangeResources(ResourcesAmount amount, int sign)
		{
			for (int i = 0; i < (int)ResourceType.Res_MaxIndex; i++)
			{
				ResourcesHave[i] += sign * amount[i];
			}
			if (event_resourcesAmountChanged != null)
			{
				event_resourcesAmountChanged(ResourcesHave);
			}
		}

		public void Save()
		{
			PlayerProfile.I.Save();
		}
	}
}
