namespace TimeManagerEngine
{
	/// <summary>
	/// A farm: restored once by its upgrade, then worked for food.
	/// </summary>
	public class Farm : BaseMapObject
	{
		public int harvests;

		/// <summary>
		/// A work on the farm brings in its harvest and sows it again.
		/// </summary>
		public void InitFarm()
		{
			harvests++;
			ShowState("sown");
		}
	}
}
