using System;
using System.Collections.Generic;

namespace TimeManagerEngine
{
	/// <summary>
	/// A house of workers of one type.
	/// </summary>
	public class House : BaseMapObject
	{
		public ResourceType workerType = ResourceType.Res_Worker;
		public int workersCount;

		[NonSerialized]
		public List<Unit> workers = new List<Unit>();

		public bool haveFreeWorkers
		{
			get { throw new NotImplementedException(); }
		}

		/// <summary>
		/// Takes the old house's workers, and makes the rest.
		/// </summary>
		public void InitWorkers(House oldHouse)
		{
			throw new NotImplementedException();
		}

		public Unit SendWorker(BaseObject target, ActionType action)
		{
			throw new NotImplementedException();
		}
	}
}
