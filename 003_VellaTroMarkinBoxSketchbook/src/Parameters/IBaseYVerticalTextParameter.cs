/*
 * Computes the shared geometry and validation for Y-direction vertical text parameters, and leaves
 * every value property and serialisation to subclasses. Bounds runs CalcBoundingBox, which gets
 * its corner points from CalcCornerPoints. That method takes the unrotated box from
 * CreateRectangle, placed against the anchor by BasePoint, then translates it to (X, Y) and
 * rotates it by the negated Angle. The box height depends on how many elements the parsed Text
 * has, so every Bounds access parses the text again, since nothing is cached.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using VellaTro.MarkinBox.Sketchbook;
using VellaTro.MarkinBox.Sketchbook.Fields;
using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    public abstract class IBaseYVerticalTextParameter : IParameter
    {
        /// <summary>
        /// Set once by the constructor; the geometry and validation code in this class never reads
        /// it.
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

        public abstract FontMode Font { get; set; }

        public abstract decimal Pitch { get; set; }

        public abstract decimal Height { get; set; }

        public abstract decimal Aspect { get; set; }

        public abstract decimal Angle { get; set; }

        public abstract MBData ToSerializable ();

        public RectangleArea Bounds => CalcBoundingBox();

        public RootFieldTextNode ParseText ()
        {
            return FieldTextParser.ParseText(Text);
        }

        private int Count ()
        {
            return ParseText().ElementCount();
        }

        /// <summary>
        /// Aspect is a percentage of Height: Height 10 with Aspect 50 gives a width of 5, and
        /// Aspect 100 gives a width equal to Height.
        /// </summary>
        public decimal Width => Height * (Aspect / 100);

        /// <summary>
        /// The first element takes Height and each further element adds Pitch: Height 10, Pitch 12
        /// and three elements give 10 + 2 × 12 = 34. Each read parses Text again through Count.
        /// </summary>
        public float BoxHeight => (float)Height + ((Count() - 1) * (float)Pitch);

        public float BoxWidth => (float)Width;

        public RectangleArea CalcBoundingBox ()
        {
            var vertices = CalcCornerPoints();
            // Start at the opposite extremes so that the first vertex sets both the minimum and
            // the maximum on each axis.
            double maxX = double.MinValue;
            double maxY = double.MinValue;
            double minX = double.MaxValue;
            double minY = double.MaxValue;

            foreach (var v in vertices)
            {
                maxX = Math.Max(v.X, maxX);
                maxY = Math.Max(v.Y, maxY);
                minX = Math.Min(v.X, minX);
                minY = Math.Min(v.Y, minY);
            }

            return new RectangleArea(minX, minY, maxX - minX, maxY - minY);
        }

        private Position2D[] CalcCornerPoints ()
        {
            MatrixContext matrix = new MatrixContext();
            matrix.Translate((double)X, (double)Y);
            matrix.Rotate(-(double)Angle); // 座標系の向きが逆
            return CreateRectangle().ApplyTransform(matrix);
        }

        /// <summary>
        /// Places the BoxWidth × BoxHeight rectangle so that the anchor chosen by BasePoint sits at
        /// the origin. BasePoint 0 to 2, 3 to 5 and 6 to 8 pick an x offset of 0, half the width or
        /// the full width to the left. BasePoint 4 gives (−w/2, −h/2) and centres the box, and
        /// values above 8 fall through to (0, 0).
        /// </summary>
        private RectangleArea CreateRectangle ()
        {
            double x;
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
                    x = -BoxWidth / 2;
                    break;

                case 6:
                case 7:
                case 8:
                    x = -BoxWidth;
                    break;

                default:
                    x = 0;
                    break;
            }

            double y;
            // Here 2, 5 and 8 keep y at 0, while 0, 3 and 6 shift it by the full height. The X
            // variant's CreateRectangle has these two groups the other way round.
            switch (BasePoint)
            {
                case 2:
                case 5:
                case 8:
                    y = 0;
                    break;

                case 1:
                case 4:
                case 7:
                    y = -BoxHeight / 2;
                    break;

                case 0:
                case 3:
                case 6:
                    y = -BoxHeight;
                    break;

                default:
                    y = 0;
                    break;
            }

            return new RectangleArea(x, y, BoxWidth, BoxHeight);
        }

        protected IBaseYVerticalTextParameter (MBData raw)
        {
            this.raw = raw;
        }

        public ValidationResult Validate ()
        {
            return YVerticalTextValidator.Validate(this);
        }
    }
}
