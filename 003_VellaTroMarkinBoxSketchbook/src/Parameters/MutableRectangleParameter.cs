/*
 * Wraps a rectangle parameter's values in settable properties so that each one can be edited and
 * validated on its own. Every value has a private backing field, an overriding property and a
 * store that pairs a validator method with a getter and setter for the property. The private main
 * constructor creates the marking and geometry validators first, then a store for each value.
 * ToSerializable converts the current values back through RectangleParameter before serializing.
 */
using System;

using VellaTro.MarkinBox.Sketchbook.Validators;
using VellaTro.MarkinBox.Sketchbook.Properties.Stores;
using VellaTro.MarkinBox.Sketchbook.Properties;

namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    /// <summary>
    /// Editable rectangle parameter. Unlike the Data Matrix version, it has no text, mirroring or
    /// dot count, and it adds Aspect.
    /// </summary>
    public class MutableRectangleParameter : IBaseRectangleParameter, IMutableParameter
    {
        /// <summary>
        /// Copies every value, including raw, from the given parameter into a new mutable object.
        /// </summary>
        public static MutableRectangleParameter CopyOf(IBaseRectangleParameter constant) => new MutableRectangleParameter(constant);

        /// <summary>
        /// Starts from the default values of RectangleParameter.Create().
        /// </summary>
        public static MutableRectangleParameter Create() => new MutableRectangleParameter(RectangleParameter.Create());

        /// <summary>
        /// Decodes raw data with RectangleParameter.Create(raw), then copies the resulting values.
        /// </summary>
        public static MutableRectangleParameter Create(MBData raw) => new MutableRectangleParameter(RectangleParameter.Create(raw));

        /// <summary>
        /// Two validators cover every store except Jogging. They are fixed at construction because
        /// the stores hold delegates to their methods.
        /// </summary>
        public MarkingValidator MarkingValidator { get; }
        public RectangleGeometryValidator GeometryValidator { get; }

        /// <summary>
        /// Same layout for every value: a private field, an override property bound only to that
        /// field, and a store that reads and writes through the property.
        /// </summary>
        private short variablePower;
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
        private decimal variableHeight;
        public override decimal Height
        {
            get => variableHeight;
            set => variableHeight = value;
        }
        public HeightStore HeightStore { get; }
        private decimal variableAspect;
        public override decimal Aspect
        {
            get => variableAspect;
            set => variableAspect = value;
        }
        public AspectStore AspectStore { get; }
        private decimal variableAngle;
        public override decimal Angle
        {
            get => variableAngle;
            set => variableAngle = value;
        }
        public AngleStore AngleStore { get; }

        /// <summary>
        /// Main constructor, used by every factory through the copy constructor. The validators
        /// must be assigned before the stores, since each store receives a method bound to a
        /// validator instance.
        /// </summary>
        private MutableRectangleParameter(
            MBData raw
            , short Power
            , short Speed
            , bool Jogging
            , bool Reverse
            , bool Pause
            , byte BasePoint
            , decimal X
            , decimal Y
            , decimal Height
            , decimal Aspect
            , decimal Angle
            ) : base(raw)
        {
            // Called before the other validators are created, and its return value is discarded.
            RectangleValidator.CreateClosed(this);
            MarkingValidator = MarkingValidator.CreateOfRectangle(this);
            GeometryValidator = RectangleGeometryValidator.Create(this);

            this.variablePower = Power;
            // Power, speed, reverse and pause are checked by the marking validator. The store
            // reads and writes through Power, so the store and the property always see the same
            // field.
            this.PowerStore = new PowerStore(MarkingValidator.ValidatePower, () => this.Power, value => { this.Power = value; });
            this.variableSpeed = Speed;
            this.SpeedStore = new SpeedStore(MarkingValidator.ValidateSpeed, () => this.Speed, value => { this.Speed = value; });
            this.variableJogging = Jogging;
            // Jogging has no validator of this object behind it.
            this.JoggingStore = new JoggingStore(EmptyValidator.Validate<bool>, () => this.Jogging, value => { this.Jogging = value; });
            this.variableReverse = Reverse;
            this.ReverseStore = new ReverseStore(MarkingValidator.ValidateReverse, () => this.Reverse, value => { this.Reverse = value; });
            this.variablePause = Pause;
            this.PauseStore = new PauseStore(MarkingValidator.ValidatePause, () => this.Pause, value => { this.Pause = value; });
            this.variableBasePoint = BasePoint;
            this.BasePointStore = new BasePointStore(GeometryValidator.ValidateBasePoint, () => this.BasePoint, value => { this.BasePoint = value; });
            this.variableX = X;
            this.XStore = new XStore(GeometryValidator.ValidateX, () => this.X, value => { this.X = value; });
            this.variableY = Y;
            this.YStore = new YStore(GeometryValidator.ValidateY, () => this.Y, value => { this.Y = value; });
            this.variableHeight = Height;
            this.HeightStore = new HeightStore(GeometryValidator.ValidateHeight, () => this.Height, value => { this.Height = value; });
            this.variableAspect = Aspect;
            // Aspect, like the other geometry values, is checked by the rectangle geometry
            // validator.
            this.AspectStore = new AspectStore(GeometryValidator.ValidateAspect, () => this.Aspect, value => { this.Aspect = value; });
            this.variableAngle = Angle;
            this.AngleStore = new AngleStore(GeometryValidator.ValidateAngle, () => this.Angle, value => { this.Angle = value; });
        }
        /// <summary>
        /// Passes each value of the copied parameter, including raw, straight to the main
        /// constructor.
        /// </summary>
        private MutableRectangleParameter(IBaseRectangleParameter copied)
            : this(
                  copied.raw
                  , copied.Power
                  , copied.Speed
                  , copied.Jogging
                  , copied.Reverse
                  , copied.Pause
                  , copied.BasePoint
                  , copied.X
                  , copied.Y
                  , copied.Height
                  , copied.Aspect
                  , copied.Angle
                  )
        {
        }
        /// <summary>
        /// Serializes a RectangleParameter copy of the current values, so changes made through the
        /// properties or stores appear in the output.
        /// </summary>
        public override MBData ToSerializable()
        {
            return RectangleParameter.CopyOf(this).ToSerializable();
        }
    }
}
