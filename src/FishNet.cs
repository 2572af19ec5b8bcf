using System;

namespace TimeManagerEngine
{
	/// <summary>
	/// A fishing net that workers restore.
	/// </summary>
	public class FishNet : BaseMapObject
	{
		public void Restore()
		{
			throw new NotImplementedException();
		}
	}
}
