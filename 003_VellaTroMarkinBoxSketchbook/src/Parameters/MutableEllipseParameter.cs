/*
 * Holds the marking and geometry values of an ellipse in writable properties. Each value is paired
 * with a store object that carries a validator delegate, a getter and a setter. The constructor
 * receives the raw data and every value, first builds the marking and geometry validators, and
 * only then creates the stores, because each store takes a validator method. All public factories
 * produce an EllipseParameter (defaults, parsed MBData, or an existing ellipse parameter) and copy
 * its values in through one constructor. Serialization goes back through EllipseParameter, so this
 * class holds no serializing logic of its own.
 */
using System;
using VellaTro.MarkinBox.Sketchbook.Properties;
using VellaTro.MarkinBox.Sketchbook.Properties.Stores;
using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
	public class MutableEllipseParameter : IBaseEllipseParameter, IMutableParameter
	{
		#region accessor

		public MarkingValidator MarkingValidator { get; }
		public EllipseGeometryValidator GeometryValidator { get; }

		#region override GetterSetters

		/// <summary>
		/// Each property follows the same pattern: a private backing field, an override whose
		/// setter assigns without any check, and a store. Any validation happens only through the
		/// validator handed to that store.
		/// </summary>
		private short variablePower;
		public override short Power { get => this.variablePower;
			set { this.variablePower = value; } } public PowerStore PowerStore { get; }

		private short variableSpeed;
		public override short Speed { get => this.variableSpeed;
			set { this.variableSpeed = value; } } public SpeedStore SpeedStore { get; }

		private bool variableJogging;
		public override bool Jogging { get => this.variableJogging;
			set { this.variableJogging = value; } } public JoggingStore JoggingStore { get; }

		private bool variableReverse;
		public override bool Reverse { get => this.variableReverse;
			set { this.variableReverse = value; } } public ReverseStore ReverseStore { get; }

		private bool variablePause;
		public override bool Pause { get => this.variablePause;
			set { this.variablePause = value; } } public PauseStore PauseStore { get; }

		private byte variableBasePoint;
		public override byte BasePoint { get => this.variableBasePoint;
			set { this.variableBasePoint = value; } } public BasePointStore BasePointStore { get; }

		private decimal variableX;
		public override decimal X { get => this.variableX;
			set { this.variableX = value; } } public XStore XStore { get; }

		private decimal variableY;
		public override decimal Y { get => this.variableY;
			set { this.variableY = value; } } public YStore YStore { get; }

		private decimal variableHeight;
		public override decimal Height { get => this.variableHeight;
			set { this.variableHeight = value; } } public HeightStore HeightStore { get; }

		private decimal variableAspect;
		public override decimal Aspect { get => this.variableAspect;
			set { this.variableAspect = value; } } public AspectStore AspectStore { get; }

		private decimal variableAngle;
		public override decimal Angle { get => this.variableAngle;
			set { this.variableAngle = value; } } public AngleStore AngleStore { get; }

		#endregion

		#endregion

		#region factory

		public static MutableEllipseParameter CopyOf(IBaseEllipseParameter constant) => new MutableEllipseParameter(constant);
		/// <summary>
		/// Builds a default EllipseParameter and copies its raw data and values through the copying
		/// constructor.
		/// </summary>
		public static MutableEllipseParameter Create() => new MutableEllipseParameter(EllipseParameter.Create());
		public static MutableEllipseParameter Create(MBData raw) => new MutableEllipseParameter(EllipseParameter.Create(raw));

		/// <summary>
		/// Passes raw to the base constructor, then sets up validators before stores.
		/// </summary>
		private MutableEllipseParameter(MBData raw,
			short Power, short Speed, bool Jogging, bool Reverse, bool Pause, byte BasePoint, decimal X, decimal Y, decimal Height, decimal Aspect, decimal Angle) : base(raw)
		{
			EllipseValidator.CreateClosed(this);
			// The validators must be assigned before the blocks below, which create delegates from
			// MarkingValidator and GeometryValidator methods. With a null validator, creating
			// those delegates would fail.
			this.MarkingValidator = MarkingValidator.CreateOfEllipse(this);
			this.GeometryValidator = EllipseGeometryValidator.Create(this);
			{
				// The backing field is written directly. The store's getter and setter go through
				// the Power property, so reads and writes made through the store and through the
				// property touch the same field.
				this.variablePower = Power; this.PowerStore = new PowerStore(
					this.MarkingValidator.ValidatePower,
					() => this.Power,
					value => this.Power = value);
			}
			{
				this.variableSpeed = Speed; this.SpeedStore = new SpeedStore(
					this.MarkingValidator.ValidateSpeed,
					() => this.Speed,
					value => this.Speed = value);
			}
			{
				// Jogging is paired with EmptyValidator.Validate<bool> instead of a
				// MarkingValidator method.
				this.variableJogging = Jogging; this.JoggingStore = new JoggingStore(
					EmptyValidator.Validate<bool>,
					() => this.Jogging,
					value => this.Jogging = value);
			}
			{
				this.variableReverse = Reverse; this.ReverseStore = new ReverseStore(
					this.MarkingValidator.ValidateReverse,
					() => this.Reverse,
					value => this.Reverse = value);
			}
			{
				this.variablePause = Pause; this.PauseStore = new PauseStore(
					this.MarkingValidator.ValidatePause,
					() => this.Pause,
					value => this.Pause = value);
			}
			{
				// BasePoint and the coordinate and size values below use GeometryValidator
				// methods, whereas power, speed, reverse and pause use MarkingValidator methods.
				this.variableBasePoint = BasePoint; this.BasePointStore = new BasePointStore(
					this.GeometryValidator.ValidateBasePoint,
					() => this.BasePoint,
					value => this.BasePoint = value);
			}
			{
				this.variableX = X; this.XStore = new XStore(
					this.GeometryValidator.ValidateX,
					() => this.X,
					value => this.X = value);
			}
			{
				this.variableY = Y; this.YStore = new YStore(
					this.GeometryValidator.ValidateY,
					() => this.Y,
					value => this.Y = value);
			}
			{
				this.variableHeight = Height; this.HeightStore = new HeightStore(
					this.GeometryValidator.ValidateHeight,
					() => this.Height,
					value => this.Height = value);
			}
			{
				this.variableAspect = Aspect; this.AspectStore = new AspectStore(
					this.GeometryValidator.ValidateAspect,
					() => this.Aspect,
					value => this.Aspect = value);
			}
			{
				this.variableAngle = Angle; this.AngleStore = new AngleStore(
					this.GeometryValidator.ValidateAngle,
					() => this.Angle,
					value => this.Angle = value);
			}
		}
		/// <summary>
		/// Shared by CopyOf and both Create overloads. It reads copied.raw and every value in the
		/// parameter order of the main constructor. For example, a source with Power 50 and Angle
		/// 30 gives a new instance whose Power and Angle getters return 50 and 30.
		/// </summary>
		private MutableEllipseParameter(IBaseEllipseParameter copied)
			:this(copied.raw, copied.Power, copied.Speed, copied.Jogging, copied.Reverse, copied.Pause, copied.BasePoint, copied.X, copied.Y, copied.Height, copied.Aspect, copied.Angle) {}

		#endregion
		/// <summary>
		/// Builds an EllipseParameter from this instance with EllipseParameter.CopyOf and returns
		/// its ToSerializable result, so the constant and mutable forms serialize the same way.
		/// </summary>
		public override MBData ToSerializable() => EllipseParameter.CopyOf(this).ToSerializable();
	}
}
