namespace TimeManagerEngine
{
	/// <summary>
	/// A tower that workers restore.
	/// </summary>
	public class Tower : BaseMapObject
	{
	}
}
