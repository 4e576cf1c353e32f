/*
 * Builds open polylines for collision tests: either a quadratic curve sampled at even steps of t,
 * or a two-point segment. Neither is closed, so neither encloses any area.
 */
namespace VellaTro.MarkinBox.Sketchbook.CollisionUtil
{
    /// <summary>
    /// An open polyline: a curve sampled into straight segments, or one segment.
    /// </summary>
    public sealed class LineStrip : PathCollision
    {
        public LineStrip(QuadBezierCurve curve, int segments)
            : base(Sample(curve, segments), false)
        { }

        public LineStrip(Position2D start, Position2D end)
            : base(new[] { start, end }, false)
        { }

        /// <summary>
        /// Example: segments 4 samples the curve at t 0, 0.25, 0.5, 0.75 and 1.
        /// </summary>
        static Position2D[] Sample(QuadBezierCurve curve, int segments)
        {
            var points = new Position2D[segments + 1];
            for (int i = 0; i <= segments; i++)
            {
                points[i] = curve.PointAt((double)i / segments);
            }
            return points;
        }
    }
}
