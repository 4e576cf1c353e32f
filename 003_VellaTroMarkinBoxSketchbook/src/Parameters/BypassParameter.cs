/*
 * Holds one bypass record as a fixed value: the constructor sets every property, and every setter
 * throws NotSupportedException. Create() hands out one shared default, and Create(MBData) reads
 * power, speed, pause and the X/Y point from a stored record. CopyOf turns any
 * IBaseBypassParameter into this class. ToSerializable writes the values back onto the raw record
 * kept at construction.
 */
using System.Collections.Immutable;
using System.Linq;
using System.Linq.Expressions;
using VellaTro.MarkinBox.Sketchbook.Communication;
using VellaTro.MarkinBox.Sketchbook.Validators;
using static VellaTro.MarkinBox.Sketchbook.Fields.Bypass;

namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    public class BypassParameter : IBaseBypassParameter, IConstantParameter
    {
        /// <summary>
        /// Create() returns this same instance to every caller. Its setters all throw, so no caller
        /// can change it through this class.
        /// </summary>
        static readonly BypassParameter DefaultObject = new BypassParameter(new MBData(), PowerRange.Default, SpeedRange.Default, false, false, false, decimal.Zero, decimal.Zero);

        readonly short constantPower;
        readonly short constantSpeed;
        readonly bool constantJogging;
        readonly bool constantReverse;
        readonly bool constantPause;
        readonly decimal constantX;
        readonly decimal constantY;

        public static BypassParameter Create() => DefaultObject;

        public static BypassParameter Create(MBData data)
        {
            var optionWrapper = new OptionWrapper(data.ToMutable());

            // The new object gets an empty MBData as its raw record, not data itself, so any field
            // of data not read here is dropped. Jogging and Reverse are false whatever data holds,
            // and X and Y are widened from float to decimal.
            return new BypassParameter(new MBData(), data.Power, data.Speed, false, false, optionWrapper.Pause, (decimal)data.X, (decimal)data.Y);
        }

        public override MBData ToSerializable()
        {
            // Both wrappers are built over rawStructure, so the changes their setters make are
            // part of the MBData packed at the end.
            var rawStructure = raw.ToMutable();
            var optionWrapper = new OptionWrapper(rawStructure);
            var modeWrapper = new ModeWrapper(rawStructure);

            modeWrapper.BitSet = 256; //初期状態

            // Type comes from the statically imported Fields.Bypass, so the output is tagged as
            // bypass whatever raw held.
            rawStructure.Type = (byte)Type;

            rawStructure.Power = Power;
            rawStructure.Speed = Speed;

            optionWrapper.Pause = Pause;

            // Narrowing decimal to float drops any digits beyond float precision on the way out.
            rawStructure.X = (float)X;
            rawStructure.Y = (float)Y;

            return new MBData(rawStructure);
        }

        /// <summary>
        /// Each property only returns the value given to the constructor. Any assignment throws, so
        /// a changed bypass needs a new object.
        /// </summary>
        public override short Power { get => constantPower; set => throw new System.NotSupportedException(); }
        public override short Speed { get => constantSpeed; set => throw new System.NotSupportedException(); }
        public override bool Jogging { get => constantJogging; set => throw new System.NotSupportedException(); }
        public override bool Pause { get => constantPause; set => throw new System.NotSupportedException(); }
        public override bool Reverse { get => constantReverse; set => throw new System.NotSupportedException(); }
        public override decimal X { get => constantX; set => throw new System.NotSupportedException(); }
        public override decimal Y { get => constantY; set => throw new System.NotSupportedException(); }

        /// <summary>
        /// Returns the argument itself when it is already a BypassParameter. Otherwise raw and
        /// every property are copied through the private constructor.
        /// </summary>
        public static BypassParameter CopyOf(IBaseBypassParameter copied) => copied is BypassParameter result ? result : new BypassParameter(copied);

        BypassParameter(MBData raw, short Power, short Speed, bool Jogging, bool Reverse, bool Pause, decimal X, decimal Y)
            : base(raw)
        {
            this.constantPower = Power;
            this.constantSpeed = Speed;
            this.constantJogging = Jogging;
            this.constantReverse = Reverse;
            this.constantPause = Pause;
            this.constantX = X;
            this.constantY = Y;
        }

        BypassParameter(IBaseBypassParameter copied)
            : this(copied.raw, copied.Power, copied.Speed, copied.Jogging, copied.Reverse, copied.Pause, copied.X, copied.Y)
        { }
    }
}
