namespace TimeManagerEngine
{
	/// <summary>
	/// A gremlin spawn of a level file: the level time and the path point it appears on.
	/// </summary>
	public class LDEnemy
	{
		public float time;
		public int point;
	}
}
