/*
 * Holds an inner arc text field whose values are fixed once built. Create(MBData) reads them from
 * a stored record, CopyOf makes a snapshot of any other implementation, and Create() hands out one
 * shared default. ToSerializable goes the other way: it writes the values back onto a copy started
 * from the record kept by the base class, and sets the option bits and the calendar and serial
 * mode bits, which it works out by parsing Text.
 */
using System;

namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
	///<summary>
	///Fixed-value inner arc text. Every setter throws NotSupportedException.
	///</summary>
	public class InnerArcTextParameter : IBaseInnerArcTextParameter, IConstantParameter
	{
		/// <summary>
		/// Every call returns the same DefaultObject instance. Its setters throw, so callers
		/// sharing it cannot change its values through them.
		/// </summary>
		public static InnerArcTextParameter Create()
		{
			return DefaultObject;
		}
		/// <summary>
		/// Reads the record as HorizontalTextParameter does, plus Radius. Jogging is never read
		/// and always starts as false.
		/// </summary>
		public static InnerArcTextParameter Create(MBData data)
		{
			// Reverse, Pause and Mirrored come from the option word through the wrapper; the other
			// values come straight from the record's fields. Each float is converted to decimal,
			// and that conversion throws OverflowException for NaN, infinity or a value beyond
			// decimal's range.
			var optionWrapper = new OptionWrapper(data.ToMutable());
			return new InnerArcTextParameter(data, data.Power, data.Speed, false, optionWrapper.Reverse, optionWrapper.Pause, data.BasePoint, optionWrapper.Mirrored, (Decimal)data.X, (Decimal)data.Y, data.Text, FontModeExt.ValueOf(data.PrmFl), (Decimal)data.Pitch, (Decimal)data.Height, (Decimal)data.Aspect, (Decimal)data.Radius, (Decimal)data.Angle);
		}
		/// <summary>
		/// Starts from a copy of the original record, so bytes this class does not model are kept.
		/// The calendar and serial flags follow the parsed text.
		/// </summary>
		public override MBData ToSerializable()
		{
			// Both wrappers are built over newRaw, so the bit writes below land in the same record
			// as the field writes and are carried into the returned MBData.
			var newRaw = raw.ToMutable();
			var optionWrapper = new OptionWrapper(newRaw);
			var modeWrapper = new ModeWrapper(newRaw);
			// Text is parsed here only to decide the mode bits; the parse result is not kept.
			var root = this.ParseText();
			modeWrapper.Calender = root.HasCalendar;
			// Only the first serial node decides. When it is valid, its index goes into SerialNo.
			// Otherwise the Serial bit is cleared and SerialNo keeps whatever the record held.
			if(root.HasSerial && root.SerialNodeList[0].SerialNumberIsValid)
			{
				modeWrapper.Serial = true;
				newRaw.SerialNo = (byte)root.SerialNodeList[0].SerialIndexOrNull.Value;
			}
			else
			{
				modeWrapper.Serial = false;
			}
			// Jogging is not written. Each decimal is narrowed to float, so a value with more
			// significant digits than a float holds comes back rounded when it is read again
			// through Create(MBData).
			newRaw.Type = (byte)Fields.InnerArcText.Type;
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
		/// Each getter returns the value captured by the constructor; nothing recomputes it later.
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
		/// An existing InnerArcTextParameter is returned as the same reference with no copy.
		/// </summary>
		public static InnerArcTextParameter CopyOf(IBaseInnerArcTextParameter copied)
		{
			if(copied is InnerArcTextParameter ret)
			{
				return ret;
			}
			else
			{
				// Any other implementation is read property by property into a new fixed snapshot
				// at this moment, so later changes to the source are not seen by the copy.
				return new InnerArcTextParameter(copied);
			}
		}
		/// <summary>
		/// Built once in the static constructor, before the class is first used, and shared by
		/// every Create() call.
		/// </summary>
		private static readonly InnerArcTextParameter DefaultObject;
		static InnerArcTextParameter()
		{
			// The horizontal text's defaults on a circle of radius 10.
			DefaultObject = new InnerArcTextParameter(new MBData(), PowerRange.Default, SpeedRange.Default, false, false, false, 0, false, Decimal.Zero, Decimal.One, "Text", default(FontMode), 3.0m, 2.0m, 60m, 10m, Decimal.Zero);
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
		/// The parameter names match the property names, so inside this body they refer to the
		/// arguments and not to the overridden getters.
		/// </summary>
		private InnerArcTextParameter(MBData raw, Int16 Power, Int16 Speed, Boolean Jogging, Boolean Reverse, Boolean Pause, Byte BasePoint, Boolean Mirrored, Decimal X, Decimal Y, String Text, FontMode Font, Decimal Pitch, Decimal Height, Decimal Aspect, Decimal Radius, Decimal Angle) : base(raw)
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
		/// Passes copied.raw on, so ToSerializable on the snapshot starts from the source field's
		/// record.
		/// </summary>
		private InnerArcTextParameter(IBaseInnerArcTextParameter copied) : this(copied.raw, copied.Power, copied.Speed, copied.Jogging, copied.Reverse, copied.Pause, copied.BasePoint, copied.Mirrored, copied.X, copied.Y, copied.Text, copied.Font, copied.Pitch, copied.Height, copied.Aspect, copied.Radius, copied.Angle)
		{
		}
	}
}
