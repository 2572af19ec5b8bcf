namespace TimeManagerEngine
{
	/// <summary>
	/// A statue that workers restore.
	/// </summary>
	public class Statue : BaseMapObject
	{
	}
}
