using System.Collections.Generic;

namespace TimeManagerEngine
{
	/// <summary>
	/// A path point of a level file; links are the ids of the points it joins, both ways.
	/// </summary>
	public class LDPathPoint
	{
		public int id;
		public float pos_x;
		public float pos_y;
		public List<int> links = new List<int>();
	}
}
