namespace TimeManagerEngine
{
	/// <summary>
	/// A gremlin: an enemy that the first worker to arrive removes.
	/// </summary>
	public class Gremlin : BaseObject
	{
		protected override void WorkFinished(ActionType action)
		{
			EnemyManager.I.GremlinRemoved(this);
		}
	}
}
