/*
 * Models a rectangle parameter sized by Height and Aspect, placed at (X, Y) by a nine-way
 * BasePoint and rotated by Angle. CreateRectangle builds the unrotated box relative to the base
 * point, CalcCornerPoints moves and rotates it, and CalcBoundingBox, which Bounds calls on every
 * read, takes the axis-aligned extent of the corners. RectangleParameter is the immutable
 * implementation. Its Create(MBData) turns stored edge coordinates into height and aspect, and
 * ToSerializable writes them back as edges over a mutable copy of the raw record the instance was
 * built from.
 */
using System;
using System.Linq;

using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    /// <summary>
    /// 四角パラメータクラスの基本実装クラスです。
    /// </summary>
    /// <remarks>
    /// このクラスは動作します（未実装部分が存在しません）。
    /// </remarks>
    public abstract class IBaseRectangleParameter : IParameter
    {
        /// <summary>
        /// 物理値を同期するために**使われることがある**、
        /// 意味づけされていない生のパラメータデータの参照。
        /// </summary>
        /// <remarks>
        /// このフィールドの値を直接自分で変更してはいけません!!!
        /// </remarks>
        public readonly MBData raw;

        /// <summary>
        /// Recomputed from the current property values on every read; nothing is cached.
        /// </summary>
        public RectangleArea Bounds => CalcBoundingBox();

        #region IParameter property

        public abstract short Power { get; set; }

        public abstract short Speed { get; set; }

        public abstract bool Jogging { get; set; }

        public abstract bool Reverse { get; set; }

        public abstract bool Pause { get; set; }

        public abstract byte BasePoint { get; set; }

        public abstract decimal X { get; set; }

        public abstract decimal Y { get; set; }

        public abstract decimal Height { get; set; }

        public abstract decimal Aspect { get; set; }

        public abstract decimal Angle { get; set; }

        #endregion

        public abstract MBData ToSerializable();

        #region IBaseRectangleParameter property

        public decimal Width
        {
            get
            {
                // Aspect is a percentage of Height: Height 20 with Aspect 150 gives Width 30, and
                // Aspect 100 gives a square.
                return Height * Aspect / 100;
            }
        }

        #endregion

        public RectangleArea CalcBoundingBox()
        {
            Position2D[] corners = CalcCornerPoints();
            // Each extreme starts at the opposite limit, so the first corner sets all four.
            double maxX = double.MinValue, maxY = double.MinValue, minX = double.MaxValue, minY = double.MaxValue;
            foreach(var position in corners)
            {
                maxX = Math.Max(position.X, maxX);
                maxY = Math.Max(position.Y, maxY);
                minX = Math.Min(position.X, minX);
                minY = Math.Min(position.Y, minY);
            }
            // Width and height are the spans between the extremes, so the box encloses every
            // transformed corner.
            return new RectangleArea(minX, minY, maxX - minX, maxY - minY);
        }

        public Position2D[] CalcCornerPoints()
        {
            // The local rectangle from CreateRectangle has the base point at its origin.
            // Translating to (X, Y) and rotating by the negated Angle place it. Reordering the two
            // calls or dropping the negation would move every corner.
            var transform = new MatrixContext();
            transform.Translate((double)X, (double)Y);
            transform.Rotate(-(double)Angle);
            return CreateRectangle().ApplyTransform(transform);
        }

        private RectangleArea CreateRectangle()
        {
            double offsetX, offsetY;
            double width = (double)Width;
            double height = (double)Height;
            // BasePoint / 3 picks the x offset: 0 puts (X, Y) on the minimum-x edge, 1 on the
            // centre and 2 on the maximum-x edge. For Width 10, Height 4 and BasePoint 4, the two
            // switches give offsets (-5, -2), which centres the box. Values above 8 fall to
            // default and act like BasePoint 2.
            switch (BasePoint)
            {
                case 3:
                case 4:
                case 5:
                    offsetX = -width / 2d;
                    break;
                case 6:
                case 7:
                case 8:
                    offsetX = -width;
                    break;
                case 0:
                case 1:
                case 2:
                default:
                    offsetX = +0d;
                    break;
            }
            // BasePoint % 3 picks the y offset. Remainder 0 makes the box span -Height to 0, so
            // (X, Y) lies on the maximum-y edge; remainder 1 puts it on the middle and remainder 2
            // on the minimum-y edge.
            switch (BasePoint)
            {
                case 0:
                case 3:
                case 6:
                    offsetY = -height;
                    break;
                case 1:
                case 4:
                case 7:
                    offsetY = -height / 2d;
                    break;
                case 2:
                case 5:
                case 8:
                default:
                    offsetY = +0d;
                    break;
            }
            return new RectangleArea(offsetX, offsetY, width, height);
        }

        /// <summary>
        /// raw is kept by reference, not copied. ForceToSerializable starts from a mutable copy of
        /// it, so stored fields this class does not model carry into the output.
        /// </summary>
        protected IBaseRectangleParameter(MBData raw)
        {
            this.raw = raw;
        }

        /// <summary>
        /// このインスタンスが委譲する RectangleValidator(static クラス!) のメソッドを呼び出し、この型のパラメータの値の単項検証を行います。
        /// </summary>
        public ValidationResult Validate()
        {
            return RectangleValidator.Validate(this);
        }
    }

    /// <summary>
    /// 固定した値を格納する長方形パラメータクラスです。
    /// </summary>
    public class RectangleParameter : IBaseRectangleParameter, IConstantParameter
    {
        /// <summary>
        /// Returns the one shared default instance; sharing works because every setter throws.
        /// </summary>
        public static RectangleParameter Create()
        {
            return DefaultObject;
        }

        /// <summary>
        /// Stored records keep edges, not sizes: the Height field holds X + Width and Pitch holds Y
        /// - Height, the reverse of ForceToSerializable. For X 10, Height field 40, Y 50 and Pitch
        /// 30, this gives width 30, height 20 and aspect 150. Height 0 falls back to aspect 100
        /// instead of dividing by zero.
        /// </summary>
        public static RectangleParameter Create(MBData data)
        {
            decimal width = (decimal)(data.Height - data.X);
            decimal height = (decimal)(data.Y - data.Pitch);
            decimal aspect;
            if(height == 0)
            {
                aspect = 100;
            }
            else
            {
                aspect = 100 * width / height;
            }
            // Pause is the only option read back, from a mutable copy; Jogging and Reverse are
            // fixed to false.
            OptionWrapper options = new OptionWrapper(data.ToMutable());
            // The new instance passes through FileRectangleParameter and its ToAppParameter
            // result. CopyOf keeps that result as is when it is already a RectangleParameter and
            // otherwise snapshots it.
            return CopyOf(new FileRectangleParameter(new RectangleParameter
                (data, data.Power, data.Speed, false, false, options.Pause, data.BasePoint, (decimal)data.X, (decimal)data.Y, height, aspect, (decimal)data.Angle)).ToAppParameter());
        }

        public override MBData ToSerializable()
        {
            // Conversion passes through FileRectangleParameter first, and the writing is done by
            // the RectangleParameter that Unwrap returns.
            return FileRectangleParameter.FromAppParameter(this).Unwrap.ForceToSerializable();
        }

        private MBData ForceToSerializable()
        {
            // Starting from a copy of raw keeps every field not written below at its stored value,
            // including Jogging and Reverse.
            var target = raw.ToMutable();
            OptionWrapper options = new OptionWrapper(target);
            ModeWrapper modes = new ModeWrapper(target);

            target.X = (float)X;
            target.Y = (float)Y;
            // The Height field gets the far x edge and Pitch the near y edge, which Create(MBData)
            // turns back into width and height. The decimal to float casts can lose precision on
            // that round trip.
            target.Height = (float)(X + Width);
            target.Pitch = (float)(Y - Height);
            target.Type = (byte)Fields.Rectangle.Type;
            target.Power = Power;
            target.Speed = Speed;
            options.Pause = Pause;
            target.BasePoint = BasePoint;
            target.Angle = (float)Angle;
            modes.RectangleLineTriangle = true;

            return new MBData(target);
        }

        private static readonly RectangleParameter DefaultObject;

        private readonly short constantPower;
        private readonly short constantSpeed;
        private readonly bool constantJogging;
        private readonly bool constantReverse;
        private readonly bool constantPause;
        private readonly byte constantBasePoint;
        private readonly decimal constantX;
        private readonly decimal constantY;
        private readonly decimal constantHeight;
        private readonly decimal constantAspect;
        private readonly decimal constantAngle;

        static RectangleParameter()
        {
            // Default values: BasePoint 0 at the origin, Height 1 and Aspect 100 (a 1 by 1
            // square), no rotation, and an empty MBData as raw.
            DefaultObject = new RectangleParameter(new MBData(), PowerRange.Default, SpeedRange.Default, false, false, false, 0, decimal.Zero, decimal.Zero, decimal.One, 100, decimal.Zero);
        }

        private RectangleParameter(MBData raw, short Power, short Speed, bool Jogging, bool Reverse, bool Pause, byte BasePoint, decimal X, decimal Y, decimal Height, decimal Aspect, decimal Angle) : base(raw)
        {
            constantPower = Power;
            constantSpeed = Speed;
            constantJogging = Jogging;
            constantReverse = Reverse;
            constantPause = Pause;
            constantBasePoint = BasePoint;
            constantX = X;
            constantY = Y;
            constantHeight = Height;
            constantAspect = Aspect;
            constantAngle = Angle;
        }
        /// <summary>
        /// Snapshots each value of another implementation; raw is shared by reference.
        /// </summary>
        private RectangleParameter(IBaseRectangleParameter copied) : this(copied.raw, copied.Power, copied.Speed, copied.Jogging, copied.Reverse, copied.Pause, copied.BasePoint, copied.X, copied.Y, copied.Height, copied.Aspect, copied.Angle)
        {
        }

        /// <summary>
        /// 与えたインスタンスの値をそれぞれ代入して初期化した四角パラメータインスタンスを作成して返します。
        /// 与えた引数がすでに四角パラメータであった場合は、その参照を丸ごと返却します。
        /// </summary>
        public static RectangleParameter CopyOf(IBaseRectangleParameter copied)
        {
            // The same reference is returned because a RectangleParameter's values cannot change
            // after construction.
            if (copied is RectangleParameter queried)
            {
                return queried;
            }
            else
            {
                return new RectangleParameter(copied);
            }
        }

        #region IParameter properties

        public override short Power
        {
            get
            {
                return constantPower;
            }
            // Every setter throws NotSupportedException, so a different value needs a new
            // instance.
            set => throw new NotSupportedException();
        }

        public override short Speed
        {
            get
            {
                return constantSpeed;
            }
            set => throw new NotSupportedException();
        }

        public override bool Jogging
        {
            get
            {
                return constantJogging;
            }
            set => throw new NotSupportedException();
        }

        public override bool Reverse
        {
            get
            {
                return constantReverse;
            }
            set => throw new NotSupportedException();
        }

        public override bool Pause
        {
            get
            {
                return constantPause;
            }
            set => throw new NotSupportedException();
        }

        public override byte BasePoint
        {
            get
            {
                return constantBasePoint;
            }
            set => throw new NotSupportedException();
        }

        public override decimal X
        {
            get
            {
                return constantX;
            }
            set => throw new NotSupportedException();
        }

        public override decimal Y
        {
            get
            {
                return constantY;
            }
            set => throw new NotSupportedException();
        }

        public override decimal Height
        {
            get
            {
                return constantHeight;
            }
            set => throw new NotSupportedException();
        }

        public override decimal Aspect
        {
            get
            {
                return constantAspect;
            }
            set => throw new NotSupportedException();
        }

        public override decimal Angle
        {
            get
            {
                return constantAngle;
            }
            set => throw new NotSupportedException();
        }

        #endregion
    }
}
