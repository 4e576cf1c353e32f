using System;
using MathNet.Numerics.LinearAlgebra;
using VellaTro.MarkinBox.Sketchbook.UnitConverter;

namespace VellaTro.MarkinBox.Sketchbook
{
    /// <summary>
    /// A 3 × 3 homogeneous transform built call by call. Each call is multiplied on the right, so
    /// it acts on the points before the calls made earlier: Translate(x, y) then Rotate(a) turns a
    /// point about the origin and then moves it by (x, y).
    /// </summary>
    public class MatrixContext
    {
        public Matrix<double> CurrentMatrix { get; private set; } = Matrix<double>.Build.DenseIdentity(3);

        public void Translate(double x, double y) => Apply(Translation(x, y));

        public void Translate(Position2D offset) => Translate(offset.X, offset.Y);

        /// <summary>
        /// Turns by the given degrees: (1, 0) by 90 degrees goes to (0, 1).
        /// </summary>
        public void Rotate(double degrees) => Apply(Rotation(degrees));

        public void Scale(double x, double y) => Apply(Scaling(x, y));

        void Apply(Matrix<double> matrix) => CurrentMatrix = CurrentMatrix * matrix;

        static Matrix<double> Translation(double x, double y)
            => Matrix<double>.Build.DenseOfArray(new[,] { { 1, 0, x }, { 0, 1, y }, { 0, 0, 1.0 } });

        internal static Matrix<double> Rotation(double degrees)
        {
            var radians = Degrees.ToRadians(degrees);
            var cos = Math.Cos(radians);
            var sin = Math.Sin(radians);
            return Matrix<double>.Build.DenseOfArray(new[,] { { cos, -sin, 0 }, { sin, cos, 0 }, { 0, 0, 1.0 } });
        }

        internal static Matrix<double> Scaling(double x, double y)
            => Matrix<double>.Build.DenseOfArray(new[,] { { x, 0, 0 }, { 0, y, 0 }, { 0, 0, 1.0 } });
    }
}
