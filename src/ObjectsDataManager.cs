using System;

namespace TimeManagerEngine
{
	/// <summary>
	/// Costs and rewards by object type and action, and the altar's rewards.
	/// </summary>
	public class ObjectsDataManager
	{
		private static ObjectsDataManager instance;

		public static ObjectsDataManager I
		{
			get
			{
				if (instance == null)
				{
					instance = new ObjectsDataManager();
				}
				return instance;
			}
		}

		public ResourcesAmount GetReward(ObjectType type, ActionType action)
		{
			throw new NotImplementedException();
		}

		public ResourcesAmount GetAltarReward(ObjectType type)
		{
			throw new NotImplementedException();
		}
	}
}
