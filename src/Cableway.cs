using System;

namespace TimeManagerEngine
{
	/// <summary>
	/// A cableway that workers restore.
	/// </summary>
	public class Cableway : BaseMapObject
	{
		public void Restore()
		{
			throw new NotImplementedException();
		}
	}
}
