using System;

namespace TimeManagerEngine
{
	/// <summary>
	/// A castle that workers restore.
	/// </summary>
	public class Castle : BaseMapObject
	{
		public void Restore()
		{
			throw new NotImplementedException();
		}
	}
}
