using System;

namespace TimeManagerEngine
{
	/// <summary>
	/// A farm: restored once, then worked for food.
	/// </summary>
	public class Farm : BaseMapObject
	{
		public void Restore()
		{
			throw new NotImplementedException();
		}

		public void InitFarm()
		{
			throw new NotImplementedException();
		}
	}
}
