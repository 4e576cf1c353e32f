/*
 * Keeps a line's marking settings (power, speed, jog, reverse, pause) and its geometry (start,
 * center and end points, plus a Bezier flag) as editable values. Each value lives in a private
 * field behind an overridden property and gets a store that pairs a validator method with getter
 * and setter lambdas over that property. New instances copy their values from a line parameter,
 * either an existing one or one that LineParameter builds. X and Y move the whole line by shifting
 * its start point. Serialization goes through an immutable copy.
 */
using VellaTro.MarkinBox.Sketchbook.Properties;
using VellaTro.MarkinBox.Sketchbook.Properties.Stores;
using VellaTro.MarkinBox.Sketchbook.Validators;
using static VellaTro.MarkinBox.Sketchbook.Validators.EmptyValidator;
using ClosedValidator = VellaTro.MarkinBox.Sketchbook.Validators.ClosedValidator;
using MarkingValidator = VellaTro.MarkinBox.Sketchbook.Validators.MarkingValidator;

namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    public class MutableLineParameter : IBaseLineParameter, IMutableParameter, IParameter
    {
        #region Methods

        /// <summary>
        /// Copies all values, including raw, from the given parameter, so later edits here do not
        /// reach the source.
        /// </summary>
        public static MutableLineParameter CopyOf(IBaseLineParameter constant)
        {
            return new MutableLineParameter(constant);
        }
        /// <summary>
        /// Starts from the defaults that LineParameter.Create gives and copies them into a new
        /// editable instance.
        /// </summary>
        public static MutableLineParameter Create()
        {
            return new MutableLineParameter(LineParameter.Create());
        }
        /// <summary>
        /// LineParameter turns the raw data into values first; this class then copies those values.
        /// </summary>
        public static MutableLineParameter Create(MBData raw)
        {
            return new MutableLineParameter(LineParameter.Create(raw));
        }

        /// <summary>
        /// The validators are assigned before any store is built, because each store takes a
        /// validator method from them.
        /// </summary>
        MutableLineParameter(MBData raw, short Power, short Speed, bool Jogging, bool Reverse, bool Pause, decimal StartX, decimal StartY, decimal CenterX, decimal CenterY, decimal EndX, decimal EndY, bool IsBezierCurve) : base(raw)
        {
            // Built here and handed to Initialize, which does not read it.
            var closedValidator = LineValidator.CreateClosed(this);
            // Power, speed, reverse and pause are checked by this marking validator; point
            // coordinates and the Bezier flag are checked by the geometry validator on the next
            // line.
            MarkingValidator = Validators.MarkingValidator.CreateOfLine(this);
            GeometryValidator = LineGeometryValidator.Create(this);

            // Each value goes into its backing field before its store is made; the store's lambdas
            // read and write through the property, so store edits and direct assignment change the
            // same field.
            variablePower = Power;
            PowerStore = new PowerStore(MarkingValidator.ValidatePower, () => this.Power, value => this.Power = value);

            variableSpeed = Speed;
            SpeedStore = new SpeedStore(MarkingValidator.ValidateSpeed, () => this.Speed, value => this.Speed = value);

            variableJogging = Jogging;
            // Jogging is checked by EmptyValidator rather than by the marking validator.
            JoggingStore = new JoggingStore(EmptyValidator.Validate, () => this.Jogging, value => this.Jogging = value);

            variableReverse = Reverse;
            ReverseStore = new ReverseStore(MarkingValidator.ValidateReverse, () => this.Reverse, value => this.Reverse = value);

            variablePause = Pause;
            PauseStore = new PauseStore(MarkingValidator.ValidatePause, () => this.Pause, value => this.Pause = value);

            variableStartX = StartX;
            StartXStore = new XStore(GeometryValidator.ValidateStartX, () => this.StartX, value => this.StartX = value);

            variableStartY = StartY;
            StartYStore = new YStore(GeometryValidator.ValidateStartY, () => this.StartY, value => this.StartY = value);

            variableCenterX = CenterX;
            CenterXStore = new XStore(GeometryValidator.ValidateCenterX, () => this.CenterX, value => this.CenterX = value);

            variableCenterY = CenterY;
            CenterYStore = new YStore(GeometryValidator.ValidateCenterY, () => this.CenterY, value => this.CenterY = value);

            variableEndX = EndX;
            EndXStore = new XStore(GeometryValidator.ValidateEndX, () => this.EndX, value => this.EndX = value);

            variableEndY = EndY;
            EndYStore = new YStore(GeometryValidator.ValidateEndY, () => this.EndY, value => this.EndY = value);

            variableIsBezierCurve = IsBezierCurve;
            IsBezierCurveStore = new IsBezierCurveStore(GeometryValidator.ValidateIsBezierCurve, () => this.IsBezierCurve, value => this.IsBezierCurve = value);

            Initialize(closedValidator);
        }
        /// <summary>
        /// Gives X and Y their own stores, checked by GeometryValidator.ValidateX and ValidateY,
        /// apart from the per-point stores.
        /// </summary>
        void Initialize(ClosedValidator validator)
        {
            XStore = new XStore(GeometryValidator.ValidateX, () => X, value => X = value);
            YStore = new YStore(GeometryValidator.ValidateY, () => Y, value => Y = value);
        }
        /// <summary>
        /// Passes every value of the source, including raw, to the main constructor.
        /// </summary>
        MutableLineParameter(IBaseLineParameter copied) : this(copied.raw, copied.Power, copied.Speed, copied.Jogging, copied.Reverse, copied.Pause, copied.StartX, copied.StartY, copied.CenterX, copied.CenterY, copied.EndX, copied.EndY, copied.IsBezierCurve) { }
        /// <summary>
        /// Builds an immutable LineParameter from the current values and serializes that copy, so
        /// edits made here show up in the output.
        /// </summary>
        public override MBData ToSerializable()
        {
            return LineParameter.CopyOf(this).ToSerializable();
        }
        #endregion
        #region Properties

        public XStore XStore { get; private set; }
        /// <summary>
        /// Moves the whole line so its start lands on the new X and keeps the other points'
        /// offsets. Example: StartX 2, CenterX 5, EndX 9, set X to 10: CenterX becomes 5-2+10=13,
        /// EndX 9-2+10=17, then StartX 10. StartX is set last because the first two steps read its
        /// old value.
        /// </summary>
        public decimal X { get => StartX; set { CenterX = CenterX - StartX + value; EndX = EndX - StartX + value; StartX = value; } }
        public YStore YStore { get; private set; }
        /// <summary>
        /// Same shift on the Y axis: CenterY and EndY keep their distance from StartY, which is set
        /// last for the same reason.
        /// </summary>
        public decimal Y { get => StartY; set { CenterY = CenterY - StartY + value; EndY = EndY - StartY + value; StartY = value; } }

        public MarkingValidator MarkingValidator { get; }
        public LineGeometryValidator GeometryValidator { get; }

        /// <summary>
        /// These setters do no validation; checks happen only through the matching store.
        /// </summary>
        short variablePower;
        public override short Power { get => variablePower; set => variablePower = value; }
        public PowerStore PowerStore { get; }

        short variableSpeed;
        public override short Speed { get => variableSpeed; set => variableSpeed = value; }
        public SpeedStore SpeedStore { get; }

        bool variableJogging;
        public override bool Jogging { get => variableJogging; set => variableJogging = value; }
        public JoggingStore JoggingStore { get; }

        bool variableReverse;
        public override bool Reverse { get => variableReverse; set => variableReverse = value; }
        public ReverseStore ReverseStore { get; }

        bool variablePause;
        public override bool Pause { get => variablePause; set => variablePause = value; }
        public PauseStore PauseStore { get; }

        decimal variableStartX;
        /// <summary>
        /// Setting StartX by itself moves only the start point; CenterX and EndX stay put, unlike
        /// the X setter.
        /// </summary>
        public override decimal StartX { get => variableStartX; set => variableStartX = value; }
        public XStore StartXStore { get; }

        decimal variableStartY;
        public override decimal StartY { get => variableStartY; set => variableStartY = value; }
        public YStore StartYStore { get; }

        decimal variableCenterX;
        public override decimal CenterX { get => variableCenterX; set => variableCenterX = value; }
        public XStore CenterXStore { get; }

        decimal variableCenterY;
        public override decimal CenterY { get => variableCenterY; set => variableCenterY = value; }
        public YStore CenterYStore { get; }

        decimal variableEndX;
        public override decimal EndX { get => variableEndX; set => variableEndX = value; }
        public XStore EndXStore { get; }

        decimal variableEndY;
        public override decimal EndY { get => variableEndY; set => variableEndY = value; }
        public YStore EndYStore { get; }

        bool variableIsBezierCurve;
        /// <summary>
        /// Validated by GeometryValidator.ValidateIsBezierCurve through its store, not by the
        /// marking validator.
        /// </summary>
        public override bool IsBezierCurve { get => variableIsBezierCurve; set => variableIsBezierCurve = value; }
        public IsBezierCurveStore IsBezierCurveStore { get; }
        #endregion
    }
}
