using System;

namespace TimeManagerEngine
{
	/// <summary>
	/// A stone circle that workers restore.
	/// </summary>
	public class Stoneheadge : BaseMapObject
	{
		public void Restore()
		{
			throw new NotImplementedException();
		}
	}
}
