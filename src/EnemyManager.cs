using System;

namespace TimeManagerEngine
{
	/// <summary>
	/// Spawns the level's gremlins and tells when one comes or goes.
	/// </summary>
	public class EnemyManager : wqLocalSingletonBehaviour<EnemyManager>
	{
		public event Action<Gremlin> gremlinWasCreated_event;
		public event Action gremlinWasDestroied_event;
		public event Action gremlinAchievement;
	}
}
