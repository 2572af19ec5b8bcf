namespace TimeManagerEngine
{
	/// <summary>
	/// The market hall: workers take resources there.
	/// </summary>
	public class Hall : BaseMapObject
	{
	}
}
