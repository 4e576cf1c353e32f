/*
 * Holds an editable set of horizontal text marking values: fifteen of them, covering power, speed,
 * motion flags, placement, text, font and glyph sizing. Each value sits in a private field behind
 * an overriding property. CopyOf takes an existing parameter, while the two Create overloads first
 * build a constant HorizontalTextParameter from defaults or raw data; all three then go through
 * the copy constructor into the full constructor. That constructor builds three validators from
 * this instance and pairs each value with a store holding a validation method, a getter and a
 * setter bound to the same property. Serialization turns the current values back into a constant
 * HorizontalTextParameter.
 */
using System;
using System.Linq;
using MathNet.Numerics.LinearAlgebra.Double;
using VellaTro.MarkinBox.Sketchbook.Properties;
using VellaTro.MarkinBox.Sketchbook.Properties.Stores;
using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    /// <summary>
    /// Each value is exposed twice: as a plain property for direct reads and writes, and as a store
    /// that also carries the validation method for that value.
    /// </summary>
    public class MutableHorizontalTextParameter : IBaseHorizontalTextParameter, IMutableParameter
    {
        #region Constructors

        /// <summary>
        /// Reads every value from the given parameter once, so later edits are made to this
        /// instance's own fields.
        /// </summary>
        public static MutableHorizontalTextParameter CopyOf(IBaseHorizontalTextParameter constant)
        {
            return new MutableHorizontalTextParameter(constant);
        }

        /// <summary>
        /// Starts from the defaults that HorizontalTextParameter.Create supplies, not from zeroed
        /// fields.
        /// </summary>
        public static MutableHorizontalTextParameter Create()
        {
            return new MutableHorizontalTextParameter(HorizontalTextParameter.Create());
        }

        /// <summary>
        /// Parsing of the raw data is left to HorizontalTextParameter.Create, and its result is
        /// then copied value by value.
        /// </summary>
        public static MutableHorizontalTextParameter Create(MBData raw)
        {
            return new MutableHorizontalTextParameter(HorizontalTextParameter.Create(raw));
        }

        /// <summary>
        /// The parameters are named like the properties, so inside the store delegates the prefix
        /// this. is what selects the property over the parameter. Without it, the getter would
        /// return the constructor argument and the setter would assign to it.
        /// </summary>
        private MutableHorizontalTextParameter(MBData raw, short Power, short Speed, bool Jogging, bool Reverse, bool Pause, byte BasePoint, bool Mirrored, decimal X, decimal Y, string Text, FontMode Font, decimal Pitch, decimal Height, decimal Aspect, decimal Angle)
            : base(raw)
        {
            HorizontalTextValidator.CreateClosed(this);
            // The validators are built from this partly constructed instance and assigned before
            // any store, because every store argument below is reached through one of these three
            // properties.
            this.TextValidator = MarkupTextValidator.CreateOfHorizontalText(this);
            this.MarkingValidator = MarkingValidator.CreateOfHorizontalText(this);
            this.GeometryValidator = HorizontalTextGeometryValidator.Create(this);

            // The field is assigned before its store is created, so the getter handed to the store
            // returns the passed value from the start; the same order repeats for every value
            // below.
            variablePower = Power;
            this.PowerStore = new PowerStore(MarkingValidator.ValidatePower, delegate { return this.Power; }, delegate (short value) { this.Power = value; });

            variableSpeed = Speed;
            this.SpeedStore = new SpeedStore(MarkingValidator.ValidateSpeed, delegate { return this.Speed; }, delegate (short value) { this.Speed = value; });

            variableJogging = Jogging;
            // Jogging is the one flag given EmptyValidator.Validate, while power, speed, reverse
            // and pause go through the marking validator.
            this.JoggingStore = new JoggingStore(EmptyValidator.Validate, delegate { return this.Jogging; }, delegate (bool value) { this.Jogging = value; });

            variableReverse = Reverse;
            this.ReverseStore = new ReverseStore(MarkingValidator.ValidateReverse, delegate { return this.Reverse; }, delegate (bool value) { this.Reverse = value; });

            variablePause = Pause;
            this.PauseStore = new PauseStore(MarkingValidator.ValidatePause, delegate { return this.Pause; }, delegate (bool value) { this.Pause = value; });

            variableBasePoint = BasePoint;
            // Base point through angle are placement and shape values, each checked by a method of
            // the geometry validator.
            this.BasePointStore = new BasePointStore(GeometryValidator.ValidateBasePoint, delegate { return this.BasePoint; }, delegate (byte value) { this.BasePoint = value; });

            variableMirrored = Mirrored;
            this.MirroredStore = new MirroredStore(GeometryValidator.ValidateMirrored, delegate { return this.Mirrored; }, delegate (bool value) { this.Mirrored = value; });

            variableX = X;
            this.XStore = new XStore(GeometryValidator.ValidateX, delegate { return this.X; }, delegate (decimal value) { this.X = value; });

            variableY = Y;
            this.YStore = new YStore(GeometryValidator.ValidateY, delegate { return this.Y; }, delegate (decimal value) { this.Y = value; });

            variableText = Text;
            // Text is the only value with two validators. Starting from ValidationResult.Empty,
            // the geometry result is merged first and the markup-text result second, so the store
            // receives one combined result.
            this.TextStore = new TextStore(value => ValidationResult.Empty.Merge(GeometryValidator.ValidateText(value)).Merge(TextValidator.ValidateText(value)), delegate { return this.Text; }, delegate (string value) { this.Text = value; });

            variableFont = Font;
            this.FontStore = new FontStore(GeometryValidator.ValidateFont, delegate { return this.Font; }, delegate (FontMode value) { this.Font = value; });

            variablePitch = Pitch;
            this.PitchStore = new PitchStore(GeometryValidator.ValidatePitch, delegate { return this.Pitch; }, delegate (decimal value) { this.Pitch = value; });

            variableHeight = Height;
            this.HeightStore = new HeightStore(GeometryValidator.ValidateHeight, delegate { return this.Height; }, delegate (decimal value) { this.Height = value; });

            variableAspect = Aspect;
            this.AspectStore = new AspectStore(GeometryValidator.ValidateAspect, delegate { return this.Aspect; }, delegate (decimal value) { this.Aspect = value; });

            variableAngle = Angle;
            this.AngleStore = new AngleStore(GeometryValidator.ValidateAngle, delegate { return this.Angle; }, delegate (decimal value) { this.Angle = value; });
        }

        /// <summary>
        /// Forwards raw and the fifteen values in the order the full constructor declares them.
        /// Swapping two of the same type, such as X with Y or Pitch with Height, would still
        /// compile.
        /// </summary>
        private MutableHorizontalTextParameter(IBaseHorizontalTextParameter copied)
            : this(copied.raw, copied.Power, copied.Speed, copied.Jogging, copied.Reverse, copied.Pause, copied.BasePoint, copied.Mirrored, copied.X, copied.Y, copied.Text, copied.Font, copied.Pitch, copied.Height, copied.Aspect, copied.Angle)
        {
        }

        #endregion //Constructors

        #region Validators

        /// <summary>
        /// All three are set once in the constructor and supply the validation methods handed to
        /// the stores.
        /// </summary>
        public MarkingValidator MarkingValidator { get; }
        public MarkupTextValidator TextValidator { get; }
        public HorizontalTextGeometryValidator GeometryValidator { get; }

        #endregion //Validators

        #region Fields, signals/slots

        private short variablePower;

        /// <summary>
        /// Reads and writes only the backing field, with no validation. The store's setter delegate
        /// ends on this same setter.
        /// </summary>
        public override short Power
        {
            get { return this.variablePower; }
            set { this.variablePower = value; }
        }

        public PowerStore PowerStore { get; }

        private short variableSpeed;

        public override short Speed
        {
            get { return this.variableSpeed; }
            set { this.variableSpeed = value; }
        }

        public SpeedStore SpeedStore { get; }

        private bool variableJogging;

        public override bool Jogging
        {
            get { return this.variableJogging; }
            set { this.variableJogging = value; }
        }

        public JoggingStore JoggingStore { get; }

        private bool variableReverse;

        public override bool Reverse
        {
            get { return this.variableReverse; }
            set { this.variableReverse = value; }
        }

        public ReverseStore ReverseStore { get; }

        private bool variablePause;

        public override bool Pause
        {
            get { return this.variablePause; }
            set { this.variablePause = value; }
        }

        public PauseStore PauseStore { get; }

        private byte variableBasePoint;

        public override byte BasePoint
        {
            get { return this.variableBasePoint; }
            set { this.variableBasePoint = value; }
        }

        public BasePointStore BasePointStore { get; }

        private bool variableMirrored;

        public override bool Mirrored
        {
            get { return this.variableMirrored; }
            set { this.variableMirrored = value; }
        }

        public MirroredStore MirroredStore { get; }

        private decimal variableX;

        public override decimal X
        {
            get { return this.variableX; }
            set { this.variableX = value; }
        }

        public XStore XStore { get; }

        private decimal variableY;

        public override decimal Y
        {
            get { return this.variableY; }
            set { this.variableY = value; }
        }

        public YStore YStore { get; }

        private string variableText;

        /// <summary>
        /// Stored as given; any text check is attached to TextStore, not to this setter.
        /// </summary>
        public override string Text
        {
            get { return this.variableText; }
            set { this.variableText = value; }
        }

        public TextStore TextStore { get; }

        private FontMode variableFont;

        public override FontMode Font
        {
            get { return this.variableFont; }
            set { this.variableFont = value; }
        }

        public FontStore FontStore { get; }

        private decimal variablePitch;

        public override decimal Pitch
        {
            get { return this.variablePitch; }
            set { this.variablePitch = value; }
        }

        public PitchStore PitchStore { get; }

        private decimal variableHeight;

        public override decimal Height
        {
            get { return this.variableHeight; }
            set { this.variableHeight = value; }
        }

        public HeightStore HeightStore { get; }

        private decimal variableAspect;

        public override decimal Aspect
        {
            get { return this.variableAspect; }
            set { this.variableAspect = value; }
        }

        public AspectStore AspectStore { get; }

        private decimal variableAngle;

        public override decimal Angle
        {
            get { return this.variableAngle; }
            set { this.variableAngle = value; }
        }

        public AngleStore AngleStore { get; }

        #endregion //Fields, signals/slots

        #region Serializers

        /// <summary>
        /// Copies the current values into a constant HorizontalTextParameter and serializes that,
        /// so this mutable type has no serialization code of its own.
        /// </summary>
        public override MBData ToSerializable()
        {
            return HorizontalTextParameter.CopyOf(this).ToSerializable();
        }

        #endregion //Serializers
    }
}
