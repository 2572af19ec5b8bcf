/*
 * Records one node of a path search: the node, the node it was reached from, and its best known
 * length. The length starts at PNT_NO_WAY, which callers treat as unreachable, and returns to it
 * on Clear, which keeps pathPoint.
 */
using UnityEngine;

namespace TimeManagerEngine
{
    public class PathPointToFind
    {
        public static readonly float PNT_NO_WAY = 100000000;

        public PathPoint prevPoint;
        public PathPoint pathPoint;
        public float length;

        public PathPointToFind()
        {
            prevPoint = null;
            pathPoint = null;
            length = PNT_NO_WAY;
        }

        public void Clear()
        {
            prevPoint = null;
            length = PNT_NO_WAY;
        }
    }
}
