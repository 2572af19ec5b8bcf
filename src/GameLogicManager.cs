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
		public event Action<int> event_levelStarted;
		public event Action<BaseObject> event_afterObjectCreated;
		public event Action<BaseObject> event_beforeObjectDestroyed;

		/// <summary>
		/// Loads the level file, then starts the background, the music and, once the background
		/// is rendered, game time.
		/// </summary>
		private void Start()
		{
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
			StartCoroutine(StartGameTime());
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

		public void ObjectClicked(BaseObject obj)
		{
			throw new NotImplementedException();
		}

		public void ResetSelectedObject()
		{
			throw new NotImplementedException();
		}
	}
}
