using System;

namespace TimeManagerEngine
{
	/// <summary>
	/// A map object that workers come to and work on.
	/// </summary>
	public class BaseMapObject : BaseObject
	{
		public int neededWorkers;

		public event Action workFinished_event;

		public bool IsAllWorkersArrived
		{
			get { throw new NotImplementedException(); }
		}
	}
}
