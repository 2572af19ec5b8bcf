using System;

namespace TimeManagerEngine
{
	/// <summary>
	/// A statue that workers restore.
	/// </summary>
	public class Statue : BaseMapObject
	{
		public void Restore()
		{
			throw new NotImplementedException();
		}
	}
}
