using System;

namespace TimeManagerEngine
{
	/// <summary>
	/// A magic tree that workers restore.
	/// </summary>
	public class MagicTree : BaseMapObject
	{
		public void Restore()
		{
			throw new NotImplementedException();
		}
	}
}
