using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

namespace TimeManagerEngine
{
	/// <summary>
	/// Costs and rewards by object type and action, and the altar's rewards by product type, from
	/// objects.txt. Every answer is a fresh copy; an unlisted one is empty.
	/// </summary>
	public class ObjectsDataManager
	{
		public class ActionData
		{
			public ResourcesAmount cost = new ResourcesAmount();
			public ResourcesAmount reward = new ResourcesAmount();
		}

		/// <summary>
		/// This is a plain class, not a Unity object; once filled, the instance is kept and the
		/// file is not read again.
		/// </summary>
		private static ObjectsDataManager instance;

		public Dictionary<ObjectType, Dictionary<ActionType, ActionData>> objects = new Dictionary<ObjectType, Dictionary<ActionType, ActionData>>();
		public Dictionary<ObjectType, ResourcesAmount> altar_rewards = new Dictionary<ObjectType, ResourcesAmount>();

		public static ObjectsDataManager I
		{
			get
			{
				if (instance == null)
				{
					string json = File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "objects.txt"));
					instance = JsonConvert.DeserializeObject<ObjectsDataManager>(json);
				}
				return instance;
			}
		}

		private ActionData Find(ObjectType type, ActionType action)
		{
			Dictionary<ActionType, ActionData> actions;
			ActionData data;
			// Both lookups must succeed. A listed type without the action still gets a new empty
			// ActionData, so the caller sees zero cost and zero reward.
			return objects.TryGetValue(type, out actions) && actions.TryGetValue(action, out data) ? data : new ActionData();
		}

		public ResourcesAmount GetCost(ObjectType type, ActionType action)
		{
			// The copy lets a caller change the returned amount without changing the loaded table.
			return new ResourcesAmount(Find(type, action).cost);
		}

		public ResourcesAmount GetReward(ObjectType type, ActionType action)
		{
			return new ResourcesAmount(Find(type, action).reward);
		}

		public ResourcesAmount GetAltarReward(ObjectType type)
		{
			ResourcesAmount reward;
			return new ResourcesAmount(altar_rewards.TryGetValue(type, out reward) ? reward : new ResourcesAmount());
		}
	}
}
