/*
 * Gives ellipse parameters a shared raw record, abstract marking properties, validation through
 * EllipseValidator, a derived Width and a bounding box. The box starts from a Width by Height
 * rectangle offset from the origin by BasePoint. That rectangle is translated to (X, Y) and
 * rotated by the negated Angle, and the minimum and maximum of the resulting points form the area,
 * recomputed on each Bounds read.
 */
using System;
using System.Linq;
using System.Diagnostics.Contracts;
using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    public abstract class IBaseEllipseParameter : IParameter
    {
        /// <summary>
        /// The record the instance was built from, set once by the constructor.
        /// </summary>
        public readonly MBData raw;

        public abstract short Power { get; set; }
        public abstract short Speed { get; set; }
        public abstract bool Jogging { get; set; }
        public abstract bool Reverse { get; set; }
        public abstract bool Pause { get; set; }
        public abstract byte BasePoint { get; set; }
        public abstract decimal X { get; set; }
        public abstract decimal Y { get; set; }
        public abstract decimal Height { get; set; }
        public abstract decimal Aspect { get; set; }
        public abstract decimal Angle { get; set; }

        public abstract MBData ToSerializable();

        protected IBaseEllipseParameter(MBData raw)
        {
            this.raw = raw;
        }

        public ValidationResult Validate()
        {
            return EllipseValidator.Validate(this);
        }

        public RectangleArea Bounds { get => CalcBoundingBox(); }
        /// <summary>
        /// Aspect is a percentage of Height. Height 4 with Aspect 150 gives Width 6, and Aspect 100
        /// gives a width equal to the height.
        /// </summary>
        public decimal Width => Height * Aspect / 100m;

        /// <summary>
        /// Returns the tightest axis-aligned area holding every transformed corner point. Once
        /// Angle is non-zero, that area can differ from the plain Width by Height rectangle.
        /// </summary>
        public RectangleArea CalcBoundingBox()
        {
            var points = CalcCornerPoints();

            double maxX = double.MinValue, maxY = double.MinValue, minX = double.MaxValue, minY = double.MaxValue;
            foreach (var point in points)
            {
                maxX = Math.Max(point.X, maxX);
                maxY = Math.Max(point.Y, maxY);
                minX = Math.Min(point.X, minX);
                minY = Math.Min(point.Y, minY);
            }

            return new RectangleArea(minX, minY, maxX - minX, maxY - minY);
        }

        private Position2D[] CalcCornerPoints()
        {
            var context = new MatrixContext();
            context.Translate((double)X, (double)Y);
            context.Rotate(-(double)Angle);

            return CreateRectangle().ApplyTransform(context);
        }

        /// <summary>
        /// BasePoint 0-2, 3-5 and 6-8 give horizontal offsets of 0, -w/2 and -w. BasePoint 0/3/6,
        /// 1/4/7 and 2/5/8 give vertical offsets of -h, -h/2 and 0. Example: Width 6, Height 4 and
        /// BasePoint 4 give (-3, -2, 6, 4), centred on the origin.
        /// </summary>
        private RectangleArea CreateRectangle()
        {
            double w = (double)Width;
            double h = (double)Height;

            double x;
            double y;

            switch (BasePoint) {
                case 0:
                case 1:
                case 2:
                    x = 0;
                    break;
                case 3:
                case 4:
                case 5:
                    x = -w/2;
                    break;
                case 6:
                case 7:
                case 8:
                    x = -w;
                    break;
                // Values outside 0-8 fall to zero offsets on both axes, which is the same
                // placement as BasePoint 2.
                default:
                    x = 0;
                    break;
            }

            switch (BasePoint)
            {
                case 0:
                case 3:
                case 6:
                    y = -h;
                    break;
                case 1:
                case 4:
                case 7:
                    y = -h/2;
                    break;
                case 2:
                case 5:
                case 8:
                    y = 0;
                    break;
                default:
                    y = 0;
                    break;
            }

            return new RectangleArea(x, y, w, h);
        }
    }
}
