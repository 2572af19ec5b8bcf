
namespace TimeManagerEngine
{
	/// <summary>
	/// A gremlin: an enemy that a worker removes.
	/// </summary>
	public class Gremlin : BaseObject
	{
	}
}
