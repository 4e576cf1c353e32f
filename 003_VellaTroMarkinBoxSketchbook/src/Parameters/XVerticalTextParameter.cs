/*
 * Defines the X-direction vertical text parameter as an abstract base and an immutable concrete
 * class. The base has the same geometry as the Y variant except for the vertical anchor offsets.
 * Create(MBData) reads the record's fields, converts its floats to decimal, and sends the result
 * through FileXVerticalTextParameter and then CopyOf. ToSerializable takes the reverse route and
 * writes every value back onto the mutable form of raw, together with mode flags derived from the
 * parsed Text. All setters throw, so a changed value needs a new instance.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using VellaTro.MarkinBox.Sketchbook;
using VellaTro.MarkinBox.Sketchbook.Fields;
using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    /// <summary>
    /// Bounds, Width, BoxHeight and BoxWidth use the same formulas as the Y base; only the y offset
    /// chosen in CreateRectangle differs.
    /// </summary>
    public abstract class IBaseXVerticalTextParameter : IParameter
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

        public decimal Width => Height * (Aspect / 100);

        /// <summary>
        /// Height 5, Pitch 6 and two elements give 5 + 1 × 6 = 11. Text is parsed again on each
        /// read.
        /// </summary>
        public float BoxHeight => (float)Height + ((Count() - 1) * (float)Pitch);

        public float BoxWidth => (float)Width;

        public RectangleArea CalcBoundingBox ()
        {
            var vertices = CalcCornerPoints();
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
        /// BasePoint 0 leaves the rectangle's corner at (0, 0), so it extends into positive x and y
        /// from the anchor; BasePoint 8 gives (−w, −h).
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
            // Compared with the Y base these rows are swapped: 0, 3 and 6 keep y at 0, and 2, 5
            // and 8 shift the box by −BoxHeight.
            switch (BasePoint)
            {
                case 0:
                case 3:
                case 6:
                    y = 0;
                    break;

                case 1:
                case 4:
                case 7:
                    y = -BoxHeight / 2;
                    break;

                case 2:
                case 5:
                case 8:
                    y = -BoxHeight;
                    break;

                default:
                    y = 0;
                    break;
            }

            return new RectangleArea(x, y, BoxWidth, BoxHeight);
        }

        protected IBaseXVerticalTextParameter (MBData raw)
        {
            this.raw = raw;
        }

        public ValidationResult Validate ()
        {
            return XVerticalTextValidator.Validate(this);
        }
    }

    /// <summary>
    /// Holds all values in readonly fields set by the private constructor, and every setter throws
    /// NotSupportedException, so an instance cannot change after it is built.
    /// </summary>
    public class XVerticalTextParameter : IBaseXVerticalTextParameter, IConstantParameter
    {
        /// <summary>
        /// A single shared instance that Create() returns on every call; sharing it works only
        /// because no setter can alter it. With Aspect 100 its width equals its Height of 1.
        /// </summary>
        private static readonly XVerticalTextParameter DefaultObject = new XVerticalTextParameter(
            new MBData(),
            PowerRange.Default,
            SpeedRange.Default,
             false,
            false,
            false,
            0,
            false,
            0,
            1,
            "Text",
            Sketchbook.FontMode.MincyoB4,
            1.2m,
            1,
            100,
            0);

        public static XVerticalTextParameter Create () { return DefaultObject; }

        public static XVerticalTextParameter Create (MBData data)
        {
            // Pause and Mirrored are read through OptionWrapper, not from plain properties of
            // data.
            var optionWrapper = new OptionWrapper(data.ToMutable());

            // Jogging and Reverse are not read from data and always start false. The new instance
            // goes through FileXVerticalTextParameter's ToAppParameter conversion, and CopyOf
            // turns whatever comes back into an XVerticalTextParameter.
            return CopyOf(new FileXVerticalTextParameter(new XVerticalTextParameter(
                 raw: data,
                 Power: data.Power,
                Speed: data.Speed,
                Jogging: false,
                Reverse: false,
                Pause: optionWrapper.Pause,
                 BasePoint: data.BasePoint,
                Mirrored: optionWrapper.Mirrored,
                X: (decimal)data.X,
                 Y: (decimal)data.Y,
                 Text: data.Text,
                 Font: Sketchbook.FontModeExt.ValueOf(data.PrmFl),
                Pitch: (decimal)data.Pitch,
                 Height: (decimal)data.Height,
                 Aspect: (decimal)data.Aspect,
                 Angle: (decimal)data.Angle
                 )).ToAppParameter());
        }

        public override MBData ToSerializable ()
        {
            // Converts this object to the file-side form and back with Unwrap, so
            // ForceToSerializable runs on the converted values and not directly on this instance.
            return FileXVerticalTextParameter.FromAppParameter(this).Unwrap.ForceToSerializable();
        }

        private MBData ForceToSerializable ()
        {
            // Starting from raw means that any field this method does not assign stays as raw held
            // it.
            var data = raw.ToMutable();

            // Both wrappers are built over data, and all their flags are set before the final
            // MBData is made from data.
            var optionWrapper = new OptionWrapper(data);
            var modeWrapper = new ModeWrapper(data);

            var parsed = ParseText();
            modeWrapper.Calender = parsed.HasCalendar;
            modeWrapper.VerticalX = true;
            // Only the first serial node counts. Its index goes into SerialNo only when that node
            // reports a valid number; otherwise the Serial flag is cleared and SerialNo stays as
            // it was in raw.
            if (parsed.HasSerial && parsed.SerialNodeList [0].SerialNumberIsValid)
            {
                modeWrapper.Serial = true;
                data.SerialNo = (byte)parsed.SerialNodeList [0].SerialIndexOrNull.Value;
            }
            else
            {
                modeWrapper.Serial = false;
            }

            // Jogging and Reverse have no matching assignment in this sequence.
            data.Type = (byte)Fields.XVerticalText.Type;
            data.Text = Text;
            data.PrmFl = Font.ToPrmFl();
            data.Power = Power;
            data.Speed = Speed;
            optionWrapper.Pause = Pause;
            data.BasePoint = BasePoint;
            optionWrapper.Mirrored = Mirrored;
            // Decimal values are narrowed to float here, so a value such as 1.2m is stored as the
            // nearest float.
            data.X = (float)X;
            data.Y = (float)Y;
            data.Pitch = (float)Pitch;
            data.Height = (float)Height;
            data.Aspect = (float)Aspect;
            data.Angle = (float)Angle;
            return new MBData(data);
        }

        /// <summary>
        /// Stores each argument unchanged and runs no range checks; checking is left to Validate.
        /// </summary>
        private XVerticalTextParameter (
            MBData raw,
            short Power,
            short Speed,
            bool Jogging,
            bool Reverse,
            bool Pause,
            byte BasePoint,
            bool Mirrored,
            decimal X,
            decimal Y,
             string Text,
             FontMode Font,
            decimal Pitch,
            decimal Height,
            decimal Aspect,
            decimal Angle) : base(raw)
        {
            constantPower = Power;
            constantSpeed = Speed;
            constantJogging = Jogging;
            constantReverse = Reverse;
            constantPause = Pause;
            constantBasePoint = BasePoint;
            constantMirrored = Mirrored;
            constantX = X;
            constantY = Y;
            constantText = Text;
            constantFont = Font;
            constantPitch = Pitch;
            constantHeight = Height;
            constantAspect = Aspect;
            constantAngle = Angle;
        }

        /// <summary>
        /// Takes the value of every abstract property of another implementation as read at this
        /// moment, including its raw reference.
        /// </summary>
        private XVerticalTextParameter (IBaseXVerticalTextParameter copied) : this(
            raw: copied.raw,
            Power: copied.Power,
            Speed: copied.Speed,
            Jogging: copied.Jogging,
            Reverse: copied.Reverse,
            Pause: copied.Pause,
            BasePoint: copied.BasePoint,
            Mirrored: copied.Mirrored,
            X: copied.X,
            Y: copied.Y,
            Text: copied.Text,
            Font: copied.Font,
            Pitch: copied.Pitch,
            Height: copied.Height,
            Aspect: copied.Aspect,
            Angle: copied.Angle
            )
        {
        }

        /// <summary>
        /// Returns the argument itself when it is already an XVerticalTextParameter, which is safe
        /// to share because it cannot change; any other implementation is copied.
        /// </summary>
        public static XVerticalTextParameter CopyOf (IBaseXVerticalTextParameter copied)
        {
            return copied is XVerticalTextParameter result ? result : new XVerticalTextParameter(copied);
        }

        /// <summary>
        /// Every getter below returns its readonly backing field, and every setter throws
        /// NotSupportedException.
        /// </summary>
        public override short Power {
            get { return constantPower; }
            set { throw new NotSupportedException(); }
        }

        public override short Speed {
            get { return constantSpeed; }
            set { throw new NotSupportedException(); }
        }

        public override bool Jogging {
            get { return constantJogging; }
            set { throw new NotSupportedException(); }
        }

        public override bool Reverse {
            get { return constantReverse; }
            set { throw new NotSupportedException(); }
        }

        public override bool Pause {
            get { return constantPause; }
            set { throw new NotSupportedException(); }
        }

        public override byte BasePoint {
            get { return constantBasePoint; }
            set { throw new NotSupportedException(); }
        }

        public override bool Mirrored {
            get { return constantMirrored; }
            set { throw new NotSupportedException(); }
        }

        public override decimal X {
            get { return constantX; }
            set { throw new NotSupportedException(); }
        }

        public override decimal Y {
            get { return constantY; }
            set { throw new NotSupportedException(); }
        }

        public override string Text {
            get { return constantText; }
            set { throw new NotSupportedException(); }
        }

        public override FontMode Font {
            get { return constantFont; }
            set { throw new NotSupportedException(); }
        }

        public override decimal Pitch {
            get { return constantPitch; }
            set { throw new NotSupportedException(); }
        }

        public override decimal Height {
            get { return constantHeight; }
            set { throw new NotSupportedException(); }
        }

        public override decimal Aspect {
            get { return constantAspect; }
            set { throw new NotSupportedException(); }
        }

        public override decimal Angle {
            get { return constantAngle; }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Backing values fixed by the private constructor; nothing else assigns them.
        /// </summary>
        private readonly short constantPower;
        private readonly short constantSpeed;
        private readonly bool constantJogging;
        private readonly bool constantReverse;
        private readonly bool constantPause;
        private readonly byte constantBasePoint;
        private readonly bool constantMirrored;
        private readonly decimal constantX;
        private readonly decimal constantY;
        private readonly string constantText;
        private readonly FontMode constantFont;
        private readonly decimal constantPitch;
        private readonly decimal constantHeight;
        private readonly decimal constantAspect;
        private readonly decimal constantAngle;
    }
}
