/*
 * Builds PathPoint objects from level data and links each pair in both directions. A Dijkstra
 * search over straight-line distances between linked points then finds paths; obstacle points can
 * be reached but are not expanded.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine
{
	/// <summary>
	/// The level's path points and the shortest path between two of them.
	/// </summary>
	public class PathGraph : wqLocalSingletonBehaviour<PathGraph>
	{
		private Dictionary<int, PathPoint> points = new Dictionary<int, PathPoint>();

		public void LoadData(List<LDPathPoint> pathPoints)
		{
			points.Clear();
			foreach (var data in pathPoints)
			{
				// Reloading replaces every point; if an id repeats in the data, the last entry
				// wins.
				points[data.id] = new PathPoint { id = data.id, position = new Vector3(data.pos_x, data.pos_y, 0f) };
			}
			// Links are made in a second pass because a link may name a point listed later; an
			// unknown id throws KeyNotFoundException.
			foreach (var data in pathPoints)
			{
				foreach (int link in data.links)
				{
					Link(points[data.id], points[link]);
					Link(points[link], points[data.id]);
				}
			}
		}

		private static void Link(PathPoint from, PathPoint to)
		{
			// A link listed from both ends is stored only once.
			if (!from.links.Contains(to))
			{
				from.links.Add(to);
			}
		}

		public PathPoint GetPathPointById(int id)
		{
			PathPoint point;
			return points.TryGetValue(id, out point) ? point : null;
		}

		/// <summary>
		/// The shortest path by distance, or a path of length PNT_NO_WAY when there is none. The
		/// path may end on an obstacle point but passes none unless ignoreObstacles.
		/// </summary>
		public PathInfo CalculatePath(PathPoint from, PathPoint to, bool ignoreObstacles)
		{
			var found = new Dictionary<PathPoint, PathPointToFind>();
			var open = new List<PathPointToFind>();
			var start = new PathPointToFind { pathPoint = from, length = 0f };
			found[from] = start;
			open.Add(start);
			while (open.Count > 0)
			{
				// A linear scan picks the open node with the smallest length; on a tie the earlier
				// one wins.
				var current = open[0];
				foreach (var candidate in open)
				{
					if (candidate.length < current.length)
					{
						current = candidate;
					}
				}
				open.Remove(current);
				if (current.pathPoint == to)
				{
					break;
				}
				// The start is expanded even when it is an obstacle point, so a search can leave
				// the point it starts from.
				if (current.pathPoint != from && current.pathPoint.IsObstaclePoint && !ignoreObstacles)
				{
					continue;
				}
				foreach (var next in current.pathPoint.links)
				{
					float length = current.length + Vector3.Distance(current.pathPoint.position, next.position);
					PathPointToFind known;
					if (!found.TryGetValue(next, out known))
					{
						known = new PathPointToFind { pathPoint = next };
						found[next] = known;
						open.Add(known);
					}
					// Example: A reaches B at 5 and C at 2, and C–B is 2. C is expanded first,
					// which lowers B to 4 with prevPoint C.
					if (length < known.length)
					{
						known.length = length;
						known.prevPoint = current.pathPoint;
					}
				}
			}

			var path = new PathInfo();
			PathPointToFind end;
			if (!found.TryGetValue(to, out end) || Mathf.Approximately(end.length, PathPointToFind.PNT_NO_WAY))
			{
				path.length = PathPointToFind.PNT_NO_WAY;
				return path;
			}
			path.length = end.length;
			// Follows prevPoint back to the start, which has none, inserting at the front so the
			// path runs from start to end.
			for (var point = to; point != null; point = found[point].prevPoint)
			{
				path.Insert(0, point);
			}
			return path;
		}
	}
}
