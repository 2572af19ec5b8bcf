namespace TimeManagerEngine
{
	/// <summary>
	/// A Christmas ball, made in stages.
	/// </summary>
	public class ChristmasBall : BaseMapObject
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
