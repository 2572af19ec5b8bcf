namespace TimeManagerEngine
{
	/// <summary>
	/// A garden tree, planted and grown in stages.
	/// </summary>
	public class GardenTree : BaseMapObject
	{
		public enum State
		{
			stone,
			sprout,
			tree
		}

		public State state;

		public void SetState(State newState)
		{
			state = newState;
			ShowState(newState.ToString());
		}
	}
}
