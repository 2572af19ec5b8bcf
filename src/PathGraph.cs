using System;
using System.Collections.Generic;

namespace TimeManagerEngine
{
	/// <summary>
	/// The level's path points and the shortest path between two of them.
	/// </summary>
	public class PathGraph : wqLocalSingletonBehaviour<PathGraph>
	{
		public PathPoint GetPathPointById(int id)
		{
			throw new NotImplementedException();
		}

		public PathInfo CalculatePath(PathPoint from, PathPoint to, bool ignoreObstacles)
		{
			throw new NotImplementedException();
		}
	}
}
