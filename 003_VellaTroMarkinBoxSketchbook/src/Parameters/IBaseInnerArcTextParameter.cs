/*
 * Describes text set along a circular arc, holding the horizontal text settings plus a Radius, and
 * computes the axis-aligned area the arc covers. The text fills a ring between Radius − Height and
 * Radius; its arc length, Pitch × (elements − 1) + Width, divided by Radius gives the angle it
 * spans. CalcBoundingBox turns Angle into a start angle and shifts it by the base point's column.
 * It bounds that piece of ring, or the whole circle once the span exceeds a full turn, around the
 * circle's centre, then moves the box so the base point lands at (X, Y).
 */
using System;
using System.Linq;
using VellaTro.MarkinBox.Sketchbook.Fields;
using VellaTro.MarkinBox.Sketchbook.UnitConverter;
using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
	public abstract class IBaseInnerArcTextParameter : IParameter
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
		public abstract Decimal Radius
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
		public RectangleArea Bounds
		{
			get
			{
				return CalcBoundingBox();
			}
		}
		///<summary>
		///引数からパースされた <seealso cref="RootFieldTextNode"/> を得ます。
		///</summary>
		public RootFieldTextNode ParseText()
		{
			return FieldTextParser.ParseText(Text);
		}
		private Int32 Count()
		{
			return ParseText().ElementCount();
		}
		public Decimal Width
		{
			get
			{
				return Height * (Aspect / 100m);
			}
		}
		///<summary>
		///内円の半径
		///</summary>
		public Single InnerRadius
		{
			get
			{
				// Example: Radius 10 and Height 2 give 8; a Height above Radius makes it negative.
				return (Single)Radius - (Single)Height;
			}
		}
		///<summary>
		///外円 (この外円が原点との距離として直接的に指定される) の半径
		///</summary>
		public Single OuterRadius
		{
			get
			{
				return (Single)Radius;
			}
		}
		///<summary>
		///外円の弧の長さ
		///</summary>
		public Single OuterTextLength
		{
			get
			{
				// Same spacing rule as horizontal text, measured along the outer circle: Pitch 3,
				// Width 1.2 and 4 elements give 10.2.
				return (Single)Pitch * ((float)Count() - 1.0f) + (Single)Width;
			}
		}
		///<summary>
		///ベースポイントと円の中心との距離
		///</summary>
		public Single DistanceBetweenBasePointAndCircleCenter
		{
			get
			{
				// The base point's row sets its distance from the centre: with Radius 10 and
				// Height 2, row 0 (and any value above 8) gives the inner radius 8, row 1 the
				// middle 9, row 2 the outer 10.
				switch(BasePoint)
				{
				case 1:
				case 4:
				case 7:
					return (Single)Radius - (Single)Height/2.0f;
				case 2:
				case 5:
				case 8:
					return (Single)Radius;
				case 0:
				case 3:
				case 6:
				default:
					return (Single)Radius - (Single)Height;
				}
			}
		}
		///<summary>
		///回転を加味した範囲境界
		///</summary>
		public RectangleArea CalcBoundingBox()
		{
			var startRad =  -Degrees.ToRadians((Double)Angle);
			// Span in radians: 10.2 along a radius of 10 gives 1.02. A zero radius gives infinity
			// or NaN, which fails the test below and falls back to the circle box.
			var phaseRad = OuterTextLength / OuterRadius;
			// As in the collision, the base point's column places the arc: a left one (0 to 2)
			// starts it at the base point, a centre one centres it there, a right one ends it there.
			if(BasePoint < 9) startRad -= phaseRad * (BasePoint / 3) / 2;
			var range = Math.Abs(phaseRad) <= 2 * Math.PI
				? PieceOfTorusBoundingBox(startRad, phaseRad)
				: CircleBoundingBox();
			// The box so far is centred on the circle's centre; offset runs from that centre to
			// the base point, so subtracting it and adding (X, Y) puts the base point at (X, Y).
			var offset = new Position2D(new Homogeneous2D(0, -DistanceBetweenBasePointAndCircleCenter).Rotate(-(Double)Angle));
			return new RectangleArea(range.X - offset.X + (Double)X, range.Y - offset.Y + (Double)Y, range.Width, range.Height);
		}
		private RectangleArea PieceOfTorusBoundingBox(Double startRad, Double phaseRad)
		{
			// Each side starts at its opposite extreme and is set to ±Radius only when the arc
			// passes through that direction.
			var maxX = Double.MinValue;
			var maxY = Double.MinValue;
			var minX = Double.MaxValue;
			var minY = Double.MaxValue;
			// 円の4つの象限のうち、該当しているものを調べる
			if(Contains(startRad, phaseRad, 0.5*Math.PI))
			{
				maxX = (Double)Radius;
			}
			if(Contains(startRad, phaseRad, 1.0*Math.PI))
			{
				maxY = (Double)Radius;
			}
			if(Contains(startRad, phaseRad, 1.5*Math.PI))
			{
				minX = -(Double)Radius;
			}
			if(Contains(startRad, phaseRad, 0.0*Math.PI))
			{
				minY = -(Double)Radius;
			}
			// The arc's two ends on both circles are added, since when no cardinal direction is
			// crossed these four points alone fix the box.
			var iR = InnerRadius;
			var oR = OuterRadius;
			var unit = FamousVectors.XEntity.OfHomogeneous2D;
			var inner = unit.Scale(iR, iR);
			var outer = unit.Scale(oR, oR);
			// 円弧の端の4点を処理
			var points = new[]
			{
				inner.Rotate(Radians.ToDegrees(startRad-0.5*Math.PI)).ToCartesian(),
				inner.Rotate(Radians.ToDegrees(startRad+phaseRad - 0.5 * Math.PI)).ToCartesian(),
				outer.Rotate(Radians.ToDegrees(startRad-0.5*Math.PI)).ToCartesian(),
				outer.Rotate(Radians.ToDegrees(startRad+phaseRad - 0.5 * Math.PI)).ToCartesian(),
			};
			foreach(var pt in points)
			{
				maxX = Math.Max(pt.X, maxX);
				maxY = Math.Max(pt.Y, maxY);
				minX = Math.Min(pt.X, minX);
				minY = Math.Min(pt.Y, minY);
			}
			return new RectangleArea(minX, minY, maxX-minX, maxY-minY);
		}
		private RectangleArea CircleBoundingBox()
		{
			var maxX = (Double)Radius;
			var maxY = (Double)Radius;
			var minX = -(Double)Radius;
			var minY = -(Double)Radius;
			return new RectangleArea(minX, minY, maxX-minX, maxY-minY);
		}
		private static Double NormalizeAngles(double rad)
		{
			// Wraps any angle into [0, 2π): −0.5π becomes 1.5π, and 7 becomes about 0.717.
			return rad - Math.Floor(rad / (2 * Math.PI)) * 2 * Math.PI;
		}
		///<summary>
		///正規化された角度を用いて、0度<phase>度の角度の間に指定された角度があるかどうか判定
		///</summary>
		private static Boolean Contains(double startRad, double phase, double targetAngleRad)
		{
			// True when the target lies within the span measured forward from startRad: start
			// −0.25π, span 0.5π and target 0 give 0.25π ≤ 0.5π. A negative span never matches.
			return NormalizeAngles(targetAngleRad-startRad) <= phase;
		}
		///<summary>
		///引数でインスタンスの初期化を行います。
		///</summary>
		///<param name="raw">このパラメータに対応した中身のオブジェクト</param>
		///<remark>引数の有効性の検査は行いません。</remark>
		protected IBaseInnerArcTextParameter(MBData raw)
		{
			this.raw = raw;
		}
		public ValidationResult Validate()
		{
			return InnerArcTextValidator.Validate(this);
		}
	}
}
