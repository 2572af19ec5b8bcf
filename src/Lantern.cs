using System;

namespace TimeManagerEngine
{
	/// <summary>
	/// A lantern that workers restore.
	/// </summary>
	public class Lantern : BaseMapObject
	{
		public void Restore()
		{
			throw new NotImplementedException();
		}
	}
}
