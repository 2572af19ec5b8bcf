namespace TimeManagerEngine
{
	/// <summary>
	/// A castle that workers restore.
	/// </summary>
	public class Castle : BaseMapObject
	{
	}
}
