namespace TimeManagerEngine
{
	/// <summary>
	/// A farm: restored once by its upgrade, then worked for food.
	/// </summary>
	public class Farm : BaseMapObject
	{
		/// <summary>
		/// After a work the farm is sown again.
		/// </summary>
		public void InitFarm()
		{
			ShowState("sown");
		}
	}
}
