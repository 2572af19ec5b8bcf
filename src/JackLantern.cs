namespace TimeManagerEngine
{
	/// <summary>
	/// A jack lantern, grown in stages and then lit.
	/// </summary>
	public class JackLantern : BaseMapObject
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
