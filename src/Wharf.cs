namespace TimeManagerEngine
{
	/// <summary>
	/// A wharf that workers restore.
	/// </summary>
	public class Wharf : BaseMapObject
	{
	}
}
