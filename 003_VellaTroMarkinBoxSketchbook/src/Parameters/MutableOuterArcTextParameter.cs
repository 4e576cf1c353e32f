/*
 * Holds an outer-arc text shape as plain editable fields, each paired with a Store that checks a
 * new value through a validator and writes it through the property. The constructor builds the
 * validators first, then sets each field and its store, since every store is bound to a validator
 * method and to getter and setter lambdas on this object. ApplyPivotRotation turns the shape about
 * its arc centre by writing X, Y and Angle through their stores in that order, and puts earlier
 * values back by direct assignment if a later store reports failure. The static factories start
 * from an existing parameter, from defaults or from raw data. Serialization goes through an
 * OuterArcTextParameter copy.
 */
using System;
using VellaTro.MarkinBox.Sketchbook.Properties;
using VellaTro.MarkinBox.Sketchbook.Properties.Stores;
using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    /// <summary>
    /// The property setters write the backing fields with no checks; changes that must be validated
    /// go through the matching Store instead.
    /// </summary>
    public class MutableOuterArcTextParameter
        : IBaseOuterArcTextParameter, IMutableParameter
    {
        /// <summary>
        /// Rotating by degrees moves the base point along a circle about the arc centre and lowers
        /// Angle by degrees; with degrees 0 the three inner steps cancel, the origin maps back to
        /// (X, Y) and newAngle equals Angle, so nothing changes.
        /// </summary>
        public void ApplyPivotRotation(decimal degrees)
        {
            // Same frame as the bounding box: move to the base point, then turn by -Angle. In this
            // frame the arc centre lies at (0, distance).
            MatrixContext context = new MatrixContext();
            context.Translate((double)X, (double)Y);
            context.Rotate(-(double)Angle);
            
            // Moving to the centre, turning there and moving back makes the turn pivot on the
            // centre instead of on the base point.
            float distance = DistanceBetweenBasePointAndCircleCenter;
            context.Translate(0, distance);
            context.Rotate((double)degrees);
            context.Translate(0, -distance);
            // The local origin is the base point, so mapping it through the full matrix gives the
            // new base point in outer coordinates.
            Position2D rotatedPivotPosition = context.CurrentMatrix * new Position2D(0, 0);
            // The old values are kept so a failure partway through can restore the position.
            decimal oldX = X, oldY = Y,
                newX = (decimal)rotatedPivotPosition.X, newY = (decimal)rotatedPivotPosition.Y,
                newAngle = Angle - degrees;

            bool failed = false;
            // The flag is captured by the lambda, and the listener is attached only around each
            // single write, so failures from any other write do not set it.
            ModificationListener listener = (result, sender) => failed = true;

            // X goes first; if it fails, the method returns before any other value has been
            // written.
            XStore.OnFailure += listener;
            XStore.Value = newX;
            XStore.OnFailure -= listener;
            if (failed) return;

            YStore.OnFailure += listener;
            YStore.Value = newY;
            YStore.OnFailure -= listener;
            // Y failed after X was written, so X is put back through the plain setter, which skips
            // the store and its validator.
            if (failed)
            {
                X = oldX;
                return;
            }

            AngleStore.OnFailure += listener;
            AngleStore.Value = newAngle;
            AngleStore.OnFailure -= listener;
            // Angle failed, so both X and Y are put back, which leaves the position as it was
            // before the call.
            if (failed)
            {
                X = oldX;
                Y = oldY;
                return;
            }
        }

        /// <summary>
        /// Created once in the constructor and shared by the stores, whose validation delegates are
        /// bound to these instances.
        /// </summary>
        public MarkingValidator MarkingValidator { get; }
        public MarkupTextValidator TextValidator { get; }
        public OuterArcTextGeometryValidator GeometryValidator { get; }

        #region Power
        /// <summary>
        /// Each region below repeats one pattern: a backing field, an override that reads and
        /// writes it unchecked, and a Store that validates before writing through that override.
        /// </summary>
        private short variablePower;
        public override short Power
        {
            get => variablePower;
            set => variablePower = value;
        }

        /// <summary>
        /// Power changes are checked by MarkingValidator.ValidatePower, and the store reads and
        /// writes through the Power property.
        /// </summary>
        public PowerStore PowerStore { get; }
        #endregion

        #region Speed
        private short variableSpeed;
        public override short Speed
        {
            get => variableSpeed;
            set => variableSpeed = value;
        }

        public SpeedStore SpeedStore { get; }
        #endregion

        #region Jogging
        private bool variableJogging;
        public override bool Jogging
        {
            get => variableJogging;
            set => variableJogging = value;
        }

        public JoggingStore JoggingStore { get; }
        #endregion

        #region Reverse
        private bool variableReverse;
        public override bool Reverse
        {
            get => variableReverse;
            set => variableReverse = value;
        }

        public ReverseStore ReverseStore { get; }
        #endregion

        #region Pause
        private bool variablePause;
        public override bool Pause
        {
            get => variablePause;
            set => variablePause = value;
        }

        public PauseStore PauseStore { get; }
        #endregion

        #region BasePoint
        private byte variableBasePoint;
        public override byte BasePoint
        {
            get => variableBasePoint;
            set => variableBasePoint = value;
        }

        public BasePointStore BasePointStore { get; }
        #endregion

        #region Mirrored
        private bool variableMirrored;
        public override bool Mirrored
        {
            get => variableMirrored;
            set => variableMirrored = value;
        }

        public MirroredStore MirroredStore { get; }
        #endregion

        #region X
        private decimal variableX;
        public override decimal X
        {
            get => variableX;
            set => variableX = value;
        }

        public XStore XStore { get; }
        #endregion

        #region Y
        private decimal variableY;
        public override decimal Y
        {
            get => variableY;
            set => variableY = value;
        }

        public YStore YStore { get; }
        #endregion

        #region Text
        private string variableText;
        public override string Text
        {
            get => variableText;
            set => variableText = value;
        }

        public TextStore TextStore { get; }
        #endregion

        #region Font
        private FontMode variableFont;
        public override FontMode Font
        {
            get => variableFont;
            set => variableFont = value;
        }

        public FontStore FontStore { get; }
        #endregion

        #region Pitch
        private decimal variablePitch;
        public override decimal Pitch
        {
            get => variablePitch;
            set => variablePitch = value;
        }

        public PitchStore PitchStore { get; }
        #endregion

        #region Height
        private decimal variableHeight;
        public override decimal Height
        {
            get => variableHeight;
            set => variableHeight = value;
        }

        public HeightStore HeightStore { get; }
        #endregion

        #region Aspect
        private decimal variableAspect;
        public override decimal Aspect
        {
            get => variableAspect;
            set => variableAspect = value;
        }

        public AspectStore AspectStore { get; }
        #endregion

        #region Radius
        private decimal variableRadius;
        public override decimal Radius
        {
            get => variableRadius;
            set => variableRadius = value;
        }

        public RadiusStore RadiusStore { get; }
        #endregion

        #region Angle
        private decimal variableAngle;
        public override decimal Angle
        {
            get => variableAngle;
            set => variableAngle = value;
        }

        public AngleStore AngleStore { get; }
        #endregion

        /// <summary>
        /// Copies every value of the given parameter into a new mutable instance through the
        /// copying constructor.
        /// </summary>
        public static MutableOuterArcTextParameter CopyOf(IBaseOuterArcTextParameter constant)
            => new MutableOuterArcTextParameter(constant);

        /// <summary>
        /// Default values come from OuterArcTextParameter.Create and are then copied field by
        /// field.
        /// </summary>
        public static MutableOuterArcTextParameter Create()
            => new MutableOuterArcTextParameter(OuterArcTextParameter.Create());

        public static MutableOuterArcTextParameter Create(MBData raw)
            => new MutableOuterArcTextParameter(OuterArcTextParameter.Create(raw));

        #region Constructors
        /// <summary>
        /// The validators must exist before the stores, because each store takes one of their
        /// methods as its check.
        /// </summary>
        private MutableOuterArcTextParameter(MBData raw, short Power, short Speed, bool Jogging, bool Reverse,
        bool Pause, byte BasePoint, bool Mirrored, decimal X, decimal Y, string Text, FontMode Font, decimal Pitch,
        decimal Height, decimal Aspect, decimal Radius, decimal Angle)
            : base(raw)
        {
            OuterArcTextValidator.CreateClosed(this);
            // The text, marking and geometry validators are given this object, so they see the
            // values as they stand during later store writes.
            TextValidator = MarkupTextValidator.CreateOfOuterArcText(this);
            MarkingValidator = MarkingValidator.CreateOfOuterArcText(this);
            GeometryValidator = OuterArcTextGeometryValidator.Create(this);
            // Each backing field is set before its store, so a store read right after construction
            // returns the supplied value.
            variablePower = Power;
            PowerStore = new PowerStore(MarkingValidator.ValidatePower,
                () => this.Power, (value) => this.Power = value);
            variableSpeed = Speed;
            SpeedStore = new SpeedStore(MarkingValidator.ValidateSpeed,
                () => this.Speed, (value) => this.Speed = value);
            variableJogging = Jogging;
            // Jogging is checked by EmptyValidator.Validate instead of a MarkingValidator method.
            JoggingStore = new JoggingStore(EmptyValidator.Validate, () => this.Jogging, (value) => this.Jogging = value);
            variableReverse = Reverse;
            ReverseStore = new ReverseStore(MarkingValidator.ValidateReverse,
                () => this.Reverse, (value) => this.Reverse = value);
            variablePause = Pause;
            PauseStore = new PauseStore(MarkingValidator.ValidatePause,
                () => this.Pause, (value) => this.Pause = value);
            variableBasePoint = BasePoint;
            BasePointStore = new BasePointStore(GeometryValidator.ValidateBasePoint,
                () => this.BasePoint, (value) => this.BasePoint = value);
            variableMirrored = Mirrored;
            MirroredStore = new MirroredStore(GeometryValidator.ValidateMirrored,
                () => this.Mirrored, (value) => this.Mirrored = value);
            variableX = X;
            XStore = new XStore(GeometryValidator.ValidateX,
                () => this.X, (value) => this.X = value);
            variableY = Y;
            YStore = new YStore(GeometryValidator.ValidateY,
                () => this.Y, (value) => this.Y = value);
            variableText = Text;
            // Text runs both the geometry check and the markup check, merging their results onto
            // ValidationResult.Empty so the findings of both are reported together.
            TextStore = new TextStore((value) => ValidationResult.Empty.Merge(GeometryValidator.ValidateText(value))
                .Merge(TextValidator.ValidateText(value)),
                () => this.Text, (value) => this.Text = value);
            variableFont = Font;
            FontStore = new FontStore(GeometryValidator.ValidateFont,
                () => this.Font, (value) => this.Font = value);
            variablePitch = Pitch;
            PitchStore = new PitchStore(GeometryValidator.ValidatePitch,
                () => this.Pitch, (value) => this.Pitch = value);
            variableHeight = Height;
            HeightStore = new HeightStore(GeometryValidator.ValidateHeight,
                () => this.Height, (value) => this.Height = value);
            variableAspect = Aspect;
            AspectStore = new AspectStore(GeometryValidator.ValidateAspect,
                () => this.Aspect, (value) => this.Aspect = value);
            variableRadius = Radius;
            RadiusStore = new RadiusStore(GeometryValidator.ValidateRadius,
                () => this.Radius, (value) => this.Radius = value);
            variableAngle = Angle;
            AngleStore = new AngleStore(GeometryValidator.ValidateAngle,
                () => this.Angle, (value) => this.Angle = value);
        }

        /// <summary>
        /// Reads every value from the source parameter and hands it to the full constructor along
        /// with its raw data.
        /// </summary>
        private MutableOuterArcTextParameter(IBaseOuterArcTextParameter copied)
            : this(copied.raw, copied.Power, copied.Speed, copied.Jogging, copied.Reverse, copied.Pause, copied.BasePoint,
                    copied.Mirrored, copied.X, copied.Y, copied.Text, copied.Font, copied.Pitch, copied.Height,
                    copied.Aspect, copied.Radius, copied.Angle)
        {
        }
        #endregion

        /// <summary>
        /// Serializes through an immutable copy so the output reflects the current field values
        /// rather than only the raw data given at construction.
        /// </summary>
        public override MBData ToSerializable() => OuterArcTextParameter.CopyOf(this).ToSerializable();
    }
}
