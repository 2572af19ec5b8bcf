namespace TimeManagerEngine
{
	/// <summary>
	/// A goal of a level file: a TaskType and the amount wanted.
	/// </summary>
	public class LDTask
	{
		public int type;
		public int amount;
	}
}
