/*
 * Awards trophies by listening to events from the player, object, task, boost and enemy managers,
 * subscribing only when trophies are enabled in project settings. Each handler tests its own
 * condition and funnels into EarnAchievement, which marks the slot in Player.I.achievements,
 * queues the trophy for display, checks the all-trophies slot and saves. Update drains the display
 * queue one entry at a time, so trophy pop-ups appear in award order and never overlap on the
 * panel.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine
{
	public class AchievementManager : wqLocalSingletonBehaviour<AchievementManager>
	{
		public GameAchievementPanel panel;

		/// <summary>
		/// Every achievement earned while this manager lives, in award order; unlike showList,
		/// nothing here removes entries from it.
		/// </summary>
		[HideInInspector]
		public List<AchievementType> earnedList = new List<AchievementType>();

		/// <summary>
		/// Trophies waiting to be shown, oldest first; Update takes the head only while the panel
		/// is idle.
		/// </summary>
		private List<AchievementType> showList = new List<AchievementType>();

		/// <summary>
		/// Loop counters kept as fields: i serves Handleevent_taskChanged, j CheckAllTrophieEarned,
		/// n Handleevent_tasksCompleted.
		/// </summary>
		private int i;

		private int j;

		private int n;

		private int threeStarLevels;

		private int earnedTrophies;

		public override void DoAwake()
		{
			if (ProjectSettings.I.isTrophiesEnabled)
			{
				Player.I.event_resourcesAmountChanged += Handleevent_resourcesAmountChanged;
				GameLogicManager.I.event_afterObjectCreated += Handleevent_afterObjectCreated;
				GameLogicManager.I.event_beforeObjectDestroyed += Handleevent_beforeObjectDestroyed;
				TaskManager.I.event_taskChanged += Handleevent_taskChanged;
				TaskManager.I.event_tasksCompleted += Handleevent_tasksCompleted;
				BoostsManager.I.event_boostUsed += Handleevent_boostUsed;
				EnemyManager.I.gremlinAchievement += Handleevent_gremlinWasDestroied;
			}
		}

		/// <summary>
		/// Mirrors DoAwake; each manager other than Player is touched only while its Inited reports
		/// true, and base.DoDestroy runs last.
		/// </summary>
		public override void DoDestroy()
		{
			if (ProjectSettings.I.isTrophiesEnabled)
			{
				Player.I.event_resourcesAmountChanged -= Handleevent_resourcesAmountChanged;
				if (GameLogicManager.Inited)
				{
					GameLogicManager.I.event_afterObjectCreated -= Handleevent_afterObjectCreated;
					GameLogicManager.I.event_beforeObjectDestroyed -= Handleevent_beforeObjectDestroyed;
				}
				if (TaskManager.Inited)
				{
					TaskManager.I.event_taskChanged -= Handleevent_taskChanged;
					TaskManager.I.event_tasksCompleted -= Handleevent_tasksCompleted;
				}
				if (BoostsManager.Inited)
				{
					BoostsManager.I.event_boostUsed -= Handleevent_boostUsed;
				}
				if (EnemyManager.Inited)
				{
					EnemyManager.I.gremlinAchievement -= Handleevent_gremlinWasDestroied;
				}
			}
			base.DoDestroy();
		}

		/// <summary>
		/// Example: two trophies earned in one frame are shown in two successive panel runs, the
		/// second once IsAnimate turns false.
		/// </summary>
		private void Update()
		{
			if (showList.Count > 0 && !panel.IsAnimate)
			{
				panel.Show(showList[0]);
				showList.RemoveAt(0);
			}
		}

		/// <summary>
		/// A slot below 1 means not yet earned, so the guard keeps a trophy from being queued
		/// twice; the all-trophies check and Save still run on every call, even for a trophy
		/// already held.
		/// </summary>
		private void EarnAchievement(AchievementType type)
		{
			if (Player.I.achievements[(int)type] < 1)
			{
				Player.I.achievements[(int)type] = 1;
				showList.Add(type);
				earnedList.Add(type);
			}
			CheckAllTrophieEarned();
			Player.I.Save();
		}

		private void CheckAllTrophieEarned()
		{
			// Slot 19 is the all-trophies slot; it is given once the 20 other slots (one per
			// AchievementType, ChristmasTree's among them) are earned.
			if (Player.I.achievements[(int)AchievementType.AllTrophies] < 1)
			{
				// Example: with 19 other slots earned, one more earn lifts the count to 20, and
				// the all-trophies entry is queued right after the trophy that triggered it.
				earnedTrophies = 0;
				for (j = 0; j < Player.I.achievements.Length; j++)
				{
					if (Player.I.achievements[j] >= 1)
					{
						earnedTrophies++;
					}
				}
				if (earnedTrophies >= 20)
				{
					Player.I.achievements[(int)AchievementType.AllTrophies] = 1;
					showList.Add(AchievementType.AllTrophies);
					earnedList.Add(AchievementType.AllTrophies);
				}
			}
		}

		private void Handleevent_gremlinWasDestroied()
		{
			// Equality, not at-least: the trophy is only awarded on the event where the full
			// gremlin count is exactly 100.
			if (Player.I.GremlinFullCount == 100)
			{
				EarnAchievement(AchievementType.Gremlin100);
			}
		}

		private void Handleevent_resourcesAmountChanged(ResourcesAmount obj)
		{
		}

		private void Handleevent_afterObjectCreated(BaseObject obj)
		{
			if (GameConsts.IsProductionBuilding(obj.ObjectType))
			{
				EarnAchievement(AchievementType.Builder);
			}
			// The worker, humorist and wizard trophies need a house of that kind to be created
			// while the player's full count of that unit is exactly 50.
			if (GameConsts.IsHouse(obj.ObjectType) && Player.I.WorkerFullCount == 50)
			{
				EarnAchievement(AchievementType.Worker);
			}
			if (GameConsts.IsHumoristHouse(obj.ObjectType) && Player.I.HumoristFullCount == 50)
			{
				EarnAchievement(AchievementType.Humourist);
			}
			if (GameConsts.IsWizardHouse(obj.ObjectType) && Player.I.WizardFullCount == 50)
			{
				EarnAchievement(AchievementType.Wizard50);
			}
			if (GameConsts.IsChristmasTree(obj.ObjectType))
			{
				// Only a tree already in its enable state when created counts.
				ChristmasTree christmasTree = obj as ChristmasTree;
				if (christmasTree.state == ChristmasTree.State.enable)
				{
					EarnAchievement(AchievementType.ChristmasTree);
				}
			}
		}

		private void Handleevent_beforeObjectDestroyed(BaseObject obj)
		{
			if (GameConsts.IsObstacle(obj.ObjectType))
			{
				EarnAchievement(AchievementType.Sinker);
			}
		}

		private void Handleevent_taskChanged()
		{
			// A task counts once its have amount reaches its target; a finished
			// build_christmas_ball task gives one toy trophy per level, level 6 the first up to
			// level 12 the seventh, e.g. level 8 gives ThirdChristmasToy.
			for (i = 0; i < TaskManager.I.taskType.Length; i++)
			{
				if (TaskManager.I.taskAmount[i] <= TaskManager.I.taskHaveAmount[i])
				{
					if (TaskManager.I.taskType[i] == (int)TaskType.build_christmas_ball && Player.I.CurrentLevel == 6)
					{
						EarnAchievement(AchievementType.FirstChristmasToy);
					}
					if (TaskManager.I.taskType[i] == (int)TaskType.build_christmas_ball && Player.I.CurrentLevel == 7)
					{
						EarnAchievement(AchievementType.SecondChristmasToy);
					}
					if (TaskManager.I.taskType[i] == (int)TaskType.build_christmas_ball && Player.I.CurrentLevel == 8)
					{
						EarnAchievement(AchievementType.ThirdChristmasToy);
					}
					if (TaskManager.I.taskType[i] == (int)TaskType.build_christmas_ball && Player.I.CurrentLevel == 9)
					{
						EarnAchievement(AchievementType.FourthChristmasToy);
					}
					if (TaskManager.I.taskType[i] == (int)TaskType.build_christmas_ball && Player.I.CurrentLevel == 10)
					{
						EarnAchievement(AchievementType.FifthChristmasToy);
					}
					if (TaskManager.I.taskType[i] == (int)TaskType.build_christmas_ball && Player.I.CurrentLevel == 11)
					{
						EarnAchievement(AchievementType.SixthChristmasToy);
					}
					if (TaskManager.I.taskType[i] == (int)TaskType.build_christmas_ball && Player.I.CurrentLevel == 12)
					{
						EarnAchievement(AchievementType.SeventhChristmasToy);
					}
				}
			}
		}

		private void Handleevent_tasksCompleted()
		{
			threeStarLevels = 0;
			for (n = 0; n < Player.I.levelStars.Length; n++)
			{
				if (Player.I.levelStars[n] >= 3)
				{
					threeStarLevels++;
				}
			}
			// The current level's stars may not be stored yet, so a fresh 3-star finish on a level
			// stored below 3 adds one. Example: 4 stored three-star levels plus this finish gives
			// 5 and Expert01.
			if (Player.I.levelStars[Player.I.CurrentLevel - 1] < 3 && Player.I.currStarsAmount >= 3)
			{
				threeStarLevels++;
			}
			if (threeStarLevels >= 5)
			{
				EarnAchievement(AchievementType.Expert01);
			}
			if (threeStarLevels >= 15)
			{
				EarnAchievement(AchievementType.Expert02);
			}
			// Expert03 needs three stars on every entry of levelStars, which is indexed from 0 for
			// level 1.
			if (threeStarLevels >= Player.I.levelStars.Length)
			{
				EarnAchievement(AchievementType.Expert03);
			}
		}

		private void Handleevent_boostUsed(BoostsManager.BoostType boostType)
		{
			switch (boostType)
			{
			case BoostsManager.BoostType.None:
				break;
			case BoostsManager.BoostType.FreezeTime:
				EarnAchievement(AchievementType.TimeMasters);
				break;
			case BoostsManager.BoostType.MovementSpeed:
				EarnAchievement(AchievementType.Pupil);
				break;
			case BoostsManager.BoostType.WorkSpeed:
				EarnAchievement(AchievementType.Boatman);
				break;
			}
		}
	}
}
