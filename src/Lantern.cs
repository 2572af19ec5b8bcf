namespace TimeManagerEngine
{
	/// <summary>
	/// A lantern that workers restore.
	/// </summary>
	public class Lantern : BaseMapObject
	{
	}
}
