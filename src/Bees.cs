namespace TimeManagerEngine
{
	/// <summary>
	/// The bees of a beehive; they go when the hive is restored.
	/// </summary>
	public class Bees : BaseMapObject
	{
		public void HideBees()
		{
			gameObject.SetActive(false);
		}
	}
}
