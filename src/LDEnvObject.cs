namespace TimeManagerEngine
{
	/// <summary>
	/// A decoration of the map.
	/// </summary>
	public class LDEnvObject
	{
		public string name;
		public float pos_x;
		public float pos_y;
	}
}
