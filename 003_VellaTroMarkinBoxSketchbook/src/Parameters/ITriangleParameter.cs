/*
 * Models a right-triangle parameter sized like the rectangle one by Height and Aspect, with HornX
 * as an extra x position in the box's local frame. CreateRectangle places the box around the base
 * point and widens it to take in HornX. CalcCornerPoints then moves and rotates the box to (X, Y)
 * and Angle, and CalcBoundingBox, read through Bounds, takes the axis-aligned extent.
 * TriangleParameter is the immutable implementation. Its Create(MBData) reads edges and HornX from
 * a stored record, and ToSerializable shifts X and Y by the base point before writing edges over a
 * copy of the raw record.
 */
using System;
using System.Linq;

using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    /// <summary>
    /// 三角パラメータクラスの基本実装クラスです。
    /// </summary>
    public abstract class IBaseTriangleParameter : IParameter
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
        /// Recomputed from the current property values on each read.
        /// </summary>
        public RectangleArea Bounds => CalcBoundingBox();

        #region ITriangleParameter property

        public abstract short Power { get; set; }

        public abstract short Speed { get; set; }

        public abstract bool Jogging { get; set; }

        public abstract bool Reverse { get; set; }

        public abstract bool Pause { get; set; }

        public abstract byte BasePoint { get; set; }

        public abstract decimal X { get; set; }

        public abstract decimal Y { get; set; }

        /// <summary>
        /// 直角三角形の長方形以外の頂点のX座標。
        /// Y座標はTriangleParameter.Yと同じです。
        /// </summary>
        public abstract decimal HornX { get; set; }

        public abstract decimal Height { get; set; }

        public abstract decimal Aspect { get; set; }

        public abstract decimal Angle { get; set; }

        #endregion

        public abstract MBData ToSerializable();

        #region ITriangleParameter property

        public decimal Width
        {
            get
            {
                // Aspect is a percentage of Height: Height 20 with Aspect 50 gives Width 10.
                return Height * Aspect / 100;
            }
        }

        #endregion

        #region TriangleParameter method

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
            // The result spans the transformed corners of the widened box from CreateRectangle, so
            // it also covers the HornX position.
            return new RectangleArea(minX, minY, maxX - minX, maxY - minY);
        }

        /// <summary>
        /// The box is placed at (X, Y) and rotated by the negated Angle. Reordering the two calls
        /// or dropping the negation would move every corner.
        /// </summary>
        private Position2D[] CalcCornerPoints()
        {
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
            // Same nine-way mapping as the rectangle: BasePoint / 3 gives the x offset 0, -Width/2
            // or -Width. Values above 8 act like BasePoint 2.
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
            // BasePoint % 3 gives -Height, -Height/2 or 0. With -Height, (X, Y) lies on the
            // maximum-y edge of the unrotated box.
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
            // HornX is compared with offsetX, so it is read in the same local frame as the box,
            // before translation and rotation. If HornX lies outside the box, the box is stretched
            // to reach it. For Width 10 at offsetX 0: HornX -3 gives offsetX -3 and width 13,
            // HornX 15 gives width 15, and HornX 4 leaves the box unchanged.
            var horn = (double)HornX;
            if(horn < offsetX) // 直角が左側にある。
            {
                // Width grows first, using the old offsetX, and only then does the left edge move
                // to the horn.
                width = width + offsetX - horn;
                offsetX = horn;
            }
            else if(horn > offsetX + width) // 直角が右側にある。
            {
                width = horn - offsetX;
            }
            return new RectangleArea(offsetX, offsetY, width, height);
        }

        #endregion

        #region IBaseTriangleParameter method

        /// <summary>
        /// raw is kept by reference; ToSerializable writes over a mutable copy of it.
        /// </summary>
        protected IBaseTriangleParameter(MBData raw)
        {
            this.raw = raw;
        }

        /// <summary>
        /// このインスタンスが委譲する TriangleValidator(static クラス!) のメソッドを呼び出し、この型のパラメータの値の単項検証を行います。
        /// </summary>
        public ValidationResult Validate()
        {
            return TriangleValidator.Validate(this);
        }

        #endregion
    }

    /// <summary>
    /// 固定した値を格納する三角パラメータクラスです。
    /// </summary>
    public class TriangleParameter : IBaseTriangleParameter, IConstantParameter
    {
        /// <summary>
        /// Returns the shared default instance; sharing works because every setter throws.
        /// </summary>
        public static TriangleParameter Create()
        {
            return DefaultObject;
        }

        /// <summary>
        /// Height is Y - Pitch and width is the Height field minus X. For X 0, Height field 8, Y 10
        /// and Pitch 6, aspect is 100 × 8 / 4 = 200; height 0 gives aspect 100. HornX is taken
        /// straight from the stored Aspect field.
        /// </summary>
        public static TriangleParameter Create(MBData data)
        {
            decimal height = (decimal)(data.Y - data.Pitch);
            decimal width = (decimal)(data.Height - data.X);
            decimal aspect;
            if(height == 0)
            {
                aspect = 100;
            }
            else
            {
                aspect = 100 * width / height;
            }
            var hornX = (decimal)data.Aspect;
            // Pause is the only option read back, from a mutable copy; Jogging and Reverse are
            // fixed to false.
            OptionWrapper options = new OptionWrapper(data.ToMutable());
            // The new instance goes through FileTriangleParameter.ToAppParameter. CopyOf keeps the
            // result when it is already a TriangleParameter and otherwise snapshots it.
            return CopyOf(new FileTriangleParameter(new TriangleParameter(data, data.Power, data.Speed, false, false, options.Pause, data.BasePoint, (decimal)data.X, (decimal)data.Y, hornX, height, aspect, (decimal)data.Angle)).ToAppParameter());
        }

        /// <summary>
        /// Unlike RectangleParameter, this writes directly, with no pass through a
        /// FileTriangleParameter conversion.
        /// </summary>
        public override MBData ToSerializable()
        {
            decimal sizeX = Width;
            var target = raw.ToMutable();
            OptionWrapper options = new OptionWrapper(target);
            ModeWrapper modes = new ModeWrapper(target);
            decimal targetX, targetY;
            // The stored X is the minimum-x edge of the unrotated box, so the base-point offset is
            // undone. For X 10 and Width 8, BasePoint 3 to 5 give 6 and BasePoint 6 to 8 give 2.
            switch (BasePoint)
            {
                case 3:
                case 4:
                case 5:
                    targetX = X - sizeX / 2;
                    break;
                case 6:
                case 7:
                case 8:
                    targetX = X - sizeX;
                    break;
                case 0:
                case 1:
                case 2:
                default:
                    targetX = X;
                    break;
            }
            // The stored Y is the maximum-y edge. Remainder 0 already sits there, remainder 1 adds
            // Height/2, and remainder 2 or an out-of-range value adds Height. With Y 20, Height 6
            // and BasePoint 4, this gives 23.
            switch (BasePoint)
            {
                case 0:
                case 3:
                case 6:
                    targetY = Y;
                    break;
                case 1:
                case 4:
                case 7:
                    targetY = Y + Height / 2;
                    break;
                case 2:
                case 5:
                case 8:
                default:
                    targetY = Y + Height;
                    break;
            }

            target.X = (float)targetX;
            target.Y = (float)targetY;
            // Edges follow from the shifted origin: targetX 6, Width 8, targetY 23 and Height 6
            // give a Height field of 14 and a Pitch of 17. The float casts can lose precision.
            target.Height = (float)(targetX + sizeX);
            target.Pitch = (float)(targetY - Height);
            // The Aspect field carries the horn position as the unshifted X plus HornX, not
            // targetX plus HornX.
            target.Aspect = (float)(X + HornX);
            target.Type = (byte)Fields.Triangle.Type;
            target.Power = Power;
            target.Speed = Speed;
            options.Pause = Pause;
            target.BasePoint = BasePoint;
            target.Angle = (float)Angle;
            modes.Triangle = true;

            return new MBData(target);
        }

        private static readonly TriangleParameter DefaultObject;

        private readonly short constantPower;
        private readonly short constantSpeed;
        private readonly bool constantJogging;
        private readonly bool constantReverse;
        private readonly bool constantPause;
        private readonly byte constantBasePoint;
        private readonly decimal constantX;
        private readonly decimal constantY;
        private readonly decimal constantHornX;
        private readonly decimal constantHeight;
        private readonly decimal constantAspect;
        private readonly decimal constantAngle;

        static TriangleParameter()
        {
            // Default values: BasePoint 0 at the origin, Height 1 and Aspect 100 (Width 1), no
            // rotation. HornX is 0.5, inside the box, so the bounding box is not widened.
            DefaultObject = new TriangleParameter(new MBData(), PowerRange.Default, SpeedRange.Default, false, false, false, 0, decimal.Zero, decimal.Zero, 5.0m / 10, decimal.One, 100, decimal.Zero);
        }

        private TriangleParameter(MBData raw, short Power, short Speed, bool Jogging, bool Reverse, bool Pause, byte BasePoint, decimal X, decimal Y, decimal HornX, decimal Height, decimal Aspect, decimal Angle) : base(raw)
        {
            constantPower = Power;
            constantSpeed = Speed;
            constantJogging = Jogging;
            constantReverse = Reverse;
            constantPause = Pause;
            constantBasePoint = BasePoint;
            constantX = X;
            constantY = Y;
            constantHornX = HornX;
            constantHeight = Height;
            constantAspect = Aspect;
            constantAngle = Angle;
        }
        /// <summary>
        /// Snapshots each value, HornX included; raw is shared by reference.
        /// </summary>
        private TriangleParameter(IBaseTriangleParameter copied) : this(copied.raw, copied.Power, copied.Speed, copied.Jogging, copied.Reverse, copied.Pause, copied.BasePoint, copied.X, copied.Y, copied.HornX, copied.Height, copied.Aspect, copied.Angle)
        {
        }

        /// <summary>
        /// 与えたインスタンスの値をそれぞれ代入して初期化した直角三角形パラメータインスタンスを作成して返します。
        /// 与えた引数がすでに直角三角形パラメータであった場合は、その参照を丸ごと返却します。
        /// </summary>
        public static TriangleParameter CopyOf(IBaseTriangleParameter copied)
        {
            // The same reference is returned because a TriangleParameter's values cannot change
            // after construction.
            if (copied is TriangleParameter queried)
            {
                return queried;
            }
            else
            {
                return new TriangleParameter(copied);
            }
        }

        #region TriangleParameter properties

        public override short Power
        {
            get
            {
                return constantPower;
            }
            // Every setter throws NotSupportedException, so a different value requires building a
            // new instance.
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

        public override decimal HornX
        {
            get
            {
                return constantHornX;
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
