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
		/// True while an obstacle object stands on this point.
		/// </summary>
		public bool IsObstaclePoint;
	}
}
