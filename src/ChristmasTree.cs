namespace TimeManagerEngine
{
	/// <summary>
	/// A Christmas tree, grown in stages and then lit.
	/// </summary>
	public class ChristmasTree : BaseMapObject
	{
		public enum State
		{
			stone,
			sprout,
			tree,
			enable
		}

		public State state;

		public void SetState(State newState)
		{
			state = newState;
			ShowState(newState.ToString());
		}
	}
}
