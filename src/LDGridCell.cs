namespace TimeManagerEngine
{
	/// <summary>
	/// A hex cell of the map's ground.
	/// </summary>
	public class LDGridCell
	{
		public float pos_x;
		public float pos_y;
	}
}
