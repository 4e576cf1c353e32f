/*
 * A fixed-value Y-vertical text field. It can be built in three ways: from a stored record by
 * Create(MBData), as the shared default by Create(), or as a snapshot of any
 * IBaseYVerticalTextParameter by CopyOf. ToSerializable writes it back by starting from the raw
 * record, so record fields it does not set keep their stored values. Every setter throws
 * NotSupportedException, so an instance keeps the values it was built with.
 */
using System;

namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    public class YVerticalTextParameter : IBaseYVerticalTextParameter, IConstantParameter
    {
        /// <summary>
        /// Every Create() call returns this one instance: text "Text" in MincyoB4 at (0, 1),
        /// BasePoint 0, Pitch 1.2, Height 1, Aspect 100, Angle 0, with default power and speed and
        /// all flags off.
        /// </summary>
        private static readonly YVerticalTextParameter DefaultObject = new YVerticalTextParameter(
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
            FontMode.MincyoB4,
            1.2m,
            1,
            100,
            0);

        /// <summary>
        /// Returning one shared object works because no property of it can be changed after
        /// construction.
        /// </summary>
        public static YVerticalTextParameter Create () { return DefaultObject; }

        /// <summary>
        /// Reads the record directly: Y-vertical text keeps the same units in the record and in
        /// the app. Jogging and Reverse are always false here, whatever the record holds.
        /// </summary>
        public static YVerticalTextParameter Create (MBData data)
        {
            // Pause and Mirrored are option bits in the record, so they are read through
            // OptionWrapper rather than from a plain field.
            var optionWrapper = new OptionWrapper(data.ToMutable());

            return new YVerticalTextParameter(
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
                Font: FontModeExt.ValueOf(data.PrmFl),
                Pitch: (decimal)data.Pitch,
                Height: (decimal)data.Height,
                Aspect: (decimal)data.Aspect,
                Angle: (decimal)data.Angle);
        }

        /// <summary>
        /// Mode flags are derived from the parsed text before the properties are written; the
        /// decimals go back to the record as floats, so a value such as 1.2 comes back as the
        /// nearest float.
        /// </summary>
        public override MBData ToSerializable ()
        {
            var data = raw.ToMutable();

            var optionWrapper = new OptionWrapper(data);
            var modeWrapper = new ModeWrapper(data);

            // Calendar and serial mode follow the text content, so editing Text changes the flags
            // written even when no flag property is touched.
            var parsed = ParseText();
            modeWrapper.Calender = parsed.HasCalendar;
            // Always cleared, marking the record as the Y variant.
            modeWrapper.VerticalX = false;
            // Only the first serial node counts; the && keeps SerialNodeList[0] from being read
            // when the text has no serial.
            if (parsed.HasSerial && parsed.SerialNodeList [0].SerialNumberIsValid)
            {
                modeWrapper.Serial = true;
                // The record holds the serial index in a byte, taken from the first node's index.
                data.SerialNo = (byte)parsed.SerialNodeList [0].SerialIndexOrNull.Value;
            }
            else
            {
                // With no valid serial, SerialNo is left as the raw record holds it and only the
                // mode bit is cleared.
                modeWrapper.Serial = false;
            }

            // The type byte is set explicitly, so a snapshot copied from another record is still
            // written as Y-vertical text.
            data.Type = (byte)Fields.YVerticalText.Type;
            data.Text = Text;
            data.PrmFl = Font.ToPrmFl();
            data.Power = Power;
            data.Speed = Speed;
            optionWrapper.Pause = Pause;
            data.BasePoint = BasePoint;
            optionWrapper.Mirrored = Mirrored;
            data.X = (float)X;
            data.Y = (float)Y;
            data.Pitch = (float)Pitch;
            data.Height = (float)Height;
            data.Aspect = (float)Aspect;
            data.Angle = (float)Angle;
            return new MBData(data);
        }

        /// <summary>
        /// Only Create, CopyOf and the copying constructor reach this, so every instance gets all
        /// its values at once.
        /// </summary>
        private YVerticalTextParameter (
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
        /// Reads each property of the source once, so later changes to a mutable source do not
        /// reach the snapshot; the raw record is passed on as the same reference.
        /// </summary>
        private YVerticalTextParameter (IBaseYVerticalTextParameter copied) : this(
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
        /// An instance of this class is returned unchanged, since it cannot differ from a copy of
        /// itself; any other implementation is snapshotted.
        /// </summary>
        public static YVerticalTextParameter CopyOf (IBaseYVerticalTextParameter copied)
        {
            return copied is YVerticalTextParameter result ? result : new YVerticalTextParameter(copied);
        }

        /// <summary>
        /// Each property below returns the value fixed at construction, and its setter throws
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
        /// Set only in the constructor; readonly keeps the shared DefaultObject from being changed
        /// through them.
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
