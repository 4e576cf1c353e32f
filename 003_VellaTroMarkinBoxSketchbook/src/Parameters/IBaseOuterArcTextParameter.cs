using System;
using VellaTro.MarkinBox.Sketchbook.UnitConverter;
using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    /// <summary>
    /// Arc text set outside the circle: the mirror of IBaseInnerArcTextParameter. Radius is the
    /// inner circle, where the foot of the text runs, and the text reaches out to Radius + Height.
    /// </summary>
    public abstract class IBaseOuterArcTextParameter : IParameter
    {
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

        public abstract decimal Radius { get; set; }

        public abstract decimal Angle { get; set; }

        public abstract MBData ToSerializable();

        public RectangleArea Bounds => CalcBoundingBox();

        public RootFieldTextNode ParseText()
        {
            return FieldTextParser.ParseText(Text);
        }

        private int Count()
        {
            return ParseText().ElementCount();
        }

        public decimal Width => Height * (Aspect / 100m);

        /// <summary>
        /// The circle the text stands on. Radius 10 with Height 2 gives 10.
        /// </summary>
        public float InnerRadius => (float)Radius;

        /// <summary>
        /// The circle the top of the text reaches. Radius 10 with Height 2 gives 12.
        /// </summary>
        public float OuterRadius => (float)Radius + (float)Height;

        /// <summary>
        /// The arc length along the inner circle, by the same rule as the horizontal box width.
        /// </summary>
        public float InnerTextLength => (float)Pitch * ((float)Count() - 1.0f) + (float)Width;

        /// <summary>
        /// Only BasePoint % 3 matters. Values 0, 3, 6 and any value outside 0 to 8 give the inner
        /// radius, 2, 5 and 8 the outer one.
        /// </summary>
        public float DistanceBetweenBasePointAndCircleCenter
        {
            get
            {
                switch (BasePoint)
                {
                    case 1:
                    case 4:
                    case 7:
                        return (float)Radius + (float)Height / 2.0f;
                    case 2:
                    case 5:
                    case 8:
                        return (float)Radius + (float)Height;
                    case 0:
                    case 3:
                    case 6:
                    default:
                        return (float)Radius;
                }
            }
        }

        /// <summary>
        /// Box of the piece of ring the text covers, turned by Angle and placed so that the base
        /// point sits at (X, Y).
        /// </summary>
        public RectangleArea CalcBoundingBox()
        {
            var startRad = -Degrees.ToRadians((double)Angle);
            var phaseRad = InnerTextLength / InnerRadius;
            // As in the collision, the base point's column places the arc: a left one (0 to 2)
            // starts it at the base point, a centre one centres it there, a right one ends it there.
            if (BasePoint < 9) startRad -= phaseRad * (BasePoint / 3) / 2;
            // A span over one full turn covers the whole circle, so the full-circle box is used.
            var range = Math.Abs(phaseRad) <= 2 * Math.PI
                ? PieceOfTorusBoundingBox(startRad, phaseRad)
                : CircleBoundingBox();
            var offset = new Position2D(new Homogeneous2D(0, -DistanceBetweenBasePointAndCircleCenter).Rotate(-(double)Angle));
            return new RectangleArea(range.X - offset.X + (double)X, range.Y - offset.Y + (double)Y, range.Width, range.Height);
        }

        private RectangleArea PieceOfTorusBoundingBox(double startRad, double phaseRad)
        {
            var maxX = double.MinValue;
            var maxY = double.MinValue;
            var minX = double.MaxValue;
            var minY = double.MaxValue;
            // The quadrant ends the arc passes reach the outer circle.
            if (Contains(startRad, phaseRad, 0.5 * Math.PI))
            {
                maxX = OuterRadius;
            }
            if (Contains(startRad, phaseRad, 1.0 * Math.PI))
            {
                maxY = OuterRadius;
            }
            if (Contains(startRad, phaseRad, 1.5 * Math.PI))
            {
                minX = -OuterRadius;
            }
            if (Contains(startRad, phaseRad, 0.0 * Math.PI))
            {
                minY = -OuterRadius;
            }
            var iR = InnerRadius;
            var oR = OuterRadius;
            var unit = FamousVectors.XEntity.OfHomogeneous2D;
            var inner = unit.Scale(iR, iR);
            var outer = unit.Scale(oR, oR);
            // The four ends of the arc pieces.
            var points = new[]
            {
                inner.Rotate(Radians.ToDegrees(startRad - 0.5 * Math.PI)).ToCartesian(),
                inner.Rotate(Radians.ToDegrees(startRad + phaseRad - 0.5 * Math.PI)).ToCartesian(),
                outer.Rotate(Radians.ToDegrees(startRad - 0.5 * Math.PI)).ToCartesian(),
                outer.Rotate(Radians.ToDegrees(startRad + phaseRad - 0.5 * Math.PI)).ToCartesian(),
            };
            foreach (var pt in points)
            {
                maxX = Math.Max(pt.X, maxX);
                maxY = Math.Max(pt.Y, maxY);
                minX = Math.Min(pt.X, minX);
                minY = Math.Min(pt.Y, minY);
            }
            return new RectangleArea(minX, minY, maxX - minX, maxY - minY);
        }

        private RectangleArea CircleBoundingBox()
        {
            double r = OuterRadius;
            return new RectangleArea(-r, -r, 2 * r, 2 * r);
        }

        /// <summary>
        /// Maps any angle into [0, 2π).
        /// </summary>
        private static double NormalizeAngles(double rad)
        {
            return rad - Math.Floor(rad / (2 * Math.PI)) * 2 * Math.PI;
        }

        private static bool Contains(double startRad, double phase, double targetAngleRad)
        {
            return NormalizeAngles(targetAngleRad - startRad) <= phase;
        }

        protected IBaseOuterArcTextParameter(MBData raw)
        {
            this.raw = raw;
        }

        public ValidationResult Validate()
        {
            return OuterArcTextValidator.Validate(this);
        }
    }
}
