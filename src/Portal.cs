namespace TimeManagerEngine
{
	/// <summary>
	/// A portal that workers activate.
	/// </summary>
	public class Portal : BaseMapObject
	{
		public void Activate()
		{
			Restore();
		}
	}
}
