using System;
using System.Collections;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

namespace TimeManagerEngine
{
	/// <summary>
	/// Starts the level the player is on and answers what actions cost and give.
	/// </summary>
	public class GameLogicManager : wqLocalSingletonBehaviour<GameLogicManager>
	{
		/// <summary>
		/// The map object clicked last, or null.
		/// </summary>
		[HideInInspector]
		public BaseObject selectedObject;

		public event Action<int> event_levelStarted;
		public event Action<BaseObject> event_afterObjectCreated;
		public event Action<BaseObject> event_beforeObjectDestroyed;

		/// <summary>
		/// Loads the level file, then starts the background, the music and, once the background
		/// is rendered, game time.
		/// </summary>
		private void Start()
		{
			// Subscribed before the level's data loads, whose goals may be met at once;
			// AchievementManager, subscribed in its Awake, still has the event first.
			TaskManager.I.event_tasksCompleted += LevelCompleted;
			StartCoroutine("StartGameTime");
			string filePath = Path.Combine(Application.streamingAssetsPath, "Levels/level_" + Player.I.CurrentLevel.ToString("D2") + ".txt");
			var level = JsonConvert.DeserializeObject<LDLevel>(File.ReadAllText(filePath));
			Player.I.ResourcesHave = new ResourcesAmount(level.resources).ResetWorkers();
			PathGraph.I.LoadData(level.path_points);
			ObjectsManager.I.LoadData(level.objects);
			TaskManager.I.LoadData(level.tasks);
			EnemyManager.I.LoadData(level.enemies);
			FindObjectOfType<TimerPanel>().LoadData(level.star_times);
			if (event_levelStarted != null)
			{
				event_levelStarted(Player.I.CurrentLevel);
			}
			BackTextureManager.I.StartCreatingTexture();
			AudioManager.I.PlayGameMusic();
		}

		public override void DoDestroy()
		{
			if (TaskManager.Inited)
			{
				TaskManager.I.event_tasksCompleted -= LevelCompleted;
			}
			base.DoDestroy();
		}

		/// <summary>
		/// Stops play until the next level loads: game time stops and the map is blocked. Keeps the
		/// better of the level's old and new stars, moves on to the next level, stops the houses'
		/// work and saves.
		/// </summary>
		private void LevelCompleted()
		{
			StopCoroutine("StartGameTime");
			AppTimer.I.gameTimeScale = 0f;
			GameGUIManager.I.ShowLevelEnd();
			int index = Player.I.CurrentLevel - 1;
			Player.I.levelStars[index] = Math.Max(Player.I.levelStars[index], Player.I.currStarsAmount);
			Player.I.CurrentLevel = Math.Min(Player.I.CurrentLevel + 1, Player.LevelsCount);
			ObjectsManager.I.DeInitHouses();
			Player.I.Save();
		}

		/// <summary>
		/// BackTextureManager renders the background at the end of the frame 1 s after it starts,
		/// with game time stopped; game time runs again after that render.
		/// </summary>
		private IEnumerator StartGameTime()
		{
			yield return new WaitForSeconds(1f);
			yield return new WaitForEndOfFrame();
			AppTimer.I.gameTimeScale = 1f;
		}

		/// <summary>
		/// A fresh copy of the cost; a building place answers for the object it builds.
		/// </summary>
		public ResourcesAmount GetResourcesAmountForAction(ActionType action, BaseObject obj)
		{
			return ObjectsDataManager.I.GetCost(DataType(obj), action);
		}

		public ResourcesAmount GetReward(ActionType action, BaseObject obj)
		{
			return ObjectsDataManager.I.GetReward(DataType(obj), action);
		}

		private static ObjectType DataType(BaseObject obj)
		{
			return obj is BuildingArea ? (obj as BuildingArea).objToBuild : obj.ObjectType;
		}

		public void AfterObjectCreated(BaseObject obj)
		{
			if (event_afterObjectCreated != null)
			{
				event_afterObjectCreated(obj);
			}
		}

		public void BeforeObjectDestroyed(BaseObject obj)
		{
			if (event_beforeObjectDestroyed != null)
			{
				event_beforeObjectDestroyed(obj);
			}
		}

		/// <summary>
		/// The click on a map object: an action queued on it is removed; otherwise its default
		/// action is queued when the player holds the materials and workers can get there.
		/// </summary>
		public void ObjectClicked(BaseObject obj)
		{
			selectedObject = obj;
			if (obj.currentAction_passive != ActionType.Act_None)
			{
				ActionsQueueManager.I.RemoveAction(obj.currentAction_passive, obj);
				return;
			}
			TryAddAction(DefaultAction(obj), obj);
		}

		/// <summary>
		/// Queues the action when the player holds its materials and workers can get there.
		/// </summary>
		public void TryAddAction(ActionType action, BaseObject obj)
		{
			if (action == ActionType.Act_None)
			{
				return;
			}
			ResourcesAmount cost = GetResourcesAmountForAction(action, obj);
			for (var type = ResourceType.Res_Food; type < ResourceType.Res_Worker; type++)
			{
				if (Player.I.ResourcesHave[type] < cost[type])
				{
					return;
				}
			}
			if (ObjectsManager.I.PathExists(obj, cost))
			{
				ActionsQueueManager.I.AddAction(action, obj);
			}
		}

		private static ActionType DefaultAction(BaseObject obj)
		{
			if (obj.IsResource || obj.IsHall)
			{
				return ActionType.Act_Res_Take;
			}
			if (obj.IsObstacle || obj.IsGremlin)
			{
				return ActionType.Act_Obst_Remove;
			}
			if (obj.IsFarm)
			{
				return (obj as Farm).restored ? ActionType.Act_Obj_Work : ActionType.Act_Obj_Upgrade;
			}
			if (obj.IsHouse || obj.IsWizardHouse || obj.IsFiremanHouse || obj.IsHumoristHouse || GameConsts.IsProductionBuilding(obj.ObjectType))
			{
				return GameConsts.GetUpgradeType(obj.ObjectType) != ObjectType.Obj_None ? ActionType.Act_Obj_Upgrade : ActionType.Act_None;
			}
			if (obj.IsGardenTree)
			{
				return StageAction((int)(obj as GardenTree).state, false);
			}
			if (obj.IsChristmasBall)
			{
				return StageAction((int)(obj as ChristmasBall).state, false);
			}
			if (obj.IsJackLantern)
			{
				return StageAction((int)(obj as JackLantern).state, true);
			}
			if (obj.IsChristmasTree)
			{
				return StageAction((int)(obj as ChristmasTree).state, true);
			}
			var mapObject = obj as BaseMapObject;
			bool nothingToBuild = obj is BuildingArea && (obj as BuildingArea).objToBuild == ObjectType.Obj_None;
			return mapObject != null && !mapObject.restored && !obj.IsObst_Bees && !nothingToBuild ? ActionType.Act_Obj_Build : ActionType.Act_None;
		}

		/// <summary>
		/// Stages stone, sprout, tree and (for what is lit) enable: build, upgrade, enable.
		/// </summary>
		private static ActionType StageAction(int stage, bool canBeLit)
		{
			switch (stage)
			{
				case 0: return ActionType.Act_Obj_Build;
				case 1: return ActionType.Act_Obj_Upgrade;
				case 2: return canBeLit ? ActionType.Acr_Obj_Enable : ActionType.Act_None;
				default: return ActionType.Act_None;
			}
		}

		public void ResetSelectedObject()
		{
			selectedObject = null;
		}
	}
}
