/*
 * Holds one Data Matrix barcode's marking settings as a read-only value and converts it to and
 * from the MBData record. Create(MBData) reads power, speed, option flags, position, text, height
 * and dot counts out of the record. It passes them through the file-side FileDataMatrixParameter
 * and back to the app-side form, and CopyOf keeps the result as a DataMatrixParameter.
 * ToSerializable makes the reverse trip through FileDataMatrixParameter and ends in
 * ForceToSerializable, which writes every value into a mutable form of the kept raw record. Each
 * value is fixed in the constructor, and assigning any property throws.
 */
using System;
using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    public class DataMatrixParameter : IBaseDataMatrixParameter, IConstantParameter
    {
        /// <summary>
        /// Built once by the static constructor, and every call to Create() with no arguments
        /// returns this same instance. It starts from an empty MBData, the text "Data Matrix",
        /// height 3 and the DotCount10x10 constant.
        /// </summary>
        private static readonly DataMatrixParameter DefaultObject;

        static DataMatrixParameter()
        {
            DefaultObject = new DataMatrixParameter(
                raw: new MBData(),
                Power: PowerRange.Default,
                Speed: SpeedRange.Default,
                Jogging: false,
                Reverse: false,
                Pause: false,
                BasePoint: 0,
                Mirrored: false,
                X: 0m,
                Y: 0m,
                Text: "Data Matrix",
                Height: 3.0m,
                Angle: 0m,
                DotCount: DataMatrixConstant.DotCount10x10
            );
        }

        public static DataMatrixParameter Create()
        {
            return DefaultObject;
        }
        /// <summary>
        /// Reverse, pause and mirror flags are read through OptionWrapper, and height and dot
        /// counts through DataMatrixWrapper. The other values come straight from data fields, with
        /// float fields widened to decimal. Jogging is always false here, whatever the record
        /// holds. The record itself is kept as raw, so ForceToSerializable starts from it and any
        /// field it does not set keeps its recorded value.
        /// </summary>
        public static DataMatrixParameter Create(MBData data)
        {
            var options = new OptionWrapper(data.ToMutable());
            var wrapper = new DataMatrixWrapper(data.ToMutable());
            var file_data = new FileDataMatrixParameter(
                new DataMatrixParameter(
                    raw: data,
                    data.Power,
                    data.Speed,
                    Jogging: false,
                    options.Reverse,
                    options.Pause,
                    data.BasePoint,
                    options.Mirrored,
                    X: (decimal)data.X,
                    Y: (decimal)data.Y,
                    Text: data.Text,
                    Height: (decimal)wrapper.Height,
                    Angle: (decimal)data.Angle,
                    DotCount: new DotCount2D(wrapper.HorizontalDotCount, wrapper.VerticalDotCount)
                )
            );

            // The file-side wrapper converts to the app-side form. CopyOf returns that result
            // unchanged when it is already a DataMatrixParameter, and otherwise builds a new one
            // from its properties.
            return CopyOf(file_data.ToAppParameter());
        }

        /// <summary>
        /// Does not write this instance directly: it converts to the file-side form first, and
        /// ForceToSerializable runs on whatever parameter Unwrap yields.
        /// </summary>
        public override MBData ToSerializable()
        {
            return FileDataMatrixParameter.FromAppParameter(this).Unwrap.ForceToSerializable();
        }

        /// <summary>
        /// Writes this instance's values over a mutable form of raw and returns them as a new
        /// MBData. All three wrappers are built on the same data object, so flags, barcode fields
        /// and mode bits written through any of them end up in the one result.
        /// </summary>
        public MBData ForceToSerializable()
        {
            var data = this.raw.ToMutable();
            var wrapper = new DataMatrixWrapper(data);
            var options = new OptionWrapper(data);
            var mode = new ModeWrapper(data);

            // Parsed once up front, because its calendar and serial findings drive the mode bits
            // set further down.
            var text_node = this.ParseText();

            // note: set common parameters
            options.Pause = Pause;
            options.Mirrored = Mirrored;
            options.Reverse = Reverse;

            // note: set mutable parameters
            data.Type = (byte)Fields.DataMatrix.Type;

            wrapper.Text = Text;
            wrapper.Power = Power;
            wrapper.Speed = Speed;
            wrapper.BasePoint = BasePoint;
            wrapper.X = (float)X;
            wrapper.Y = (float)Y;
            wrapper.Angle = (float)Angle;
            wrapper.Width = (float)Width;
            wrapper.BarcodeType = BarcodeType.DataMatrix;
            wrapper.HorizontalDotCount = DotCount.Horizontal;
            wrapper.VerticalDotCount = DotCount.Vertical;
            wrapper.SetPrmFlBarcodeMode();

            // The DataMatrix mode bit is always set. The calendar bit follows whether the parsed
            // text contains a calendar element.
            mode.DataMatrix = true;
            mode.Calender = text_node.HasCalendar;

            // Only the first serial node is consulted. When it is valid, the serial bit is set and
            // its index is stored in SerialNo as a byte. Otherwise the serial bit is cleared and
            // SerialNo keeps whatever value raw held.
            if (text_node.HasSerial && text_node.SerialNodeList[0].SerialNumberIsValid)
            {
                mode.Serial = true;
                data.SerialNo = (byte)text_node.SerialNodeList[0].SerialIndexOrNull.Value;
            } else
            {
                mode.Serial = false;
            }

            return new MBData(data);
        }

        // note: private vars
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
        private readonly decimal constantHeight;
        private readonly decimal constantAngle;
        private readonly DotCount2D constantDotCount;


        /// <summary>
        /// Each property returns the value captured in the constructor and throws
        /// NotImplementedException on assignment. A different value therefore needs a new instance,
        /// which is how Create and CopyOf work.
        /// </summary>
        public override short Power { get => constantPower; set => throw new NotImplementedException(); }
        public override short Speed { get => constantSpeed; set => throw new NotImplementedException(); }
        public override bool Jogging { get => constantJogging; set => throw new NotImplementedException(); }
        public override bool Reverse { get => constantReverse; set => throw new NotImplementedException(); }
        public override bool Pause { get => constantPause; set => throw new NotImplementedException(); }
        public override byte BasePoint { get => constantBasePoint; set => throw new NotImplementedException(); }
        public override bool Mirrored { get => constantMirrored; set => throw new NotImplementedException(); }
        public override decimal X { get => constantX; set => throw new NotImplementedException(); }
        public override decimal Y { get => constantY; set => throw new NotImplementedException(); }
        public override string Text { get => constantText; set => throw new NotImplementedException(); }
        public override decimal Height { get => constantHeight; set => throw new NotImplementedException(); }
        public override decimal Angle { get => constantAngle; set => throw new NotImplementedException(); }
        public override DotCount2D DotCount { get => constantDotCount; set => throw new NotImplementedException(); }

        /// <summary>
        /// When the argument is already a DataMatrixParameter, the argument itself is returned, not
        /// a copy. Any other implementation becomes a new instance that shares its raw record and
        /// reads each of its property values once.
        /// </summary>
        public static DataMatrixParameter CopyOf(IBaseDataMatrixParameter copied)
        {
            if (copied is DataMatrixParameter casted)
            {
                return casted;
            }
            else
            {
                return new DataMatrixParameter(copied);
            }
        }

        /// <summary>
        /// Stores every argument as given, with no range checks, and hands raw to the base
        /// constructor.
        /// </summary>
        private DataMatrixParameter(
            MBData raw, short Power, short Speed,
            bool Jogging, bool Reverse, bool Pause, byte BasePoint, bool Mirrored,
            decimal X, decimal Y,
            string Text, decimal Height, decimal Angle, DotCount2D DotCount
        ) : base(raw)
        {
            this.constantPower = Power;
            this.constantSpeed = Speed;
            this.constantJogging = Jogging;
            this.constantReverse = Reverse;
            this.constantPause = Pause;
            this.constantBasePoint = BasePoint;
            this.constantMirrored = Mirrored;
            this.constantX = X;
            this.constantY = Y;
            this.constantText = Text;
            this.constantHeight = Height;
            this.constantAngle = Angle;
            this.constantDotCount = DotCount;
        }
        private DataMatrixParameter(IBaseDataMatrixParameter copied)
            : this(
                  copied.raw, copied.Power, copied.Speed,
                  copied.Jogging, copied.Reverse, copied.Pause, copied.BasePoint, copied.Mirrored,
                  copied.X, copied.Y,
                  copied.Text, copied.Height, copied.Angle, copied.DotCount
            )
        { }

    }
}
