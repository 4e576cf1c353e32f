using MathNet.Numerics.LinearAlgebra;

namespace VellaTro.MarkinBox.Sketchbook
{
    /// <summary>
    /// An immutable point (X, Y, W) in homogeneous coordinates. Rotate and Scale act about the
    /// origin and return a new point.
    /// </summary>
    public sealed class Homogeneous2D
    {
        readonly Vector<double> vector;

        public double X => vector[0];
        public double Y => vector[1];
        public double W => vector[2];

        public Homogeneous2D(double x, double y)
            : this(Vector<double>.Build.Dense(new[] { x, y, 1.0 }))
        { }

        Homogeneous2D(Vector<double> vector)
        {
            this.vector = vector;
        }

        /// <summary>
        /// Turns in the same sense as MatrixContext.Rotate: (1, 0) by 90 degrees gives (0, 1).
        /// </summary>
        public Homogeneous2D Rotate(double degrees) => new Homogeneous2D(MatrixContext.Rotation(degrees) * vector);

        public Homogeneous2D Scale(double x, double y) => new Homogeneous2D(MatrixContext.Scaling(x, y) * vector);

        public Position2D ToCartesian() => new Position2D(this);
    }
}
