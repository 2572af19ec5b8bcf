namespace TimeManagerEngine
{
	/// <summary>
	/// A fireman, the worker of a fireman house.
	/// </summary>
	public class Fireman : Unit
	{
	}
}
