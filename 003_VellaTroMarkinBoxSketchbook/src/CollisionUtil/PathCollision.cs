using System;
using System.Collections.Generic;

namespace VellaTro.MarkinBox.Sketchbook.CollisionUtil
{
    /// <summary>
    /// A shape given by its vertices: a closed polygon (convex or not), an open polyline, or a
    /// single point. Two paths meet when an edge of one touches an edge of the other, or when one
    /// lies inside the other's polygon.
    /// </summary>
    public class PathCollision : ICollision
    {
        /// <summary>
        /// Cross products this close to 0 count as on the line, so rounding in the transforms does
        /// not turn a touch into a miss.
        /// </summary>
        const double Epsilon = 1e-9;

        readonly Position2D[] points;
        readonly bool closed;

        public PathCollision(Position2D[] points, bool closed)
        {
            this.points = points;
            this.closed = closed;
        }

        public bool Intersects(ICollision other)
        {
            if (!(other is PathCollision path))
            {
                return other.Intersects(this);
            }
            foreach (var (a, b) in Edges())
            {
                foreach (var (c, d) in path.Edges())
                {
                    if (SegmentsMeet(a, b, c, d)) return true;
                }
            }
            return Contains(path.points[0]) || path.Contains(points[0]);
        }

        IEnumerable<(Position2D, Position2D)> Edges()
        {
            if (points.Length == 1) yield return (points[0], points[0]);
            for (int i = 0; i + 1 < points.Length; i++) yield return (points[i], points[i + 1]);
            if (closed && points.Length > 2) yield return (points[points.Length - 1], points[0]);
        }

        /// <summary>
        /// Even-odd rule; a path that is not closed contains nothing.
        /// </summary>
        bool Contains(Position2D q)
        {
            if (!closed) return false;
            bool inside = false;
            for (int i = 0, j = points.Length - 1; i < points.Length; j = i++)
            {
                var a = points[i];
                var b = points[j];
                if ((a.Y > q.Y) != (b.Y > q.Y) && q.X < (b.X - a.X) * (q.Y - a.Y) / (b.Y - a.Y) + a.X)
                {
                    inside = !inside;
                }
            }
            return inside;
        }

        static bool SegmentsMeet(Position2D a, Position2D b, Position2D c, Position2D d)
        {
            double d1 = Cross(c, d, a), d2 = Cross(c, d, b), d3 = Cross(a, b, c), d4 = Cross(a, b, d);
            if (Opposite(d1, d2) && Opposite(d3, d4)) return true;
            return (Math.Abs(d1) <= Epsilon && InBox(c, d, a)) || (Math.Abs(d2) <= Epsilon && InBox(c, d, b))
                || (Math.Abs(d3) <= Epsilon && InBox(a, b, c)) || (Math.Abs(d4) <= Epsilon && InBox(a, b, d));
        }

        static bool Opposite(double u, double v) => (u > Epsilon && v < -Epsilon) || (u < -Epsilon && v > Epsilon);

        static double Cross(Position2D o, Position2D a, Position2D b) => (a.X - o.X) * (b.Y - o.Y) - (a.Y - o.Y) * (b.X - o.X);

        static bool InBox(Position2D a, Position2D b, Position2D q)
            => q.X >= Math.Min(a.X, b.X) - Epsilon && q.X <= Math.Max(a.X, b.X) + Epsilon
            && q.Y >= Math.Min(a.Y, b.Y) - Epsilon && q.Y <= Math.Max(a.Y, b.Y) + Epsilon;
    }
}
