namespace TimeManagerEngine
{
	/// <summary>
	/// A fishing net that workers restore.
	/// </summary>
	public class FishNet : BaseMapObject
	{
	}
}
