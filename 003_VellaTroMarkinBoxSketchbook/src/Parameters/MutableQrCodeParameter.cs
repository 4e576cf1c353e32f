/*
 * Holds an editable set of marking and geometry settings for a QR code item, seeded either from an
 * existing parameter, from the defaults of QrCodeParameter.Create(), or from MBData. Every factory
 * ends in one private constructor, which fills the backing fields and then wraps each setting in a
 * store built from a validation delegate, a getter and a setter. The properties themselves assign
 * without checks, so validation happens only when a value is written through its store.
 * Serialization is handed to a QrCodeParameter copy of the current values.
 */
using System;

using VellaTro.MarkinBox.Sketchbook.Properties;
using VellaTro.MarkinBox.Sketchbook.Properties.Stores;

using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    public class MutableQrCodeParameter : IBaseQrCodeParameter, IMutableParameter, IParameter
    {
        /// <summary>
        /// Builds a new object with its own backing fields holding the source's current values, so
        /// later edits here do not change the source's properties.
        /// </summary>
        public static MutableQrCodeParameter CopyOf(IBaseQrCodeParameter constant)
        {
            return new MutableQrCodeParameter(constant);
        }
        /// <summary>
        /// Starts from whatever values QrCodeParameter.Create() produces and copies them into a
        /// mutable object.
        /// </summary>
        public static MutableQrCodeParameter Create()
        {
            return new MutableQrCodeParameter(QrCodeParameter.Create());
        }
        /// <summary>
        /// Parsing of the MBData is left to QrCodeParameter.Create(raw); the result is then copied
        /// field by field.
        /// </summary>
        public static MutableQrCodeParameter Create(MBData raw)
        {
            return new MutableQrCodeParameter(QrCodeParameter.Create(raw));
        }
        /// <summary>
        /// Backing fields are assigned directly rather than through the stores, so starting values
        /// are taken as given and no validator sees them here.
        /// </summary>
        private MutableQrCodeParameter(MBData raw, short Power, short Speed, bool Jogging, bool Reverse, bool Pause, byte BasePoint, bool Mirrored, decimal X, decimal Y, string Text, decimal Height, decimal Angle) : base(raw)
        {
            QrCodeValidator.CreateClosed(this);
            // The validators receive this before any field has been set; the store lambdas read
            // these validator properties each time they run, not when the store is built.
            TextValidator = QrCodeTextValidator.CreateOfQrCode(this);
            MarkingValidator = Validators.MarkingValidator.CreateOfQrCode(this);
            GeometryValidator = QrCodeGeometryValidator.Create(this);
            variablePower = Power;
            // Each store's setter writes through the property, so the store and the property share
            // one backing field and a value set through either is seen by both.
            PowerStore = new PowerStore((value) => MarkingValidator.ValidatePower(value), () => this.Power, value => this.Power = value);
            variableSpeed = Speed;
            SpeedStore = new SpeedStore((value) => MarkingValidator.ValidateSpeed(value), () => this.Speed, value => this.Speed = value);
            variableJogging = Jogging;
            // Jogging has no rule of its own, so its store is given EmptyValidator.Validate
            // instead of a validator method.
            JoggingStore = new JoggingStore(EmptyValidator.Validate, () => this.Jogging, value => this.Jogging = value);
            variableReverse = Reverse;
            ReverseStore = new ReverseStore((value) => MarkingValidator.ValidateReverse(value), () => this.Reverse, value => this.Reverse = value);
            variablePause = Pause;
            PauseStore = new PauseStore((value) => MarkingValidator.ValidatePause(value), () => this.Pause, value => this.Pause = value);
            variableBasePoint = BasePoint;
            BasePointStore = new BasePointStore((value) => GeometryValidator.ValidateBasePoint(value), () => this.BasePoint, value => this.BasePoint = value);
            variableMirrored = Mirrored;
            MirroredStore = new MirroredStore((value) => GeometryValidator.ValidateMirrored(value), () => this.Mirrored, value => this.Mirrored = value);
            variableX = X;
            XStore = new XStore((value) => GeometryValidator.ValidateX(value), () => this.X, value => this.X = value);
            variableY = Y;
            YStore = new YStore((value) => GeometryValidator.ValidateY(value), () => this.Y, value => this.Y = value);
            variableText = Text;
            // Text must satisfy two validators: starting from ValidationResult.Empty, the geometry
            // result is merged first and the text result second, so both checks run for every
            // candidate value.
            TextStore = new TextStore(value =>
                ValidationResult.Empty
                .Merge(GeometryValidator.ValidateText(value))
                .Merge(TextValidator.ValidateText(value))
                , () => this.Text, value => this.Text = value
            );
            variableHeight = Height;
            HeightStore = new HeightStore(value => GeometryValidator.ValidateHeight(value), () => this.Height, value => this.Height = value);
            variableAngle = Angle;
            AngleStore = new AngleStore(value => GeometryValidator.ValidateAngle(value), () => this.Angle, value => this.Angle = value);
        }
        /// <summary>
        /// Passes the source's raw data on to the base constructor along with each current value,
        /// in the main constructor's parameter order.
        /// </summary>
        private MutableQrCodeParameter(IBaseQrCodeParameter copied) : this(copied.raw, copied.Power, copied.Speed, copied.Jogging, copied.Reverse, copied.Pause, copied.BasePoint, copied.Mirrored, copied.X, copied.Y, copied.Text, copied.Height, copied.Angle) { }
        /// <summary>
        /// Supplies the rules for the power, speed, reverse and pause stores.
        /// </summary>
        public MarkingValidator MarkingValidator { get; }
        public QrCodeTextValidator TextValidator { get; }
        /// <summary>
        /// Supplies the rules for the base point, mirroring, X, Y, height and angle stores, and
        /// half of the text check.
        /// </summary>
        public QrCodeGeometryValidator GeometryValidator { get; }

        private short variablePower;

        /// <summary>
        /// A direct set skips validation; code that needs the rule applied writes through
        /// PowerStore instead, and the same holds for every property below.
        /// </summary>
        public override short Power
        {
            get => variablePower;
            set => variablePower = value;
        }
        public PowerStore PowerStore { get; }

        private short variableSpeed;

        public override short Speed
        {
            get => variableSpeed;
            set => variableSpeed = value;
        }
        public SpeedStore SpeedStore { get; }

        private bool variableJogging;

        public override bool Jogging
        {
            get => variableJogging;
            set => variableJogging = value;
        }
        public JoggingStore JoggingStore { get; }

        private bool variableReverse;

        public override bool Reverse
        {
            get => variableReverse;
            set => variableReverse = value;
        }
        public ReverseStore ReverseStore { get; }

        private bool variablePause;

        public override bool Pause
        {
            get => variablePause;
            set => variablePause = value;
        }
        public PauseStore PauseStore { get; }

        private byte variableBasePoint;

        public override byte BasePoint
        {
            get => variableBasePoint;
            set => variableBasePoint = value;
        }
        public BasePointStore BasePointStore { get; }

        private bool variableMirrored;

        public override bool Mirrored
        {
            get => variableMirrored;
            set => variableMirrored = value;
        }
        public MirroredStore MirroredStore { get; }

        private decimal variableX;

        public override decimal X
        {
            get => variableX;
            set => variableX = value;
        }
        public XStore XStore { get; }

        private decimal variableY;

        public override decimal Y
        {
            get => variableY;
            set => variableY = value;
        }
        public YStore YStore { get; }

        private string variableText;

        public override string Text
        {
            get => variableText;
            set => variableText = value;
        }
        public TextStore TextStore { get; }

        private decimal variableHeight;

        public override decimal Height
        {
            get => variableHeight;
            set => variableHeight = value;
        }
        public HeightStore HeightStore { get; }

        private decimal variableAngle;

        public override decimal Angle
        {
            get => variableAngle;
            set => variableAngle = value;
        }
        public AngleStore AngleStore { get; }

        /// <summary>
        /// Takes a QrCodeParameter snapshot of the current values and returns its MBData, so this
        /// class defines no serialized layout of its own.
        /// </summary>
        public override MBData ToSerializable()
        {
            return Parameters.QrCodeParameter.CopyOf(this).ToSerializable();
        }
    }
}
