using System;

namespace TimeManagerEngine
{
	/// <summary>
	/// A water column that workers restore.
	/// </summary>
	public class WaterColumn : BaseMapObject
	{
		public void Restore()
		{
			throw new NotImplementedException();
		}
	}
}
