using MathNet.Numerics.LinearAlgebra;

namespace VellaTro.MarkinBox.Sketchbook
{
    /// <summary>
    /// A point in cartesian coordinates.
    /// </summary>
    public struct Position2D
    {
        public double X { get; }
        public double Y { get; }

        public Position2D(double x, double y)
        {
            this.X = x;
            this.Y = y;
        }

        /// <summary>
        /// Divides by the weight: (4, 2, 2) gives (2, 1).
        /// </summary>
        public Position2D(Homogeneous2D point)
            : this(point.X / point.W, point.Y / point.W)
        { }

        public static Position2D operator +(Position2D a, Position2D b) => new Position2D(a.X + b.X, a.Y + b.Y);

        public static Position2D operator /(Position2D a, double divisor) => new Position2D(a.X / divisor, a.Y / divisor);

        /// <summary>
        /// Maps the point through a 3 × 3 homogeneous matrix, such as MatrixContext.CurrentMatrix.
        /// </summary>
        public static Position2D operator *(Matrix<double> matrix, Position2D point)
        {
            var mapped = matrix * Vector<double>.Build.Dense(new[] { point.X, point.Y, 1.0 });
            return new Position2D(mapped[0] / mapped[2], mapped[1] / mapped[2]);
        }
    }
}
