namespace TimeManagerEngine
{
	/// <summary>
	/// A water column that workers restore.
	/// </summary>
	public class WaterColumn : BaseMapObject
	{
	}
}
