using System;
using System.Collections.Generic;

namespace TimeManagerEngine
{
	/// <summary>
	/// Spawns the level's gremlins and tells when one comes or goes.
	/// </summary>
	public class EnemyManager : wqLocalSingletonBehaviour<EnemyManager>
	{
		private List<LDEnemy> spawns = new List<LDEnemy>();

		public event Action<Gremlin> gremlinWasCreated_event;
		public event Action gremlinWasDestroied_event;
		public event Action gremlinAchievement;

		public void LoadData(List<LDEnemy> enemies)
		{
			spawns = new List<LDEnemy>(enemies);
		}
	}
}
