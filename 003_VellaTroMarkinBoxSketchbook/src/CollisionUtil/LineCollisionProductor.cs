/*
 * Builds the hit-test shape of a line field as a CombinedCollision keyed by LineCollisionKeys.
 * Both branches model the line as a quadratic Bezier curve turned into a LineStrip. A true curve
 * uses CenterX/CenterY as its control point; a straight line uses the midpoint of start and end.
 * Create adds point collisions for start, control and end alongside the curve, while
 * CreatePrecision adds only the curve. Unlike the other productors here, no transform or angle is
 * applied, so coordinates go in as given.
 */
using static VellaTro.MarkinBox.Sketchbook.Fields.Line;
using VellaTro.MarkinBox.Sketchbook.Parameters;

namespace VellaTro.MarkinBox.Sketchbook.CollisionUtil
{
    public class LineCollisionProductor
    {
        public static ICollision Create(Constant target)
        {
            var p = target.Parameter;
            if (p.IsBezierCurve)
            {
                var p0 = new Position2D((double)p.X, (double)p.Y);
                var p1 = new Position2D((double)p.CenterX, (double)p.CenterY);
                var p2 = new Position2D((double)p.EndX, (double)p.EndY);

                var curve = CreateBezier(p0, p1, p2);

                var startPoint = CreatePoint(p0);
                var centerPoint = CreatePoint(p1);
                var endPoint = CreatePoint(p2);

                // Each key ties one part to its role. CenterPoint holds the Bezier control point,
                // which is not a point on the curve unless the line is straight.
                var builder = CombinedCollision.CreateBuilder();
                builder.AddCollision(LineCollisionKeys.StartPoint, startPoint);
                builder.AddCollision(LineCollisionKeys.CenterPoint, centerPoint);
                builder.AddCollision(LineCollisionKeys.EndPoint, endPoint);
                builder.AddCollision(LineCollisionKeys.Curve, curve);

                return builder.Build();
            }
            else /*2次ベジェ曲線で直線を作る*/
            {
                var p0 = new Position2D((double)p.X, (double)p.Y);
                var p1 = new Position2D((double)p.EndX, (double)p.EndY);
                // A control point at the midpoint makes the curve linear: (1-t)²P0 +
                // 2t(1-t)(P0+P1)/2 + t²P1 reduces to (1-t)P0 + tP1. Example: a line from (0,0) to
                // (10,4) gets control point (5,2).
                var p2 = (p0 + p1) / 2;

                // Here p1 is the end and p2 the midpoint, the reverse of the curve branch, so p2
                // goes in the middle argument.
                var curve = CreateBezier(p0, p2, p1);

                var startPoint = CreatePoint(p0);
                var centerPoint = CreatePoint(p2);
                var endPoint = CreatePoint(p1);

                var builder = CombinedCollision.CreateBuilder();
                builder.AddCollision(LineCollisionKeys.StartPoint, startPoint);
                builder.AddCollision(LineCollisionKeys.CenterPoint, centerPoint);
                builder.AddCollision(LineCollisionKeys.EndPoint, endPoint);
                builder.AddCollision(LineCollisionKeys.Curve, curve);

                return builder.Build();
            }
        }

        /// <summary>
        /// Only the Curve key is filled, so the result carries no point handles.
        /// </summary>
        public static ICollision CreatePrecision(Constant target)
        {
            var p = target.Parameter;
            if (p.IsBezierCurve)
            {
                var p0 = new Position2D((double)p.X, (double)p.Y);
                var p1 = new Position2D((double)p.CenterX, (double)p.CenterY);
                var p2 = new Position2D((double)p.EndX, (double)p.EndY);

                var curve = CreateBezier(p0, p1, p2);

                var builder = CombinedCollision.CreateBuilder();
                builder.AddCollision(LineCollisionKeys.Curve, curve);

                return builder.Build();
            }
            else /*2次ベジェ曲線で直線を作る*/
            {
                var p0 = new Position2D((double)p.X, (double)p.Y);
                var p1 = new Position2D((double)p.EndX, (double)p.EndY);
                var p2 = (p0 + p1) / 2;

                var curve = CreateBezier(p0, p2, p1);

                var builder = CombinedCollision.CreateBuilder();
                builder.AddCollision(LineCollisionKeys.Curve, curve);

                return builder.Build();
            }
        }

        /// <summary>
        /// The curve is handed to LineStrip with the count 30. Both public methods share this
        /// helper, so changing it changes both modes.
        /// </summary>
        static ICollision CreateBezier(Position2D start, Position2D center, Position2D end)
        {
            var curve = new QuadBezierCurve(start, center, end);
            return new LineStrip(curve, 30);
        }

        static ICollision CreateLine(LineParameter p)
        {
            return new LineStrip(new Position2D((double)p.X, (double)p.Y), new Position2D((double)p.EndX, (double)p.EndY));
        }

        /// <summary>
        /// Wraps a single position in a PointCollision, used for the start, control and end
        /// handles.
        /// </summary>
        static ICollision CreatePoint(Position2D point)
        {
            return new PointCollision(point);
        }
    }
}
