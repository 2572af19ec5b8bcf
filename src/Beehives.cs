namespace TimeManagerEngine
{
	/// <summary>
	/// Beehives that workers restore; their bees go.
	/// </summary>
	public class Beehives : BaseMapObject
	{
	}
}
