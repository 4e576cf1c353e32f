/*
 * Holds the settings of one horizontal text item (power, speed, option flags, base point,
 * position, text, font, pitch, height, aspect and angle) and converts them to and from an MBData
 * record. HorizontalTextParameter is a read-only form whose setters throw NotSupportedException.
 * It is built either from a shared default or from an MBData record, and it passes through
 * FileHorizontalTextParameter both when read and when written. The abstract base keeps the raw
 * record and derives geometry: it parses the text into elements, places a box of Width + (elements
 * − 1) × Pitch around the base point, rotates and translates it to the item's position, and
 * encloses it in an axis-aligned rectangle.
 */
using System;
using VellaTro.MarkinBox.Sketchbook.Fields;
using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
	///<summary>
	///横書き文字のパラメータです。
	///</summary>
	///<remark>
	///オブジェクトは定数なので外部から参照を持つ可能性があります。
	///他のオブジェクトから影響を受けないという意味での防御的コピーは行いません。
	///</remark>
	public class HorizontalTextParameter : IBaseHorizontalTextParameter, 
		IConstantParameter
	{
		/// <summary>
		/// Returns the one shared default instance on every call, not a new object.
		/// </summary>
		public static HorizontalTextParameter Create()
		{
			return DefaultObject;
		}
		/// <summary>
		/// Reads each value from the record and builds a temporary instance that keeps data as its
		/// raw record. It passes that instance through FileHorizontalTextParameter.ToAppParameter,
		/// and CopyOf then returns the result as is if it is already this type, or copies it
		/// otherwise.
		/// </summary>
		public static HorizontalTextParameter Create(MBData data)
		{
			short power = data.Power;
			short speed = data.Speed;
			// Jogging is not read from the record: the value passed on here is always false, and
			// ForceToSerializable does not write it back.
			bool jogging = false;
			var optionWrapper = new OptionWrapper(data.ToMutable());
			// Reverse, Pause and Mirrored come from the option flags through OptionWrapper; the
			// other fields are read directly.
			bool reverse = optionWrapper.Reverse;
			bool pause = optionWrapper.Pause;
			byte basePoint = data.BasePoint;
			bool mirrored = optionWrapper.Mirrored;
			// An explicit float-to-decimal cast throws OverflowException for NaN, infinities or
			// values beyond decimal's range.
			decimal x = (decimal)data.X;
			decimal y = (decimal)data.Y;
			string text = data.Text;
			FontMode font = FontModeExt.ValueOf(data.PrmFl);
			decimal pitch = (decimal)data.Pitch;
			decimal height = (decimal)data.Height;
			decimal aspect = (decimal)data.Aspect;
			decimal angle = (decimal)data.Angle;
			var fdata = new HorizontalTextParameter(data, power, speed, jogging, reverse, pause, basePoint, mirrored, x, y, text, font, pitch, height, aspect, angle);
			return CopyOf(new FileHorizontalTextParameter(fdata).ToAppParameter());
		}
		/// <summary>
		/// Converts through FileHorizontalTextParameter.FromAppParameter first and serializes the
		/// unwrapped result, so the record is written from the file-side form of these values.
		/// </summary>
		public override MBData ToSerializable()
		{
			return FileHorizontalTextParameter.FromAppParameter(this).Unwrap.ForceToSerializable();
		}
		private MBData ForceToSerializable()
		{
			// Starting from a mutable form of raw keeps any field of the original record that is
			// not assigned below.
			var newRaw = raw.ToMutable();
			var optionWrapper = new OptionWrapper(newRaw);
			var modeWrapper = new ModeWrapper(newRaw);
			var root = this.ParseText();
			// The calendar mode bit mirrors whether the parsed text holds a calendar field.
			modeWrapper.Calender = root.HasCalendar;
			// Only the first serial node counts: when it exists and its number is valid, the
			// serial bit is set and its index goes to SerialNo; otherwise the bit is cleared and
			// SerialNo keeps whatever raw held.
			if(root.HasSerial && root.SerialNodeList[0].SerialNumberIsValid)
			{
				modeWrapper.Serial = true;
				newRaw.SerialNo = (byte)root.SerialNodeList[0].SerialIndexOrNull.Value;
			}
			else
			{
				modeWrapper.Serial = false;
			}
			// Type is overwritten with the horizontal text type whatever raw held.
			newRaw.Type = (byte)Fields.HorizontalText.Type;
			newRaw.Text = Text;
			newRaw.PrmFl = FontModeExt.ToPrmFl(Font);
			newRaw.Power = Power;
			newRaw.Speed = Speed;
			optionWrapper.Pause = Pause;
			newRaw.BasePoint = BasePoint;
			optionWrapper.Mirrored = Mirrored;
			// Decimal values narrow to float here, so a value read back through Create can differ
			// slightly, e.g. 0.1m becomes the nearest float.
			newRaw.X = (float)X;
			newRaw.Y = (float)Y;
			newRaw.Pitch = (float)Pitch;
			newRaw.Height = (float)Height;
			newRaw.Aspect = (float)Aspect;
			newRaw.Angle = (float)Angle;
			optionWrapper.Reverse = Reverse;
			return new MBData(newRaw);
		}
		/// <summary>
		/// Every setter in this class throws NotSupportedException; values are fixed at
		/// construction, so changing one means building a new instance.
		/// </summary>
		public override Int16 Power
		{
			get { return constantPower; }
			set { throw new NotSupportedException(); }
		}
		public override Int16 Speed
		{
			get { return constantSpeed; }
			set { throw new NotSupportedException(); }
		}
		public override Boolean Jogging
		{
			get { return constantJogging; }
			set { throw new NotSupportedException(); }
		}
		public override Boolean Reverse
		{
			get { return constantReverse; }
			set { throw new NotSupportedException(); }
		}
		public override Boolean Pause
		{
			get { return constantPause; }
			set { throw new NotSupportedException(); }
		}
		public override Byte BasePoint
		{
			get { return constantBasePoint; }
			set { throw new NotSupportedException(); }
		}
		public override Boolean Mirrored
		{
			get { return constantMirrored; }
			set { throw new NotSupportedException(); }
		}
		public override Decimal X
		{
			get { return constantX; }
			set { throw new NotSupportedException(); }
		}
		public override Decimal Y
		{
			get { return constantY; }
			set { throw new NotSupportedException(); }
		}
		public override String Text
		{
			get { return constantText; }
			set { throw new NotSupportedException(); }
		}
		public override FontMode Font
		{
			get { return constantFont; }
			set { throw new NotSupportedException(); }
		}
		public override Decimal Pitch
		{
			get { return constantPitch; }
			set { throw new NotSupportedException(); }
		}
		public override Decimal Height
		{
			get { return constantHeight; }
			set { throw new NotSupportedException(); }
		}
		public override Decimal Aspect
		{
			get { return constantAspect; }
			set { throw new NotSupportedException(); }
		}
		public override Decimal Angle
		{
			get { return constantAngle; }
			set { throw new NotSupportedException(); }
		}
		/// <summary>
		/// Returns the argument itself when it is already this read-only type; any other subclass
		/// is copied value by value through its getters.
		/// </summary>
		public static HorizontalTextParameter CopyOf(IBaseHorizontalTextParameter copied)
		{
			if(copied is HorizontalTextParameter ret)
			{
				return ret;
			}
			else
			{
				return new HorizontalTextParameter(copied);
			}
		}
		private static readonly HorizontalTextParameter DefaultObject;
		static HorizontalTextParameter()
		{
			// Defaults: an empty MBData, the power and speed ranges' defaults, all flags false,
			// base point 0, position (0, 1), text "Text", default font, pitch 3.0, height 2.0,
			// aspect 60 and angle 0.
			DefaultObject = new HorizontalTextParameter(new MBData(), PowerRange.Default, SpeedRange.Default, false, false, false, 0, false, Decimal.Zero, Decimal.One, "Text", default(FontMode), 3.0m, 2.0m, 60m, Decimal.Zero);
		}
		private readonly Int16 constantPower;
		private readonly Int16 constantSpeed;
		private readonly Boolean constantJogging;
		private readonly Boolean constantReverse;
		private readonly Boolean constantPause;
		private readonly Byte constantBasePoint;
		private readonly Boolean constantMirrored;
		private readonly Decimal constantX;
		private readonly Decimal constantY;
		private readonly String constantText;
		private readonly FontMode constantFont;
		private readonly Decimal constantPitch;
		private readonly Decimal constantHeight;
		private readonly Decimal constantAspect;
		private readonly Decimal constantAngle;
		/// <summary>
		/// Stores the values without checking them; Validate is the separate step that checks them.
		/// </summary>
		private HorizontalTextParameter(MBData raw, Int16 Power, Int16 Speed, Boolean Jogging, Boolean Reverse, Boolean Pause, Byte BasePoint, Boolean Mirrored, Decimal X, Decimal Y, String Text, FontMode Font, Decimal Pitch, Decimal Height, Decimal Aspect, Decimal Angle) : base(raw)
		{
			this.constantPower = Power;
			this.constantSpeed = Speed;
			this.constantJogging = Jogging;
			this.constantReverse = Reverse;
			this.constantPause = Pause;
			this.constantBasePoint = BasePoint;
			this.constantMirrored = Mirrored;
			this.constantX = X;
			this.constantY = Y;
			this.constantText = Text;
			this.constantFont = Font;
			this.constantPitch = Pitch;
			this.constantHeight = Height;
			this.constantAspect = Aspect;
			this.constantAngle = Angle;
		}
		/// <summary>
		/// The copy reuses the source's raw reference instead of copying the record.
		/// </summary>
		private HorizontalTextParameter(IBaseHorizontalTextParameter copied) : this(copied.raw, copied.Power, copied.Speed, copied.Jogging, copied.Reverse, copied.Pause, copied.BasePoint, copied.Mirrored, copied.X, copied.Y, copied.Text, copied.Font, copied.Pitch, copied.Height, copied.Aspect, copied.Angle)
		{
		}
	}


	/// <summary>
	/// Subclasses supply the values through the abstract properties; the base keeps the raw record
	/// and derives width, box size and bounds from those values.
	/// </summary>
	public abstract class IBaseHorizontalTextParameter : IParameter
	{
		public readonly MBData raw;
		public abstract Int16 Power
		{
			get;
			set;
		}
		public abstract Int16 Speed
		{
			get;
			set;
		}
		public abstract Boolean Jogging
		{
			get;
			set;
		}
		public abstract Boolean Reverse
		{
			get;
			set;
		}
		public abstract Boolean Pause
		{
			get;
			set;
		}
		public abstract Byte BasePoint
		{
			get;
			set;
		}
		public abstract Boolean Mirrored
		{
			get;
			set;
		}
		public abstract Decimal X
		{
			get;
			set;
		}
		public abstract Decimal Y
		{
			get;
			set;
		}
		public abstract String Text
		{
			get;
			set;
		}
		public abstract FontMode Font
		{
			get;
			set;
		}
		public abstract Decimal Pitch
		{
			get;
			set;
		}
		public abstract Decimal Height
		{
			get;
			set;
		}
		public abstract Decimal Aspect
		{
			get;
			set;
		}
		public abstract Decimal Angle
		{
			get;
			set;
		}
		public abstract MBData ToSerializable();
		/// <summary>
		/// Recomputed on every read, which re-parses Text each time.
		/// </summary>
		public RectangleArea Bounds
		{
			get
			{
				return this.CalcBoundingBox();
			}
		}
		///<summary>
		///引数からパースされた <seealso cref="RootFieldTextNode"/> を得ます。
		///</summary>
		public RootFieldTextNode ParseText()
		{
			return FieldTextParser.ParseText(Text);
		}
		/// <summary>
		/// Parses Text anew on each call, so BoxWidth and Bounds each pay a parse per read.
		/// </summary>
		private Int32 Count()
		{
			return this.ParseText().ElementCount();
		}
		public Decimal Width
		{
			get
			{
				// Aspect is a percentage of Height: Height 2 and Aspect 60 give Width 1.2.
				return Height * (Aspect / 100m);
			}
		}
		public Single BoxHeight
		{
			get
			{
				return (Single)Height;
			}
		}
		public Single BoxWidth
		{
			get
			{
				// Example: Width 1.2, Pitch 3 and 4 elements give 1.2 + 3 × 3 = 10.2; one element
				// gives Width alone, and zero elements give Width − Pitch.
				return (Single)Width + ((float)Count() - 1.0f)* (Single)Pitch;
			}
		}
		///<summary>
		///さっくり上下左右の4点から求めた矩形範囲を求めます。
		///回転を無視した範囲が欲しい場合は <seealso cref="CreateRectangle"/> を参照してください。
		///</summary>
		public RectangleArea CalcBoundingBox()
		{
			// Min and max start at opposite extremes so the first corner sets all four; the result
			// matches the rotated box only when the rotation leaves it axis-aligned, and is larger
			// otherwise.
			var pts = CalcCornerPoints();
			var maxX = Double.MinValue;
			var maxY = Double.MinValue;
			var minX = Double.MaxValue;
			var minY = Double.MaxValue;
			foreach(var pt in pts)
			{
				maxX = Math.Max(pt.X, maxX);
				maxY = Math.Max(pt.Y, maxY);
				minX = Math.Min(pt.X, minX);
				minY = Math.Min(pt.Y, minY);
			}
			return new RectangleArea(minX, minY, maxX-minX, maxY-minY);
		}
		private Position2D[] CalcCornerPoints()
		{
			// The base-point-relative rectangle is mapped through a translation to (X, Y) and a
			// rotation by the negated Angle, giving its corners in drawing coordinates.
			var mtxctx = new MatrixContext();
			mtxctx.Translate((Double)this.X, (Double)this.Y);
			mtxctx.Rotate(-(Double)this.Angle);
			return CreateRectangle().ApplyTransform(mtxctx);
		}
		private RectangleArea CreateRectangle()
		{
			var left = default(Double);
			var top = default(Double);
			var wid = (Double)this.BoxWidth;
			var hei = (Double)this.BoxHeight;
			// BasePoint picks one of nine anchors: BasePoint / 3 gives the column (0–2 base at the
			// left edge, 3–5 at the centre, 6–8 at the right edge). Values above 8 match no case
			// in either switch and leave the box at (0, 0), as with BasePoint 2.
			switch(this.BasePoint)
			{
				case 0:
				case 1:
				case 2: left = 0.0;break;
				case 3:
				case 4:
				case 5: left = -wid/2.0;break;
				case 6:
				case 7:
				case 8: left = -wid;break;
			}
			// BasePoint % 3 gives the row: 0, 3, 6 set top to −hei, 1, 4, 7 centre the box, 2, 5,
			// 8 set top to 0. Example: BasePoint 4 with width 10.2 and height 2 gives the
			// rectangle (−5.1, −1, 10.2, 2).
			switch(this.BasePoint)
			{
				case 0:
				case 3:
				case 6: top = -hei;break;
				case 1:
				case 4:
				case 7: top = -hei / 2.0;break;
				case 2:
				case 5:
				case 8: top = 0.0;break;
			}
			return new RectangleArea(left, top, wid, hei);
		}
		///<summary>
		///引数でインスタンスの初期化を行います。
		///</summary>
		///<param name="raw">このパラメータに対応した中身のオブジェクト</param>
		///<remark>引数の有効性の検査は行いません。</remark>
		protected IBaseHorizontalTextParameter(MBData raw)
		{
			this.raw = raw;
		}
		/// <summary>
		/// Constructors and Create store values unchecked, so this call is where they are checked.
		/// </summary>
		public ValidationResult Validate()
		{
			return HorizontalTextValidator.Validate(this);
		}
	}
}
