namespace VellaTro.MarkinBox.Sketchbook.CollisionUtil
{
    /// <summary>
    /// A quadratic Bézier curve from Start to End, pulled towards Control.
    /// </summary>
    public sealed class QuadBezierCurve
    {
        public Position2D Start { get; }
        public Position2D Control { get; }
        public Position2D End { get; }

        public QuadBezierCurve(Position2D start, Position2D control, Position2D end)
        {
            this.Start = start;
            this.Control = control;
            this.End = end;
        }

        /// <summary>
        /// The point at t from 0 (Start) to 1 (End): (1 - t)² Start + 2t(1 - t) Control + t² End.
        /// </summary>
        public Position2D PointAt(double t)
        {
            double a = (1 - t) * (1 - t), b = 2 * t * (1 - t), c = t * t;
            return new Position2D(a * Start.X + b * Control.X + c * End.X, a * Start.Y + b * Control.Y + c * End.Y);
        }
    }
}
