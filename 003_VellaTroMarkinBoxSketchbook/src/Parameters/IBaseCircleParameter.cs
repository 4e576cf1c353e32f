/*
 * Gives circle parameters a shared raw record, abstract marking properties, validation through
 * CircleValidator and an axis-aligned bounding box. The box comes from a square whose side is
 * twice the Radius, shifted by BasePoint so that (X, Y) lands on a corner, an edge midpoint or the
 * centre, then translated to (X, Y). Bounds recomputes it on every read.
 */
using System;
using System.Linq;
using System.Diagnostics.Contracts;
using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    public abstract class IBaseCircleParameter : IParameter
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
        public abstract decimal Radius { get; set; }

        public abstract MBData ToSerializable();

        protected IBaseCircleParameter(MBData raw)
        {
            this.raw = raw;
        }

        public ValidationResult Validate()
        {
            return CircleValidator.Validate(this);
        }

        public RectangleArea Bounds { get => CalcBoundingBox(); }

        /// <summary>
        /// Takes the minimum and maximum over the transformed corner points. Since only a
        /// translation is applied, the result is the shifted square itself.
        /// </summary>
        public RectangleArea CalcBoundingBox()
        {
            var points = CalcCornerPoints();

            double maxX=double.MinValue, maxY=double.MinValue, minX=double.MaxValue, minY=double.MaxValue;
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

            return CreateRectangle().ApplyTransform(context);
        }

        private RectangleArea CreateRectangle()
        {
            // Example: Radius 5 gives a 10 by 10 square.
            double h = (double)(Radius * 2m);
            double w = h;

            double x;
            double y;

            // Horizontally, BasePoint 0-2 puts the square's left edge at the origin, 3-5 centres
            // it and 6-8 puts its right edge there. Any other value is placed like 0-2.
            switch (BasePoint)
            {
                case 0:
                case 1:
                case 2:
                    x = 0;
                    break;
                case 3:
                case 4:
                case 5:
                    x = -w / 2;
                    break;
                case 6:
                case 7:
                case 8:
                    x = -w;
                    break;
                default:
                    x = 0;
                    break;
            }

            // Vertically, 0, 3 and 6 span -h to 0, 1, 4 and 7 centre the square, and 2, 5 and 8
            // span 0 to h. So BasePoint 4 with Radius 5 gives (-5, -5, 10, 10), centred on the
            // origin, and an out-of-range value lands like BasePoint 2.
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
                    y = -h / 2;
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
