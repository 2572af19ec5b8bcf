namespace TimeManagerEngine
{
	/// <summary>
	/// A magic tree that workers restore.
	/// </summary>
	public class MagicTree : BaseMapObject
	{
	}
}
