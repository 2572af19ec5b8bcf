using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine
{
	/// <summary>
	/// A point of the level's path graph.
	/// </summary>
	public class PathPoint
	{
		public int id;
		public Vector3 position;
		public List<PathPoint> links = new List<PathPoint>();

		/// <summary>
		/// The obstacle that stands on this point, or null.
		/// </summary>
		public BaseObject obstacle;

		public bool IsObstaclePoint
		{
			get { return obstacle != null; }
		}
	}
}
