namespace TimeManagerEngine
{
	/// <summary>
	/// A stone circle that workers restore.
	/// </summary>
	public class Stoneheadge : BaseMapObject
	{
	}
}
