/*
 * Holds an editable set of bypass values (power, speed, jogging, reverse, pause, X and Y) on top
 * of the raw data kept by its base class. Each value lives in a private field behind an overriding
 * property, and each has a store object built in the constructor from a validator method plus a
 * getter and setter that go through that property. Instances come only from the static factories,
 * which build or take a base bypass parameter and copy its values in. Serializing goes back
 * through BypassParameter.
 */
namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    using Properties;
    using Properties.Stores;
    using Validators;

    public class MutableBypassParameter
        : IBaseBypassParameter, IMutableParameter, IParameter
    {
        /// <summary>
        /// Built in the constructor before any store, because the Power, Speed, Reverse and Pause
        /// stores take their validator methods from it.
        /// </summary>
        public MarkingValidator MarkingValidator { private set; get; }
        public BypassGeometryValidator GeometryValidator { private set; get; }

        private short variablePower;
        /// <summary>
        /// The setter writes the field with no checking. The validator is handed to PowerStore and
        /// is never called by the property itself.
        /// </summary>
        public override short Power
        {
            set
            {
                this.variablePower = value;
            }
            get
            {
                return this.variablePower;
            }
        }
        /// <summary>
        /// Reads and writes through the Power property, so a change made through the store and one
        /// made on the property land in the same field.
        /// </summary>
        public PowerStore PowerStore { private set; get; }

        private short variableSpeed;
        public override short Speed
        {
            set
            {
                this.variableSpeed = value;
            }
            get
            {
                return this.variableSpeed;
            }
        }
        public SpeedStore SpeedStore { private set; get; }

        private bool variableJogging;
        public override bool Jogging
        {
            set
            {
                this.variableJogging = value;
            }
            get
            {
                return this.variableJogging;
            }
        }
        public JoggingStore JoggingStore { private set; get; }

        private bool variableReverse;
        public override bool Reverse
        {
            set
            {
                this.variableReverse = value;
            }
            get
            {
                return this.variableReverse;
            }
        }
        public ReverseStore ReverseStore { private set; get; }

        private bool variablePause;
        public override bool Pause
        {
            set
            {
                this.variablePause = value;
            }
            get
            {
                return this.variablePause;
            }
        }
        public PauseStore PauseStore { private set; get; }

        private decimal variableX;
        public override decimal X
        {
            set
            {
                this.variableX = value;
            }
            get
            {
                return this.variableX;
            }
        }
        public XStore XStore { private set; get; }

        private decimal variableY;
        public override decimal Y
        {
            set
            {
                this.variableY = value;
            }
            get
            {
                return this.variableY;
            }
        }
        public YStore YStore { private set; get; }

        /// <summary>
        /// Copies raw and every value from any base bypass parameter into a new instance that has
        /// its own fields and stores.
        /// </summary>
        public static MutableBypassParameter CopyOf(IBaseBypassParameter constant) => new MutableBypassParameter(constant);

        /// <summary>
        /// Builds a default BypassParameter through its factory and copies its values in. The
        /// overload below does the same from raw data.
        /// </summary>
        public static MutableBypassParameter Create() => new MutableBypassParameter(BypassParameter.Create());

        public static MutableBypassParameter Create(MBData raw) => new MutableBypassParameter(BypassParameter.Create(raw));

        /// <summary>
        /// The parameter names match the properties and hide them inside this body. That is why the
        /// lambdas below write this.Power and not Power: without the prefix they would capture and
        /// change the parameter, not the object.
        /// </summary>
        private MutableBypassParameter(
            MBData raw,
            short Power,
            short Speed,
            bool Jogging,
            bool Reverse,
            bool Pause,
            decimal X,
            decimal Y)
            : base(raw)
        {
            BypassValidator.CreateClosed(this);
            this.MarkingValidator = MarkingValidator.CreateOfBypass(this);
            this.GeometryValidator = BypassGeometryValidator.Create(this);

            // The validators above were given this object while its fields still held 0, false and
            // 0m. The real values are assigned here, each just before its store.
            this.variablePower = Power;
            this.PowerStore = new PowerStore(this.MarkingValidator.ValidatePower, () => this.Power, value => this.Power = value);

            this.variableSpeed = Speed;
            this.SpeedStore = new SpeedStore(this.MarkingValidator.ValidateSpeed, () => this.Speed, value => this.Speed = value);

            this.variableJogging = Jogging;
            // In this class, Jogging is the only value checked with EmptyValidator rather than the
            // marking validator.
            this.JoggingStore = new JoggingStore(EmptyValidator.Validate, () => this.Jogging, value => this.Jogging = value);

            this.variableReverse = Reverse;
            this.ReverseStore = new ReverseStore(MarkingValidator.ValidateReverse, () => this.Reverse, value => this.Reverse = value);

            this.variablePause = Pause;
            this.PauseStore = new PauseStore(MarkingValidator.ValidatePause, () => this.Pause, value => this.Pause = value);

            this.variableX = X;
            this.XStore = new XStore(GeometryValidator.ValidateX, () => this.X, value => this.X = value);

            this.variableY = Y;
            this.YStore = new YStore(GeometryValidator.ValidateY, () => this.Y, value => this.Y = value);
        }

        private MutableBypassParameter(IBaseBypassParameter copied)
            : this(
                  copied.raw,
                  copied.Power,
                  copied.Speed,
                  copied.Jogging,
                  copied.Reverse,
                  copied.Pause,
                  copied.X,
                  copied.Y)
        {
        }

        /// <summary>
        /// This object, holding its current values, is copied into a BypassParameter, and that
        /// copy's ToSerializable builds the result.
        /// </summary>
        public override MBData ToSerializable() => BypassParameter.CopyOf(this).ToSerializable();
    }
}
