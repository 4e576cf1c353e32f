/*
 * Keeps one outer arc text field as fixed values. They are built from a stored record by
 * Create(MBData), from another implementation by CopyOf, or taken from a single shared default by
 * Create(). ToSerializable writes them back onto a copy started from the record kept by the base
 * class, and works out the option bits and the calendar and serial mode bits again from Text. The
 * base class turns the same values into the bounds of the ring piece the text covers.
 */
using System;

namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
	///<summary>
	///Fixed-value outer arc text. Every setter throws NotSupportedException.
	///</summary>
	public class OuterArcTextParameter : IBaseOuterArcTextParameter, IConstantParameter
	{
		/// <summary>
		/// Returns the one DefaultObject. It has Radius 10 and Height 2, so the base class places
		/// the text between circles of radius 10 and 12, and BasePoint 0 puts the base point on the
		/// circle of radius 10.
		/// </summary>
		public static OuterArcTextParameter Create()
		{
			return DefaultObject;
		}
		/// <summary>
		/// Reads the record as HorizontalTextParameter does, plus Radius. Jogging is never read
		/// and always starts as false.
		/// </summary>
		public static OuterArcTextParameter Create(MBData data)
		{
			// The three option bits are read through the wrapper, and the rest come directly from
			// the record. The float to decimal conversions throw OverflowException for NaN,
			// infinity or values too large for decimal.
			var optionWrapper = new OptionWrapper(data.ToMutable());
			return new OuterArcTextParameter(data, data.Power, data.Speed, false, optionWrapper.Reverse, optionWrapper.Pause, data.BasePoint, optionWrapper.Mirrored, (Decimal)data.X, (Decimal)data.Y, data.Text, FontModeExt.ValueOf(data.PrmFl), (Decimal)data.Pitch, (Decimal)data.Height, (Decimal)data.Aspect, (Decimal)data.Radius, (Decimal)data.Angle);
		}
		/// <summary>
		/// Starts from a copy of the original record, so bytes this class does not model are kept.
		/// The calendar and serial flags follow the parsed text.
		/// </summary>
		public override MBData ToSerializable()
		{
			// The option and mode wrappers share newRaw, so their bit changes end up in the MBData
			// built from it at the end.
			var newRaw = raw.ToMutable();
			var optionWrapper = new OptionWrapper(newRaw);
			var modeWrapper = new ModeWrapper(newRaw);
			// The parse serves only to set the calendar and serial bits below; its result is not
			// kept.
			var root = this.ParseText();
			modeWrapper.Calender = root.HasCalendar;
			// The first serial node alone decides. A valid one sets the bit and copies its index
			// into SerialNo. Any other case clears the bit and leaves SerialNo unchanged.
			if(root.HasSerial && root.SerialNodeList[0].SerialNumberIsValid)
			{
				modeWrapper.Serial = true;
				newRaw.SerialNo = (byte)root.SerialNodeList[0].SerialIndexOrNull.Value;
			}
			else
			{
				modeWrapper.Serial = false;
			}
			// Jogging has no write here. The float casts narrow each decimal, so reading the
			// record back can give a rounded value.
			newRaw.Type = (byte)Fields.OuterArcText.Type;
			newRaw.Text = Text;
			newRaw.PrmFl = FontModeExt.ToPrmFl(Font);
			newRaw.Power = Power;
			newRaw.Speed = Speed;
			optionWrapper.Pause = Pause;
			newRaw.BasePoint = BasePoint;
			optionWrapper.Mirrored = Mirrored;
			newRaw.X = (float)X;
			newRaw.Y = (float)Y;
			newRaw.Pitch = (float)Pitch;
			newRaw.Height = (float)Height;
			newRaw.Aspect = (float)Aspect;
			newRaw.Radius = (float)Radius;
			newRaw.Angle = (float)Angle;
			optionWrapper.Reverse = Reverse;
			return new MBData(newRaw);
		}
		/// <summary>
		/// Each getter returns what the constructor stored.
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
		public override Decimal Radius
		{
			get { return constantRadius; }
			set { throw new NotSupportedException(); }
		}
		public override Decimal Angle
		{
			get { return constantAngle; }
			set { throw new NotSupportedException(); }
		}
		/// <summary>
		/// An existing OuterArcTextParameter is returned as the same reference with no copy.
		/// </summary>
		public static OuterArcTextParameter CopyOf(IBaseOuterArcTextParameter copied)
		{
			if(copied is OuterArcTextParameter ret)
			{
				return ret;
			}
			else
			{
				// Other implementations are read once, property by property, into a new snapshot
				// that does not follow later changes to the source.
				return new OuterArcTextParameter(copied);
			}
		}
		/// <summary>
		/// Created once by the static constructor before the class is first used, and shared by
		/// every Create() call.
		/// </summary>
		private static readonly OuterArcTextParameter DefaultObject;
		static OuterArcTextParameter()
		{
			// The horizontal text's defaults around a circle of radius 10.
			DefaultObject = new OuterArcTextParameter(new MBData(), PowerRange.Default, SpeedRange.Default, false, false, false, 0, false, Decimal.Zero, Decimal.One, "Text", default(FontMode), 3.0m, 2.0m, 60m, 10m, Decimal.Zero);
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
		private readonly Decimal constantRadius;
		private readonly Decimal constantAngle;
		/// <summary>
		/// The arguments have the same names as the properties, so in this body the names mean the
		/// arguments, not the overridden getters.
		/// </summary>
		private OuterArcTextParameter(MBData raw, Int16 Power, Int16 Speed, Boolean Jogging, Boolean Reverse, Boolean Pause, Byte BasePoint, Boolean Mirrored, Decimal X, Decimal Y, String Text, FontMode Font, Decimal Pitch, Decimal Height, Decimal Aspect, Decimal Radius, Decimal Angle) : base(raw)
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
			this.constantRadius = Radius;
			this.constantAngle = Angle;
		}
		/// <summary>
		/// Hands copied.raw on, so the snapshot's ToSerializable starts from the source field's
		/// record.
		/// </summary>
		private OuterArcTextParameter(IBaseOuterArcTextParameter copied) : this(copied.raw, copied.Power, copied.Speed, copied.Jogging, copied.Reverse, copied.Pause, copied.BasePoint, copied.Mirrored, copied.X, copied.Y, copied.Text, copied.Font, copied.Pitch, copied.Height, copied.Aspect, copied.Radius, copied.Angle)
		{
		}
	}
}
