using System;
using UnityEngine;

namespace TimeManagerEngine
{
	/// <summary>
	/// Starts the level and answers what actions cost and give.
	/// </summary>
	public class GameLogicManager : wqLocalSingletonBehaviour<GameLogicManager>
	{
		public event Action<int> event_levelStarted;
		public event Action<BaseObject> event_afterObjectCreated;
		public event Action<BaseObject> event_beforeObjectDestroyed;

		public ResourcesAmount GetResourcesAmountForAction(ActionType action, BaseObject obj)
		{
			throw new NotImplementedException();
		}

		public ResourcesAmount GetReward(ActionType action, BaseObject obj)
		{
			throw new NotImplementedException();
		}

		public void AfterObjectCreated(BaseObject obj)
		{
			throw new NotImplementedException();
		}

		public void BeforeObjectDestroyed(BaseObject obj)
		{
			throw new NotImplementedException();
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
