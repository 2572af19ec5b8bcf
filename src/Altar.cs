using System;

namespace TimeManagerEngine
{
	/// <summary>
	/// An altar: once restored it makes resources.
	/// </summary>
	public class Altar : BaseMapObject
	{
		public void Restore()
		{
			throw new NotImplementedException();
		}
	}
}
