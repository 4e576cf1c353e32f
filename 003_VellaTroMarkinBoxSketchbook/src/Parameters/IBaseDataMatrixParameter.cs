using System;
using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    /// <summary>
    /// Data Matrix parameter. Like the QR code, but the symbol may be oblong: Height is the side
    /// across the rows and Width follows from the dot counts.
    /// </summary>
    public abstract class IBaseDataMatrixParameter
        : IParameter
    {
        /// <summary>
        /// The record this parameter was read from.
        /// </summary>
        public readonly MBData raw;

        public abstract short Power { get; set; }

        public abstract short Speed { get; set; }

        public abstract bool Jogging { get; set; }

        public abstract bool Reverse { get; set; }

        public abstract bool Pause { get; set; }

        public abstract byte BasePoint { get; set; }

        public abstract bool Mirrored { get; set; }

        public abstract decimal X { get; set; }

        public abstract decimal Y { get; set; }

        public abstract string Text { get; set; }

        public abstract decimal Height { get; set; }

        public abstract decimal Angle { get; set; }

        /// <summary>
        /// Dots across and down.
        /// </summary>
        public abstract DotCount2D DotCount { get; set; }

        public abstract MBData ToSerializable();

        /// <summary>
        /// Dots are square, so Width is Height times the horizontal over the vertical dot count.
        /// For example, Height 4 with 18 by 8 dots gives 9. With no vertical dots the symbol is
        /// taken as square, as the rectangle takes a zero height as aspect 100.
        /// </summary>
        public decimal Width
        {
            get => DotCount.Vertical == 0 ? Height : Height * DotCount.Horizontal / DotCount.Vertical;
        }

        /// <summary>
        /// Recomputed on every read from the current position, size, angle and base point.
        /// </summary>
        public RectangleArea Bounds
        {
            get => CalcBoundingBox();
        }

        /// <summary>
        /// Parses Text with the parser that does not accept logos.
        /// </summary>
        public RootFieldTextNode ParseText()
            => FieldTextParser.ParseTextWithoutLogo(Text);

        /// <summary>
        /// Axis-aligned box around the rotated symbol.
        /// </summary>
        public RectangleArea CalcBoundingBox()
        {
            Position2D[] corners = CalcCornerPoints();
            double maxX = double.MinValue, maxY = double.MinValue,
                minX = double.MaxValue, minY = double.MaxValue;
            foreach (Position2D position in corners)
            {
                maxX = Math.Max(position.X, maxX);
                maxY = Math.Max(position.Y, maxY);
                minX = Math.Min(position.X, minX);
                minY = Math.Min(position.Y, minY);
            }
            return new RectangleArea(minX, minY, maxX - minX, maxY - minY);
        }

        private Position2D[] CalcCornerPoints()
        {
            MatrixContext context = new MatrixContext();
            context.Translate((double)X, (double)Y);
            context.Rotate(-(double)Angle);
            return CreateRectangle().ApplyTransform(context);
        }

        /// <summary>
        /// The QR code's base point grid over Width by Height. For example, BasePoint 4 with
        /// Width 9 and Height 4 gives (-4.5, -2, 9, 4).
        /// </summary>
        private RectangleArea CreateRectangle()
        {
            double width = (double)Width,
                height = (double)Height;
            double x;
            switch (BasePoint)
            {
                case 3:
                case 4:
                case 5:
                    x = -width / 2;
                    break;
                case 6:
                case 7:
                case 8:
                    x = -width;
                    break;
                case 0:
                case 1:
                case 2:
                default:
                    x = 0;
                    break;
            }
            double y;
            switch (BasePoint)
            {
                case 0:
                case 3:
                case 6:
                    y = -height;
                    break;
                case 1:
                case 4:
                case 7:
                    y = -height / 2;
                    break;
                case 2:
                case 5:
                case 8:
                default:
                    y = 0;
                    break;
            }
            return new RectangleArea(x, y, width, height);
        }

        protected IBaseDataMatrixParameter(MBData raw)
        {
            this.raw = raw;
        }

        public ValidationResult Validate() => DataMatrixValidator.Validate(this);
    }
}
