namespace TimeManagerEngine
{
	/// <summary>
	/// A sleepyhead lying on the way.
	/// </summary>
	public class Sleepyhead : Obstacle
	{
	}
}
