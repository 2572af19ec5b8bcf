/*
 * Holds a route as an ordered list of path points plus a float length. Callers build a route by
 * appending or inserting points, copy it with the cloning constructor or CopyFrom, and read it
 * through Count and the indexer; ContainsObstacle reports whether any point is an obstacle point.
 */
using System;
using System.Collections.Generic;

namespace TimeManagerEngine
{
    [Serializable]
    public class PathInfo
    {
        public List<PathPoint> points;
		public float       length;

        public static readonly float HEX_SIZE = 60f;

        public PathInfo()
        {
            points = new List<PathPoint>();
            length = 0;
        }

        public PathInfo(PathInfo toClone) : this()
        {
            if (toClone == this)
            {
                return;
            }

            CopyFrom(toClone);
        }
        
        public PathInfo(List<PathPoint> points, float length) : this()
        {
            this.points.AddRange(points);
            this.length = length;
        }

        /// <summary>
        /// Point references are copied into this object's own list, so the paths share PathPoint
        /// objects but a later Add or RemoveAt on one does not change the other.
        /// </summary>
        public void CopyFrom(PathInfo path)
        {
            points.Clear();
            points.AddRange(path.points);
            length = path.length;
        }
        
        public void Clear()
        {
            points.Clear();
            length = 0;
        }

        public void Add(PathPoint point)
        {
            points.Add(point);
        }

        public void Insert(int ind, PathPoint point)
        {
            points.Insert(ind, point);
        }

        public void RemoveAt(int ind)
        {
            points.RemoveAt(ind);
        }

        public int Count 
        { 
            get { return points.Count; }
        }

        public PathPoint this[int ind] 
        { 
            get { return points[ind]; }
        }

        public bool ContainsObstacle
        {
            get { return points.Any(a => a.IsObstaclePoint); }
        }
    }
}
