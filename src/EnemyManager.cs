using System;
using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine
{
	/// <summary>
	/// Spawns the level's gremlins at their times of game time and points, and tells when one
	/// comes or goes.
	/// </summary>
	public class EnemyManager : wqLocalSingletonBehaviour<EnemyManager>
	{
		private List<LDEnemy> spawns = new List<LDEnemy>();
		private float levelTime;
		private int spawned;

		public event Action<Gremlin> gremlinWasCreated_event;
		public event Action gremlinWasDestroied_event;
		public event Action gremlinAchievement;

		public void LoadData(List<LDEnemy> enemies)
		{
			spawns = new List<LDEnemy>(enemies);
		}

		private void Update()
		{
			levelTime += AppTimer.I.gameDTime;
			for (int i = spawns.Count - 1; i >= 0; i--)
			{
				if (spawns[i].time <= levelTime)
				{
					Spawn(PathGraph.I.GetPathPointById(spawns[i].point));
					spawns.RemoveAt(i);
				}
			}
		}

		private void Spawn(PathPoint point)
		{
			var go = Instantiate(ObjectsManager.I.prefab_gremlin, point.position, Quaternion.identity) as GameObject;
			go.transform.parent = transform;
			var gremlin = go.GetComponent<Gremlin>();
			gremlin.ObjectID = 1000 + ++spawned;
			gremlin.ObjectPathPoint = point;
			gremlin.Init(ObjectType.kObject_Enemy_Gremlin);
			ObjectsManager.I.objectsList.Add(gremlin);
			if (gremlinWasCreated_event != null)
			{
				gremlinWasCreated_event(gremlin);
			}
		}

		/// <summary>
		/// A worker removed the gremlin: the player's count rises, then the events.
		/// </summary>
		public void GremlinRemoved(Gremlin gremlin)
		{
			ObjectsManager.I.objectsList.Remove(gremlin);
			Destroy(gremlin.gameObject);
			++Player.I.GremlinFullCount;
			PlayerProfile.I.Save();
			if (gremlinWasDestroied_event != null)
			{
				gremlinWasDestroied_event();
			}
			if (gremlinAchievement != null)
			{
				gremlinAchievement();
			}
		}
	}
}
