namespace VellaTro.MarkinBox.Sketchbook
{
    /// <summary>
    /// An axis-aligned rectangle from (X, Y), Width across and Height down.
    /// </summary>
    public sealed class RectangleArea
    {
        public double X { get; }
        public double Y { get; }
        public double Width { get; }
        public double Height { get; }

        public RectangleArea(double x, double y, double width, double height)
        {
            this.X = x;
            this.Y = y;
            this.Width = width;
            this.Height = height;
        }

        /// <summary>
        /// The four corners, (X, Y), (X + Width, Y), (X + Width, Y + Height) and (X, Y + Height),
        /// mapped through the context's current matrix.
        /// </summary>
        public Position2D[] ApplyTransform(MatrixContext context)
        {
            var m = context.CurrentMatrix;
            return new[]
            {
                m * new Position2D(X, Y),
                m * new Position2D(X + Width, Y),
                m * new Position2D(X + Width, Y + Height),
                m * new Position2D(X, Y + Height),
            };
        }
    }
}
