/*
 * Holds one ellipse's marking settings as a read-only value and converts it to and from the MBData
 * record. The record stores the shape as two points: X and Y are the start, the record's Height
 * field holds X plus the width, and its Pitch field holds Y minus the height. Create(MBData) turns
 * those into a height and an aspect in percent, and ForceToSerializable turns them back. Both
 * directions pass through FileEllipseParameter, and assigning any property throws.
 */
using System;
using System.Linq;

namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    public class EllipseParameter : IBaseEllipseParameter, IConstantParameter
    {
        /// <summary>
        /// Shared by every Create() call. It has height 1 and aspect 100, so the derived width is
        /// also 1.
        /// </summary>
        private static readonly EllipseParameter DefaultObject;

        static EllipseParameter()
        {
            DefaultObject = new EllipseParameter(
                raw: new MBData(),
                Power: PowerRange.Default,
                Speed: SpeedRange.Default,
                Jogging: false,
                Reverse: false,
                Pause: false,
                BasePoint: 0,
                X: 0m,
                Y: 0m,
                Height: 1m,
                Aspect: 100m,
                Angle: 0m
            );
        }

        public static EllipseParameter Create()
        {
            return DefaultObject;
        }
        public static EllipseParameter Create(MBData data)
        {
            // This is the inverse of ForceToSerializable. Example: X=10, Y=20, Height field 16 and
            // Pitch 16 give a height of 20-16=4 and a width of 16-10=6.
            var height = (decimal)(data.Y - data.Pitch);
            var width = (decimal)(data.Height - data.X);

            // Aspect is the width as a percentage of the height, so the example gives 100*6/4 =
            // 150. A zero height would divide by zero, so the aspect falls back to 100.
            decimal aspect;
            if (height != 0)
            {
                aspect = 100m * width / height;
            } else
            {
                aspect = 100m;
            }

            var options = new OptionWrapper(data.ToMutable());
            // Jogging and Reverse are always false on load, whatever the record says. Only Pause
            // is read from the options.
            var file_data = new FileEllipseParameter(
                new EllipseParameter(
                    raw: data,
                    data.Power,
                    data.Speed,
                    Jogging: false,
                    Reverse: false,
                    options.Pause,
                    data.BasePoint,
                    X: (decimal)data.X,
                    Y: (decimal)data.Y,
                    Height: height,
                    Aspect: aspect,
                    Angle: (decimal)data.Angle
                )
            );

            // CopyOf returns the converted result as it is when that is already an
            // EllipseParameter, and otherwise builds one from its properties.
            return CopyOf(file_data.ToAppParameter());
        }

        public override MBData ToSerializable()
        {
            // Goes through the file-side form first. ForceToSerializable runs on the parameter
            // that Unwrap returns, not on this one directly.
            return FileEllipseParameter.FromAppParameter(this).Unwrap.ForceToSerializable();
        }

        /// <summary>
        /// Writes this instance over a mutable form of raw and returns the result as a new MBData.
        /// Jogging and Reverse are not written, so those parts of the record keep what raw held.
        /// </summary>
        public MBData ForceToSerializable()
        {
            var data = this.raw.ToMutable();
            var options = new OptionWrapper(data);
            var mode = new ModeWrapper(data);

            // note: set mutable parameters
            data.X=(float)X;
            data.Y=(float)Y;
            // This is the point form that Create(MBData) reads. With X=10, Y=20, Height 4 and
            // Aspect 150, Width is 6, so this stores 16 and 16, which Create reads back as height
            // 4 and aspect 150.
            data.Height=(float)(X+Width);
            data.Pitch=(float)(Y-Height);
            data.Type = (byte)Fields.Ellipse.Type;
            data.Power=Power;
            data.Speed=Speed;
            options.Pause=Pause;
            data.BasePoint=BasePoint;
            data.Angle=(float)Angle;
            mode.CircleEllipse=true;

            return new MBData(data);
        }

        // note: private vars
        private readonly short constantPower;
        private readonly short constantSpeed;
        private readonly bool constantJogging;
        private readonly bool constantReverse;
        private readonly bool constantPause;
        private readonly byte constantBasePoint;
        private readonly decimal constantX;
        private readonly decimal constantY;
        private readonly decimal constantHeight;
        private readonly decimal constantAspect;
        private readonly decimal constantAngle;


        /// <summary>
        /// Each property returns the value fixed in the constructor and throws
        /// NotImplementedException on assignment.
        /// </summary>
        public override short Power { get => constantPower; set => throw new NotImplementedException(); }
        public override short Speed { get => constantSpeed; set => throw new NotImplementedException(); }
        public override bool Jogging { get => constantJogging; set => throw new NotImplementedException(); }
        public override bool Reverse { get => constantReverse; set => throw new NotImplementedException(); }
        public override bool Pause { get => constantPause; set => throw new NotImplementedException(); }
        public override byte BasePoint { get => constantBasePoint; set => throw new NotImplementedException(); }
        public override decimal X { get => constantX; set => throw new NotImplementedException(); }
        public override decimal Y { get => constantY; set => throw new NotImplementedException(); }
        public override decimal Height { get => constantHeight; set => throw new NotImplementedException(); }
        public override decimal Aspect { get => constantAspect; set => throw new NotImplementedException(); }
        public override decimal Angle { get => constantAngle; set => throw new NotImplementedException(); }

        /// <summary>
        /// When the argument is already an EllipseParameter, the argument itself is returned, not a
        /// copy. Any other implementation becomes a new instance that shares its raw record.
        /// </summary>
        public static EllipseParameter CopyOf(IBaseEllipseParameter copied)
        {
            if (copied is EllipseParameter casted)
            {
                return casted;
            }
            else
            {
                return new EllipseParameter(copied);
            }
        }

        /// <summary>
        /// Stores the arguments as given. Width is not stored: the base class derives it from
        /// Height and Aspect, so it always follows those two.
        /// </summary>
        private EllipseParameter(
            MBData raw, short Power, short Speed,
            bool Jogging, bool Reverse, bool Pause, byte BasePoint,
            decimal X, decimal Y,
            decimal Height, decimal Aspect, decimal Angle
        ) : base(raw)
        {
            this.constantPower = Power;
            this.constantSpeed = Speed;
            this.constantJogging = Jogging;
            this.constantReverse = Reverse;
            this.constantPause = Pause;
            this.constantBasePoint = BasePoint;
            this.constantX = X;
            this.constantY = Y;
            this.constantHeight = Height;
            this.constantAspect = Aspect;
            this.constantAngle = Angle;
        }
        private EllipseParameter(IBaseEllipseParameter copied)
            : this(
                  copied.raw, copied.Power, copied.Speed,
                  copied.Jogging, copied.Reverse, copied.Pause, copied.BasePoint,
                  copied.X, copied.Y,
                  copied.Height, copied.Aspect, copied.Angle
            )
        { }

    }
}
