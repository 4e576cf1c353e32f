/*
 * Holds an editable set of triangle values over the raw data kept by its base class. These are the
 * shared marking values (power, speed, jogging, reverse, pause) and the geometry values base
 * point, X, Y, HornX, height, aspect and angle. Each value sits in a private field behind an
 * overriding property whose setter does no checking. A matching store is built in the constructor
 * from a validator method plus a getter and setter that go through the property. Marking stores
 * draw their validators from MarkingValidator, and geometry stores draw theirs from
 * TriangleGeometryValidator. Instances are made only by CopyOf and the Create factories, and
 * serialization converts back through TriangleParameter.
 */
namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    using Properties;
    using Properties.Stores;
    using Validators;

    public class MutableTriangleParameter
        : IBaseTriangleParameter, IMutableParameter, IParameter
    {
        /// <summary>
        /// Made with CreateOfTriangle from this object. It supplies the Power, Speed, Reverse and
        /// Pause validators.
        /// </summary>
        public MarkingValidator MarkingValidator { private set; get; }
        /// <summary>
        /// Supplies the validators for base point, X, Y, HornX, height, aspect and angle. It is
        /// created before any store that needs one of its methods.
        /// </summary>
        public TriangleGeometryValidator GeometryValidator { private set; get; }

        private short variablePower;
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

        /// <summary>
        /// Stored as a byte. BasePointStore checks it with ValidateBasePoint, while the property
        /// setter takes any byte.
        /// </summary>
        private byte variableBasePoint;
        public override byte BasePoint
        {
            set
            {
                this.variableBasePoint = value;
            }
            get
            {
                return this.variableBasePoint;
            }
        }
        public BasePointStore BasePointStore { private set; get; }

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
        /// A decimal like X and Y, with its own field and property.
        /// </summary>
        private decimal variableHornX;
        public override decimal HornX
        {
            set
            {
                this.variableHornX = value;
            }
            get
            {
                return this.variableHornX;
            }
        }
        /// <summary>
        /// Reuses the XStore type, but the constructor gives it ValidateHornX and the HornX getter
        /// and setter. It therefore checks and changes HornX, not X.
        /// </summary>
        public XStore HornXStore { private set; get; }

        private decimal variableHeight;
        public override decimal Height
        {
            set
            {
                this.variableHeight = value;
            }
            get
            {
                return this.variableHeight;
            }
        }
        public HeightStore HeightStore { private set; get; }

        private decimal variableAspect;
        public override decimal Aspect
        {
            set
            {
                this.variableAspect = value;
            }
            get
            {
                return this.variableAspect;
            }
        }
        public AspectStore AspectStore { private set; get; }

        /// <summary>
        /// Angle has no range check of its own in the setter. Only the AngleStore carries
        /// ValidateAngle.
        /// </summary>
        private decimal variableAngle;
        public override decimal Angle
        {
            set
            {
                this.variableAngle = value;
            }
            get
            {
                return this.variableAngle;
            }
        }
        public AngleStore AngleStore { private set; get; }

        /// <summary>
        /// Accepts any base triangle parameter and copies raw and all twelve values into a new
        /// instance with its own fields and stores.
        /// </summary>
        public static MutableTriangleParameter CopyOf(IBaseTriangleParameter constant) => new MutableTriangleParameter(constant);

        /// <summary>
        /// Builds a default TriangleParameter with its factory and copies it. The overload below
        /// does the same from raw data.
        /// </summary>
        public static MutableTriangleParameter Create() => new MutableTriangleParameter(TriangleParameter.Create());

        public static MutableTriangleParameter Create(MBData raw) => new MutableTriangleParameter(TriangleParameter.Create(raw));

        /// <summary>
        /// Each capitalised parameter hides the property of the same name within this body. The
        /// lambdas use this.HornX and so on so that they reach the property; without this. they
        /// would capture the argument instead.
        /// </summary>
        private MutableTriangleParameter(
            MBData raw,
            short Power,
            short Speed,
            bool Jogging,
            bool Reverse,
            bool Pause,
            byte BasePoint,
            decimal X,
            decimal Y,
            decimal HornX,
            decimal Height,
            decimal Aspect,
            decimal Angle)
            : base(raw)
        {
            TriangleValidator.CreateClosed(this);
            this.MarkingValidator = MarkingValidator.CreateOfTriangle(this);
            this.GeometryValidator = TriangleGeometryValidator.Create(this);

            // The validators above received this object while every field still held its default
            // (0, false, 0m). The real values are set from here on, each just before its store.
            this.variablePower = Power;
            this.PowerStore = new PowerStore(this.MarkingValidator.ValidatePower, () => this.Power, value => this.Power = value);

            this.variableSpeed = Speed;
            this.SpeedStore = new SpeedStore(this.MarkingValidator.ValidateSpeed, () => this.Speed, value => this.Speed = value);

            this.variableJogging = Jogging;
            // Jogging is checked with EmptyValidator, not with a MarkingValidator method.
            this.JoggingStore = new JoggingStore(EmptyValidator.Validate, () => this.Jogging, value => this.Jogging = value);

            this.variableReverse = Reverse;
            this.ReverseStore = new ReverseStore(this.MarkingValidator.ValidateReverse, () => this.Reverse, value => this.Reverse = value);

            this.variablePause = Pause;
            // Reverse and Pause use the same marking validator as Power and Speed. They are
            // reached through the property name, without the this. prefix used above.
            this.PauseStore = new PauseStore(MarkingValidator.ValidatePause, () => this.Pause, value => this.Pause = value);

            this.variableBasePoint = BasePoint;
            this.BasePointStore = new BasePointStore(GeometryValidator.ValidateBasePoint, () => this.BasePoint, value => this.BasePoint = value);

            this.variableX = X;
            this.XStore = new XStore(GeometryValidator.ValidateX, () => this.X, value => this.X = value);

            this.variableY = Y;
            this.YStore = new YStore(GeometryValidator.ValidateY, () => this.Y, value => this.Y = value);

            this.variableHornX = HornX;
            // A second XStore instance, kept apart from XStore by its own getter, setter and HornX
            // validator.
            this.HornXStore = new XStore(GeometryValidator.ValidateHornX, () => this.HornX, value => this.HornX = value);

            this.variableHeight = Height;
            this.HeightStore = new HeightStore(GeometryValidator.ValidateHeight, () => this.Height, value => this.Height = value);

            this.variableAspect = Aspect;
            this.AspectStore = new AspectStore(GeometryValidator.ValidateAspect, () => this.Aspect, value => this.Aspect = value);

            this.variableAngle = Angle;
            // The stores' lambdas capture this object, so every store stays tied to the instance
            // that built it, and copies get their own stores.
            this.AngleStore = new AngleStore(GeometryValidator.ValidateAngle, () => this.Angle, value => this.Angle = value);
        }

        /// <summary>
        /// Reads every value from the given object in declaration order and hands it, with raw, to
        /// the full constructor.
        /// </summary>
        private MutableTriangleParameter(IBaseTriangleParameter copied)
            : this(
                  copied.raw,
                  copied.Power,
                  copied.Speed,
                  copied.Jogging,
                  copied.Reverse,
                  copied.Pause,
                  copied.BasePoint,
                  copied.X,
                  copied.Y,
                  copied.HornX,
                  copied.Height,
                  copied.Aspect,
                  copied.Angle)
        {
        }

        /// <summary>
        /// Copies this object with its current values into a TriangleParameter and returns that
        /// copy's serialized data.
        /// </summary>
        public override MBData ToSerializable() => TriangleParameter.CopyOf(this).ToSerializable();
    }
}
