/*
 * Wraps a Data Matrix parameter's values in settable properties so that they can be edited one at
 * a time and checked as they change. Each value has a private backing field and an overriding
 * property, plus a store object that pairs a validation method with a getter and setter for that
 * property. The private main constructor builds the validators first and then builds each store
 * from those validators' methods. ToSerializable turns the edited values back into a
 * DataMatrixParameter and serializes that, so the output reflects the latest edits rather than the
 * raw data passed in.
 */
using System;

using VellaTro.MarkinBox.Sketchbook.Validators;
using VellaTro.MarkinBox.Sketchbook.Properties.Stores;
using VellaTro.MarkinBox.Sketchbook.Properties;

namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    /// <summary>
    /// Editable Data Matrix parameter. It overrides every value property of its base type and
    /// exposes one store per value.
    /// </summary>
    public class MutableDataMatrixParameter : IBaseDataMatrixParameter, IMutableParameter
    {
        /// <summary>
        /// Copies every value, including raw, from the given parameter. Later edits change only the
        /// new object.
        /// </summary>
        public static MutableDataMatrixParameter CopyOf(IBaseDataMatrixParameter constant) => new MutableDataMatrixParameter(constant);

        /// <summary>
        /// Starts from the default values produced by DataMatrixParameter.Create().
        /// </summary>
        public static MutableDataMatrixParameter Create() => new MutableDataMatrixParameter(DataMatrixParameter.Create());

        /// <summary>
        /// Decodes the raw data through DataMatrixParameter.Create(raw) first, then copies the
        /// resulting values into a mutable object.
        /// </summary>
        public static MutableDataMatrixParameter Create(MBData raw) => new MutableDataMatrixParameter(DataMatrixParameter.Create(raw));

        /// <summary>
        /// The three validators are built once, in the constructor, and the stores keep delegates
        /// to their methods. Replacing them later is not possible, because the properties have no
        /// setter.
        /// </summary>
        public MarkingValidator MarkingValidator { get; }
        public DataMatrixTextValidator TextValidator { get; }
        public DataMatrixGeometryValidator GeometryValidator { get; }

        /// <summary>
        /// Each value below follows the same pattern: a private field, an overriding property that
        /// reads and writes only that field, and a store whose getter and setter go through the
        /// property.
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
        private DotCount2D variableDotCount;
        public override DotCount2D DotCount
        {
            get => variableDotCount;
            set => variableDotCount = value;
        }
        public DotCountStore DotCountStore { get; }

        /// <summary>
        /// Every constructor path ends here. The validators are created from this instance before
        /// any store is built, because each store is handed a validator method bound to the
        /// instance that exists at that moment.
        /// </summary>
        private MutableDataMatrixParameter(
            MBData raw
            , short Power
            , short Speed
            , bool Jogging
            , bool Reverse
            , bool Pause
            , byte BasePoint
            , bool Mirrored
            , decimal X
            , decimal Y
            , string Text
            , decimal Height
            , decimal Angle
            , DotCount2D DotCount
            ) : base(raw)
        {
            // Called before the other validators are created, and its result is not stored.
            DataMatrixValidator.CreateClosed(this);
            // The text validator is used only by the Text store. The marking and geometry
            // validators cover the remaining values.
            TextValidator = DataMatrixTextValidator.CreateOfDataMatrix(this);
            MarkingValidator = MarkingValidator.CreateOfDataMatrix(this);
            GeometryValidator = DataMatrixGeometryValidator.Create(this);

            this.variablePower = Power;
            // The store's lambdas capture this, so a value set through PowerStore lands in
            // variablePower, and reads see later direct assignments to Power as well.
            this.PowerStore = new PowerStore(MarkingValidator.ValidatePower, () => this.Power, value => { this.Power = value; });
            this.variableSpeed = Speed;
            this.SpeedStore = new SpeedStore(MarkingValidator.ValidateSpeed, () => this.Speed, value => { this.Speed = value; });
            this.variableJogging = Jogging;
            // Jogging is the only value here whose store is not checked by one of this object's
            // validators.
            this.JoggingStore = new JoggingStore(EmptyValidator.Validate<bool>, () => this.Jogging, value => { this.Jogging = value; });
            this.variableReverse = Reverse;
            this.ReverseStore = new ReverseStore(MarkingValidator.ValidateReverse, () => this.Reverse, value => { this.Reverse = value; });
            this.variablePause = Pause;
            this.PauseStore = new PauseStore(MarkingValidator.ValidatePause, () => this.Pause, value => { this.Pause = value; });
            this.variableBasePoint = BasePoint;
            // Base point, mirroring, position, height, angle and dot count are all checked by the
            // geometry validator.
            this.BasePointStore = new BasePointStore(GeometryValidator.ValidateBasePoint, () => this.BasePoint, value => { this.BasePoint = value; });
            this.variableMirrored = Mirrored;
            this.MirroredStore = new MirroredStore(GeometryValidator.ValidateMirrored, () => this.Mirrored, value => { this.Mirrored = value; });
            this.variableX = X;
            this.XStore = new XStore(GeometryValidator.ValidateX, () => this.X, value => { this.X = value; });
            this.variableY = Y;
            this.YStore = new YStore(GeometryValidator.ValidateY, () => this.Y, value => { this.Y = value; });
            this.variableText = Text;
            // Text is the only value checked by two validators. The results start from
            // ValidationResult.Empty and merge the geometry check and then the text check, so a
            // value failing both reports both.
            this.TextStore = new TextStore(value => ValidationResult.Empty.Merge(GeometryValidator.ValidateText(value)).Merge(TextValidator.ValidateText(value)), () => this.Text, value => { this.Text = value; });
            this.variableHeight = Height;
            this.HeightStore = new HeightStore(GeometryValidator.ValidateHeight, () => this.Height, value => { this.Height = value; });
            this.variableAngle = Angle;
            this.AngleStore = new AngleStore(GeometryValidator.ValidateAngle, () => this.Angle, value => { this.Angle = value; });
            this.variableDotCount = DotCount;
            this.DotCountStore = new DotCountStore(GeometryValidator.ValidateDotCount, () => this.DotCount, value => { this.DotCount = value; });
        }
        /// <summary>
        /// Reads each value from the copied parameter once and passes it on unchanged, including
        /// its raw data.
        /// </summary>
        private MutableDataMatrixParameter(IBaseDataMatrixParameter copied)
            : this(
                  copied.raw
                  , copied.Power
                  , copied.Speed
                  , copied.Jogging
                  , copied.Reverse
                  , copied.Pause
                  , copied.BasePoint
                  , copied.Mirrored
                  , copied.X
                  , copied.Y
                  , copied.Text
                  , copied.Height
                  , copied.Angle
                  , copied.DotCount
                  )
        {
        }

        /// <summary>
        /// Builds a DataMatrixParameter from the current property values via CopyOf and serializes
        /// that. Edits made through the properties or stores are therefore included, not just the
        /// raw data given at creation.
        /// </summary>
        public override MBData ToSerializable()
        {
            return DataMatrixParameter.CopyOf(this).ToSerializable();
        }
    }
}
