using System;

namespace TimeManagerEngine
{
	/// <summary>
	/// A dead tree that workers restore.
	/// </summary>
	public class DeadTree : BaseMapObject
	{
		public void Restore()
		{
			throw new NotImplementedException();
		}
	}
}
