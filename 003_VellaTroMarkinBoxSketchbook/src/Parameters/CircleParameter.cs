/*
 * Holds one circle record as a fixed value whose setters all throw NotSupportedException.
 * Create(MBData) reads the diameter as Y minus Pitch and halves it into Radius. Both
 * Create(MBData) and ToSerializable pass the value through FileCircleParameter. ToSerializable
 * converts with FromAppParameter and packs the unwrapped result with ForceToSerializable, which
 * writes the extent back as Height and Pitch. Create() returns one shared default with radius 1.
 */
using VellaTro.MarkinBox.Sketchbook.Communication;

namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    public class CircleParameter : IBaseCircleParameter, IConstantParameter
    {
        /// <summary>
        /// Shared default: point (0, 0), base point 0, radius 1, and the default power and speed
        /// ranges.
        /// </summary>
        static readonly CircleParameter DefaultObject = new CircleParameter(new MBData(), PowerRange.Default, SpeedRange.Default, false, false, false, (byte)0, decimal.Zero, decimal.Zero, decimal.One);

        readonly short constantPower;
        readonly short constantSpeed;
        readonly bool constantJogging;
        readonly bool constantReverse;
        readonly bool constantPause;
        readonly byte constantBasePoint;
        readonly decimal constantX;
        readonly decimal constantY;
        readonly decimal constantRadius;

        public static CircleParameter Create() => DefaultObject;

        public static CircleParameter Create(MBData data)
        {
            // Inverse of ForceToSerializable, which stores Pitch as Y minus the diameter. Example:
            // Y = 50 and Pitch = 30 give diameter 20 and Radius 10. The subtraction runs in float
            // before the cast to decimal.
            decimal diameter = (decimal)(data.Y - data.Pitch);

            var optionWrapper = new OptionWrapper(data.ToMutable());

            // Jogging and Reverse are always false. Unlike bypass, data itself is kept as the raw
            // record, so its other fields carry over.
            // The value passes through FileCircleParameter and back before it is returned.
            return CircleParameter.CopyOf(new FileCircleParameter(new CircleParameter(data, data.Power, data.Speed, false, false, optionWrapper.Pause, data.BasePoint, (decimal)data.X, (decimal)data.Y, diameter / 2)).ToAppParameter());
        }

        public override MBData ToSerializable()
        {
            // ForceToSerializable runs on what Unwrap returns, not on this, so the stored record
            // holds whatever FileCircleParameter made of these values.
            return FileCircleParameter.FromAppParameter(this).Unwrap.ForceToSerializable();
        }

        /// <summary>
        /// Packs the fields as they stand, without the FileCircleParameter step. Both wrappers edit
        /// rawStructure, so their changes land in the returned record.
        /// </summary>
        public MBData ForceToSerializable()
        {
            decimal diameter = Radius * 2;

            var rawStructure = raw.ToMutable();
            var optionWrapper = new OptionWrapper(rawStructure);
            var modeWrapper = new ModeWrapper(rawStructure);

            rawStructure.X = (float)X;
            rawStructure.Y = (float)Y;

            // The extent is stored as offsets from the point. Example: X = 10, Y = 50, Radius = 10
            // give diameter 20, Height 30 and Pitch 30. Create reads the diameter back as 50 - 30
            // = 20.
            rawStructure.Height = (float)(X + diameter);
            rawStructure.Pitch = (float)(Y - diameter);

            rawStructure.Type = (byte)Fields.Circle.Type;

            rawStructure.Power = Power;
            rawStructure.Speed = Speed;

            optionWrapper.Pause = Pause;

            rawStructure.BasePoint = BasePoint;

            // Unlike BypassParameter, the mode bits are not reset first, so any other mode bits
            // already in raw carry over next to this flag.
            modeWrapper.CircleEllipse = true;

            return new MBData(rawStructure);
        }

        /// <summary>
        /// Each property returns its constructor value, and every setter throws.
        /// </summary>
        public override short Power { get => constantPower; set => throw new System.NotSupportedException(); }
        public override short Speed { get => constantSpeed; set => throw new System.NotSupportedException(); }
        public override bool Jogging { get => constantJogging; set => throw new System.NotSupportedException(); }
        public override bool Pause { get => constantPause; set => throw new System.NotSupportedException(); }
        public override bool Reverse { get => constantReverse; set => throw new System.NotSupportedException(); }
        public override byte BasePoint { get => constantBasePoint; set => throw new System.NotSupportedException(); }
        public override decimal X { get => constantX; set => throw new System.NotSupportedException(); }
        public override decimal Y { get => constantY; set => throw new System.NotSupportedException(); }
        public override decimal Radius { get => constantRadius; set => throw new System.NotSupportedException(); }

        /// <summary>
        /// Returns the argument itself when it is already a CircleParameter. Otherwise raw and
        /// every property, Radius included, are copied through the private constructor.
        /// </summary>
        public static CircleParameter CopyOf(IBaseCircleParameter copied) => copied is CircleParameter result ? result : new CircleParameter(copied);

        CircleParameter(MBData raw, short Power, short Speed, bool Jogging, bool Reverse, bool Pause, byte BasePoint, decimal X, decimal Y, decimal Radius)
            : base(raw)
        {
            this.constantPower = Power;
            this.constantSpeed = Speed;
            this.constantJogging = Jogging;
            this.constantReverse = Reverse;
            this.constantPause = Pause;
            this.constantBasePoint = BasePoint;
            this.constantX = X;
            this.constantY = Y;
            this.constantRadius = Radius;

        }

        CircleParameter(IBaseCircleParameter copied)
            : this(copied.raw, copied.Power, copied.Speed, copied.Jogging, copied.Reverse, copied.Pause, copied.BasePoint, copied.X, copied.Y, copied.Radius)
        { }
    }
}
