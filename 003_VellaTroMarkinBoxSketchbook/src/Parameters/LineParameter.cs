using System;

namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    /// <summary>
    /// Fixed-value line. Every setter throws NotSupportedException.
    /// </summary>
    /// <remarks>
    /// Record layout: X and Y hold the start, Height and Pitch the end (where the rectangle keeps
    /// its opposite corner), Aspect and Angle the centre, and BasePoint, which a line does not
    /// have, is 1 for a Bezier curve and 0 for a straight line.
    /// </remarks>
    public class LineParameter : IBaseLineParameter, IConstantParameter
    {
        /// <summary>
        /// Every Create() call returns this one instance: a straight line from (0, 0) to (1, 0).
        /// </summary>
        static readonly LineParameter DefaultObject = new LineParameter(new MBData(), PowerRange.Default, SpeedRange.Default, false, false, false, decimal.Zero, decimal.Zero, 0.5m, decimal.Zero, decimal.One, decimal.Zero, false);

        readonly short constantPower;
        readonly short constantSpeed;
        readonly bool constantJogging;
        readonly bool constantReverse;
        readonly bool constantPause;
        readonly decimal constantStartX;
        readonly decimal constantStartY;
        readonly decimal constantCenterX;
        readonly decimal constantCenterY;
        readonly decimal constantEndX;
        readonly decimal constantEndY;
        readonly bool constantIsBezierCurve;

        public static LineParameter Create() => DefaultObject;

        /// <summary>
        /// Only Pause is read from the option bits. Jogging and Reverse are always false for a
        /// field built from a record.
        /// </summary>
        public static LineParameter Create(MBData data)
        {
            var options = new OptionWrapper(data.ToMutable());
            return new LineParameter(data, data.Power, data.Speed, false, false, options.Pause,
                (decimal)data.X, (decimal)data.Y, (decimal)data.Aspect, (decimal)data.Angle, (decimal)data.Height, (decimal)data.Pitch, data.BasePoint != 0);
        }

        /// <summary>
        /// Starts from the raw record, so the fields not set here keep their stored values.
        /// </summary>
        public override MBData ToSerializable()
        {
            var target = raw.ToMutable();
            var options = new OptionWrapper(target);
            var modes = new ModeWrapper(target);

            target.X = (float)StartX;
            target.Y = (float)StartY;
            target.Aspect = (float)CenterX;
            target.Angle = (float)CenterY;
            target.Height = (float)EndX;
            target.Pitch = (float)EndY;
            target.BasePoint = IsBezierCurve ? (byte)1 : (byte)0;
            target.Type = (byte)Fields.Line.Type;
            target.Power = Power;
            target.Speed = Speed;
            options.Pause = Pause;
            modes.RectangleLineTriangle = true;

            return new MBData(target);
        }

        /// <summary>
        /// The start point, as MutableLineParameter reads it.
        /// </summary>
        public decimal X => StartX;
        public decimal Y => StartY;

        public override short Power { get => constantPower; set => throw new NotSupportedException(); }
        public override short Speed { get => constantSpeed; set => throw new NotSupportedException(); }
        public override bool Jogging { get => constantJogging; set => throw new NotSupportedException(); }
        public override bool Reverse { get => constantReverse; set => throw new NotSupportedException(); }
        public override bool Pause { get => constantPause; set => throw new NotSupportedException(); }
        public override decimal StartX { get => constantStartX; set => throw new NotSupportedException(); }
        public override decimal StartY { get => constantStartY; set => throw new NotSupportedException(); }
        public override decimal CenterX { get => constantCenterX; set => throw new NotSupportedException(); }
        public override decimal CenterY { get => constantCenterY; set => throw new NotSupportedException(); }
        public override decimal EndX { get => constantEndX; set => throw new NotSupportedException(); }
        public override decimal EndY { get => constantEndY; set => throw new NotSupportedException(); }
        public override bool IsBezierCurve { get => constantIsBezierCurve; set => throw new NotSupportedException(); }

        /// <summary>
        /// An existing LineParameter is returned as is. Any other implementation is copied into a
        /// fixed snapshot that shares its raw record.
        /// </summary>
        public static LineParameter CopyOf(IBaseLineParameter copied) => copied is LineParameter result ? result : new LineParameter(copied);

        LineParameter(MBData raw, short Power, short Speed, bool Jogging, bool Reverse, bool Pause, decimal StartX, decimal StartY, decimal CenterX, decimal CenterY, decimal EndX, decimal EndY, bool IsBezierCurve)
            : base(raw)
        {
            this.constantPower = Power;
            this.constantSpeed = Speed;
            this.constantJogging = Jogging;
            this.constantReverse = Reverse;
            this.constantPause = Pause;
            this.constantStartX = StartX;
            this.constantStartY = StartY;
            this.constantCenterX = CenterX;
            this.constantCenterY = CenterY;
            this.constantEndX = EndX;
            this.constantEndY = EndY;
            this.constantIsBezierCurve = IsBezierCurve;
        }

        LineParameter(IBaseLineParameter copied)
            : this(copied.raw, copied.Power, copied.Speed, copied.Jogging, copied.Reverse, copied.Pause, copied.StartX, copied.StartY, copied.CenterX, copied.CenterY, copied.EndX, copied.EndY, copied.IsBezierCurve)
        { }
    }
}
