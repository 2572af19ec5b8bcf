namespace TimeManagerEngine
{
	/// <summary>
	/// A dead tree that workers restore.
	/// </summary>
	public class DeadTree : BaseMapObject
	{
	}
}
