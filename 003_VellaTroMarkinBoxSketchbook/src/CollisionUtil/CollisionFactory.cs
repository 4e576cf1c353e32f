using System;
using System.Collections.Generic;
using System.Linq;
using VellaTro.MarkinBox.Sketchbook.UnitConverter;

namespace VellaTro.MarkinBox.Sketchbook.CollisionUtil
{
    /// <summary>
    /// Builds shapes in world coordinates: each New* maps its local points through Transform as it
    /// stands at that call. Circles and arcs are sampled into polygons.
    /// </summary>
    public sealed class CollisionFactory
    {
        /// <summary>
        /// One vertex every this many degrees of a circle or arc.
        /// </summary>
        const double StepDegrees = 5;

        public MatrixContext Transform { get; } = new MatrixContext();

        public ICollision NewConvexRectangle(Homogeneous2D p0, Homogeneous2D p1, Homogeneous2D p2, Homogeneous2D p3)
            => NewPolygon(new[] { p0, p1, p2, p3 });

        public ICollision NewTriangle(Homogeneous2D p0, Homogeneous2D p1, Homogeneous2D p2)
            => NewPolygon(new[] { p0, p1, p2 });

        public ICollision NewCircle(Homogeneous2D center, double radius)
            => NewPolygon(Arc(new Position2D(center), radius, 0, 360).Skip(1).ToArray());

        /// <summary>
        /// The ring sector between the two radii, from startAngle to endAngle in degrees. Angle 0
        /// points from the centre along -Y and angles grow in Rotate's sense; a span past a full
        /// turn is the whole ring.
        /// </summary>
        public ICollision NewArcText(Homogeneous2D center, double innerRadius, double startAngle, double outerRadius, double endAngle)
        {
            var c = new Position2D(center);
            var end = startAngle + Math.Max(-360, Math.Min(360, endAngle - startAngle));
            var outer = Arc(c, outerRadius, startAngle, end);
            var inner = Arc(c, innerRadius, startAngle, end).Reverse();
            return NewPolygon(outer.Concat(inner).ToArray());
        }

        /// <summary>
        /// Local points from startAngle to endAngle, both ends included.
        /// </summary>
        static IEnumerable<Homogeneous2D> Arc(Position2D center, double radius, double startAngle, double endAngle)
        {
            int count = Math.Max(1, (int)Math.Ceiling(Math.Abs(endAngle - startAngle) / StepDegrees));
            for (int i = 0; i <= count; i++)
            {
                var angle = Degrees.ToRadians(startAngle + (endAngle - startAngle) * i / count);
                yield return new Homogeneous2D(center.X + radius * Math.Sin(angle), center.Y - radius * Math.Cos(angle));
            }
        }

        ICollision NewPolygon(Homogeneous2D[] points)
        {
            var m = Transform.CurrentMatrix;
            return new PathCollision(points.Select(point => m * new Position2D(point)).ToArray(), true);
        }
    }
}
