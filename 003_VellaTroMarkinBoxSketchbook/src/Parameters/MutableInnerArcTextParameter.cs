/*
 * Holds an editable set of marking and geometry settings for text laid along an inner arc. Each
 * setting is a plain field exposed two ways: as a raw property, and as a store that runs a
 * validator before it writes. The private constructor builds the validators first, then pairs each
 * field with a store wired to a validator, a getter and a setter. Instances come only from the
 * static factories, which wrap an immutable parameter or raw data. ApplyPivotRotation moves
 * position and angle together through the stores and rolls back earlier writes if a later one
 * fails.
 */
using System;

using VellaTro.MarkinBox.Sketchbook.Properties;
using VellaTro.MarkinBox.Sketchbook.Properties.Stores;
using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
	/// <summary>
	/// The raw property setters write fields directly with no checks, so any change that must be
	/// validated has to go through the matching store instead.
	/// </summary>
	public class MutableInnerArcTextParameter : IBaseInnerArcTextParameter, IMutableParameter, IParameter
	{
		/// <summary>
		/// Backing fields shared by the raw properties and the stores' getter and setter delegates;
		/// the constructor seeds all of them.
		/// </summary>
		private short variablePower;
		private short variableSpeed;
		private bool variableJogging;
		private bool variableReverse;
		private bool variablePause;
		private byte variableBasePoint;
		private bool variableMirrored;
		private decimal variableX;
		private decimal variableY;
		private string variableText;
		private FontMode variableFont;
		private decimal variablePitch;
		private decimal variableHeight;
		private decimal variableAspect;
		private decimal variableRadius;
		private decimal variableAngle;
		
		/// <summary>
		/// Builds a transform that moves to the base point (X, Y), turns into the text's own frame
		/// by -Angle, and steps DistanceBetweenBasePointAndCircleCenter along the local y axis. It
		/// then rotates by degrees and steps back, so mapping the origin through it gives the new
		/// base point. For example, with degrees = 0 the inner steps cancel, the point stays at (X,
		/// Y) and Angle is unchanged.
		/// </summary>
		public void ApplyPivotRotation(decimal degrees)
		{
			MatrixContext transformer = new MatrixContext();
			transformer.Translate((double)X, (double)Y);
			transformer.Rotate((double)-Angle);
			
			float distance = DistanceBetweenBasePointAndCircleCenter;

			transformer.Translate(0, distance);
			transformer.Rotate((double)degrees);
			transformer.Translate(0, -distance);
			
			// Only the transformed origin is needed, because the base point is the origin of the
			// local frame built above.
			var rotatedPivotPosition = transformer.CurrentMatrix * new Position2D(0.0, 0.0);
			
			decimal oldX = this.X;
			decimal oldY = this.Y;
			decimal newX = (decimal)rotatedPivotPosition.X;
			decimal newY = (decimal)rotatedPivotPosition.Y;
			// The angle drops by the same amount the frame was turned; for example, Angle 30 with
			// degrees 10 gives 20.
			decimal newAngle = this.Angle - degrees;

			// The captured flag is set by any failure reported while the listener is attached,
			// since each store raises OnFailure instead of returning a result here.
			bool failed = false;
			ModificationListener listener = delegate(ValidationResult result, object sender)
			{
				failed = true;
			};
			
			// The listener is attached only around a single write and detached right after. This
			// keeps failures from other writes out of the flag and leaves no handler on the store.
			XStore.OnFailure += listener;
			XStore.Value = newX;
			XStore.OnFailure -= listener;
			
			// Nothing has been written yet, so a failed X needs no rollback.
			if(failed) { return; }
			
			YStore.OnFailure += listener;
			YStore.Value = newY;
			YStore.OnFailure -= listener;
			
			// X is restored through the raw property, which skips validation, so putting back the
			// old value cannot be rejected.
			if(failed) { X = oldX; return; }
			
			AngleStore.OnFailure += listener;
			AngleStore.Value = newAngle;
			AngleStore.OnFailure -= listener;
			
			// Restores both X and Y, so the three values change together or not at all.
			if(failed) { X = oldX; Y = oldY; return; }
		}

		
		// Validators
		private readonly MarkingValidator markingValidator;
		/// <summary>
		/// Created once in the constructor; their methods are captured by the stores, so they are
		/// never reassigned.
		/// </summary>
		private readonly MarkupTextValidator textValidator;
		private readonly InnerArcTextGeometryValidator geometryValidator;
		
		// Validator accessors
		public MarkingValidator MarkingValidator { get { return markingValidator; } }
		public MarkupTextValidator TextValidator { get { return textValidator; } }
		public InnerArcTextGeometryValidator GeometryValidator { get { return geometryValidator; } }
		
		// Property accessors
		public override short Power
		{
			// Plain field access; it runs no validator and raises no store events.
			get { return variablePower; }
			set { variablePower = value; }
		}
		
		// Property store accessors
		public PowerStore PowerStore { get; private set; }
		
		// Property accessors
		public override short Speed
		{
			get { return variableSpeed; }
			set { variableSpeed = value; }
		}
		
		// Property store accessors
		public SpeedStore SpeedStore { get; private set; }
		
		// Property accessors
		public override bool Jogging
		{
			get { return variableJogging; }
			set { variableJogging = value; }
		}
		
		// Property store accessors
		public JoggingStore JoggingStore { get; private set; }
		
		// Property accessors
		public override bool Reverse
		{
			get { return variableReverse; }
			set { variableReverse = value; }
		}
		
		// Property store accessors
		public ReverseStore ReverseStore { get; private set; }
		
		// Property accessors
		public override bool Pause
		{
			get { return variablePause; }
			set { variablePause = value; }
		}
		
		// Property store accessors
		public PauseStore PauseStore { get; private set; }
		
		// Property accessors
		public override byte BasePoint
		{
			get { return variableBasePoint; }
			set { variableBasePoint = value; }
		}
		
		// Property store accessors
		public BasePointStore BasePointStore { get; private set; }
		
		// Property accessors
		public override bool Mirrored
		{
			get { return variableMirrored; }
			set { variableMirrored = value; }
		}
		
		// Property store accessors
		public MirroredStore MirroredStore { get; private set; }
		
		// Property accessors
		public override decimal X
		{
			get { return variableX; }
			set { variableX = value; }
		}
		
		// Property store accessors
		public XStore XStore { get; private set; }
		
		// Property accessors
		public override decimal Y
		{
			get { return variableY; }
			set { variableY = value; }
		}
		
		// Property store accessors
		public YStore YStore { get; private set; }
		
		// Property accessors
		public override string Text
		{
			get { return variableText; }
			set { variableText = value; }
		}
		
		// Property store accessors
		public TextStore TextStore { get; private set; }
		
		// Property accessors
		public override FontMode Font
		{
			get { return variableFont; }
			set { variableFont = value; }
		}
		
		// Property store accessors
		public FontStore FontStore { get; private set; }
		
		// Property accessors
		public override decimal Pitch
		{
			get { return variablePitch; }
			set { variablePitch = value; }
		}
		
		// Property store accessors
		public PitchStore PitchStore { get; private set; }
		
		// Property accessors
		public override decimal Height
		{
			get { return variableHeight; }
			set { variableHeight = value; }
		}
		
		// Property store accessors
		public HeightStore HeightStore { get; private set; }
		
		// Property accessors
		public override decimal Aspect
		{
			get { return variableAspect; }
			set { variableAspect = value; }
		}
		
		// Property store accessors
		public AspectStore AspectStore { get; private set; }
		
		// Property accessors
		public override decimal Radius
		{
			get { return variableRadius; }
			set { variableRadius = value; }
		}
		
		// Property store accessors
		public RadiusStore RadiusStore { get; private set; }
		
		// Property accessors
		public override decimal Angle
		{
			get { return variableAngle; }
			set { variableAngle = value; }
		}
		
		// Property store accessors
		public AngleStore AngleStore { get; private set; }

		/// <summary>
		/// Copies every value, including the raw data, from any implementation of the base
		/// interface into a new editable instance.
		/// </summary>
		public static MutableInnerArcTextParameter CopyOf(IBaseInnerArcTextParameter constant)
		{
			return new MutableInnerArcTextParameter(constant);
		}

		/// <summary>
		/// Starts from the default immutable parameter and copies its values.
		/// </summary>
		public static MutableInnerArcTextParameter Create()
		{
			return new MutableInnerArcTextParameter(InnerArcTextParameter.Create());
		}		
		
		/// <summary>
		/// Builds the immutable parameter from raw data first, then copies it into an editable one.
		/// </summary>
		public static MutableInnerArcTextParameter Create(MBData raw)
		{
			return new MutableInnerArcTextParameter(InnerArcTextParameter.Create(raw));
		}
		
		/// <summary>
		/// The validators must exist before any store is built, because each store captures a
		/// validator method at construction.
		/// </summary>
		private MutableInnerArcTextParameter(
			MBData raw,
			short Power,
			short Speed,
			bool Jogging,
			bool Reverse,
			bool Pause,
			byte BasePoint,
			bool Mirrored,
			decimal X,
			decimal Y,
			string Text,
			FontMode Font,
			decimal Pitch,
			decimal Height,
			decimal Aspect,
			decimal Radius,
			decimal Angle
			) : base(raw)
		{
			InnerArcTextValidator.CreateClosed(this);
			textValidator = MarkupTextValidator.CreateOfInnerArcText(this);		
			markingValidator = MarkingValidator.CreateOfInnerArcText(this);
			geometryValidator = InnerArcTextGeometryValidator.Create(this);	
			
			variablePower = Power;
			// Each store gets a validator plus getter and setter delegates that go through the
			// property, so the store always reads and writes the live field instead of a snapshot.
			PowerStore = new PowerStore(markingValidator.ValidatePower, delegate { return this.Power; }, delegate(short value) { this.Power = value; });
			variableSpeed = Speed;
			SpeedStore = new SpeedStore(markingValidator.ValidateSpeed, delegate { return this.Speed; }, delegate(short value) { this.Speed = value; });
			variableJogging = Jogging;
			// Jogging has no rule of its own, so its store uses a validator from EmptyValidator.
			JoggingStore = new JoggingStore(EmptyValidator.Validate<bool>, delegate { return this.Jogging; }, delegate(bool value) { this.Jogging = value; });
			variableReverse = Reverse;
			ReverseStore = new ReverseStore(markingValidator.ValidateReverse, delegate { return this.Reverse; }, delegate(bool value) { this.Reverse = value; });
			variablePause = Pause;
			PauseStore = new PauseStore(markingValidator.ValidatePause, delegate { return this.Pause; }, delegate(bool value) { this.Pause = value; });
			variableBasePoint = BasePoint;
			BasePointStore = new BasePointStore(geometryValidator.ValidateBasePoint, delegate { return this.BasePoint; }, delegate(byte value) { this.BasePoint = value; });
			variableMirrored = Mirrored;
			MirroredStore = new MirroredStore(geometryValidator.ValidateMirrored, delegate { return this.Mirrored; }, delegate(bool value) { this.Mirrored = value; });
			variableX = X;
			XStore = new XStore(geometryValidator.ValidateX, delegate { return this.X; }, delegate(decimal value) { this.X = value; });
			variableY = Y;
			YStore = new YStore(geometryValidator.ValidateY, delegate { return this.Y; }, delegate(decimal value) { this.Y = value; });
			variableText = Text;
			// Text must pass both the geometry and the markup checks. The results are merged
			// starting from ValidationResult.Empty, so errors from both validators are reported
			// together.
			TextStore = new TextStore(delegate(string value) { return ValidationResult.Empty.Merge(geometryValidator.ValidateText(value)).Merge(textValidator.ValidateText(value)); }, delegate { return this.Text; }, delegate(string value) { this.Text = value; });
			variableFont = Font;
			FontStore = new FontStore(geometryValidator.ValidateFont, delegate { return this.Font; }, delegate(FontMode value) { this.Font = value; });
			variablePitch = Pitch;
			PitchStore = new PitchStore(geometryValidator.ValidatePitch, delegate { return this.Pitch; }, delegate(decimal value) { this.Pitch = value; });
			variableHeight = Height;
			HeightStore = new HeightStore(geometryValidator.ValidateHeight, delegate { return this.Height; }, delegate(decimal value) { this.Height = value; });
			variableAspect = Aspect;
			AspectStore = new AspectStore(geometryValidator.ValidateAspect, delegate { return this.Aspect; }, delegate(decimal value) { this.Aspect = value; });
			variableRadius = Radius;
			RadiusStore = new RadiusStore(geometryValidator.ValidateRadius, delegate { return this.Radius;  }, delegate(decimal value) { this.Radius = value; });
			variableAngle = Angle;
			AngleStore = new AngleStore(geometryValidator.ValidateAngle, delegate { return this.Angle;  }, delegate(decimal value) { this.Angle = value; });
		}
		
		/// <summary>
		/// Reads each value from the copied parameter and hands it to the full constructor, so both
		/// factory paths share one setup.
		/// </summary>
		private MutableInnerArcTextParameter(IBaseInnerArcTextParameter copied) :
			this(
				copied.raw,
				copied.Power,
				copied.Speed,
				copied.Jogging,
				copied.Reverse,
				copied.Pause,
				copied.BasePoint,
				copied.Mirrored,
				copied.X,
				copied.Y,
				copied.Text,
				copied.Font,
				copied.Pitch,
				copied.Height,
				copied.Aspect,
				copied.Radius,
				copied.Angle
			)
		{}
		
		/// <summary>
		/// Takes an immutable snapshot and serializes that, so the editable class keeps no
		/// serialization logic of its own.
		/// </summary>
		public override MBData ToSerializable()
		{
			return InnerArcTextParameter.CopyOf(this).ToSerializable();
		}
	}
}
