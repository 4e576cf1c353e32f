/*
 * Describes a QR code shape by its marking settings, position, text, size and rotation, and keeps
 * the raw MBData it was built from, while subclasses supply the storage for each value and the
 * serialized form. The bounding box is derived fresh on each request. A square of side Height is
 * placed around the origin according to BasePoint, moved to (X, Y) and turned by -Angle, and the
 * axis-aligned box spanning its corners is returned. Validation goes to QrCodeValidator and text
 * parsing to FieldTextParser, both reading the current property values.
 */
using System;
using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    /// <summary>
    /// QRコード図形用のパラメータです
    /// </summary>
    public abstract class IBaseQrCodeParameter
        : IParameter
    {
        /// <summary>
        /// 生データ
        /// </summary>
        public readonly MBData raw;

        /// <summary>
        /// 出力時の出力量
        /// </summary>
        public abstract short Power { get; set; }

        /// <summary>
        /// 出力時のヘッドの移動速度
        /// </summary>
        public abstract short Speed { get; set; }

        /// <summary>
        /// 出力時のジョギング
        /// </summary>
        public abstract bool Jogging { get; set; }

        /// <summary>
        /// 出力時のリバース
        /// </summary>
        public abstract bool Reverse { get; set; }

        /// <summary>
        /// 出力時のポーズ
        /// </summary>
        public abstract bool Pause { get; set; }

        /// <summary>
        /// 図形の基準点
        /// </summary>
        public abstract byte BasePoint { get; set; }

        /// <summary>
        /// 図形を反転しているか
        /// </summary>
        public abstract bool Mirrored { get; set; }

        /// <summary>
        /// 図形のx座標
        /// </summary>
        public abstract decimal X { get; set; }

        /// <summary>
        /// 図形のy座標
        /// </summary>
        public abstract decimal Y { get; set; }

        /// <summary>
        /// 図形の文字列
        /// </summary>
        public abstract string Text { get; set; }

        /// <summary>
        /// 図形の高さ
        /// </summary>
        public abstract decimal Height { get; set; }

        /// <summary>
        /// 図形の回転度
        /// </summary>
        public abstract decimal Angle { get; set; }

        /// <summary>
        /// 生データを返す
        /// </summary>
        /// <returns></returns>
        public abstract MBData ToSerializable();

        /// <summary>
        /// Not cached: every read recomputes from the current X, Y, Height, Angle and BasePoint, so
        /// it follows later property changes.
        /// </summary>
        public RectangleArea Bounds
        {
            get => CalcBoundingBox();
        }

        public RootFieldTextNode ParseText()
            => FieldTextParser.ParseTextWithoutLogo(Text);

        public RectangleArea CalcBoundingBox()
        {
            // Corners are already in outer coordinates, so the min/max below gives the
            // axis-aligned box that encloses the rotated square.
            Position2D[] corners = CalcCornerPoints();
            // Extremes start at the opposite ends so the first corner overwrites all four.
            double maxX = double.MinValue, maxY = double.MinValue,
                minX = double.MaxValue, minY = double.MaxValue;
            foreach (Position2D position in corners)
            {
                maxX = Math.Max(position.X, maxX);
                maxY = Math.Max(position.Y, maxY);
                minX = Math.Min(position.X, minX);
                minY = Math.Min(position.Y, minY);
            }
            // Width and height are spans between extremes, so they are never negative; for example
            // Angle 0, X 5, Y 5, Height 10, BasePoint 4 gives the box (0, 0, 10, 10).
            return new RectangleArea(minX, minY, maxX - minX, maxY - minY);
        }

        private Position2D[] CalcCornerPoints()
        {
            // Translate comes before Rotate so that the square turns about the base point, which
            // lands on (X, Y).
            MatrixContext context = new MatrixContext();
            context.Translate((double)X, (double)Y);
            context.Rotate(-(double)Angle);
            return CreateRectangle().ApplyTransform(context);
        }

        private RectangleArea CreateRectangle()
        {
            // Width is taken from Height as well, so the shape is always treated as a square.
            double width = (double)Height,
                height = (double)Height;
            double x;
            // BasePoint / 3 picks the horizontal anchor: 0 to 2 put the left edge on the origin, 3
            // to 5 the centre and 6 to 8 the right edge.
            switch (BasePoint)
            {
                case 3:
                case 4:
                case 5:
                    x = -width / 2;
                    break;
                case 6:
                case 7:
                case 8:
                    x = -width;
                    break;
                case 0:
                case 1:
                case 2:
                // Values above 8 fall through to the defaults here and below, so they behave like
                // BasePoint 2.
                default:
                    x = 0;
                    break;
            }
            double y;
            // BasePoint % 3 picks the vertical anchor: remainder 0 puts y at -height, 1 at
            // -height/2 and 2 at 0; for example BasePoint 4 with Height 10 gives the square (-5,
            // -5, 10, 10).
            switch (BasePoint)
            {
                case 0:
                case 3:
                case 6:
                    y = -height;
                    break;
                case 1:
                case 4:
                case 7:
                    y = -height / 2;
                    break;
                case 2:
                case 5:
                case 8:
                default:
                    y = 0;
                    break;
            }
            return new RectangleArea(x, y, width, height);
        }
        
        protected IBaseQrCodeParameter(MBData raw)
        {
            // raw is readonly, so the value given here is the only one it ever holds.
            this.raw = raw;
        }

        /// <summary>
        /// 図形のパラメータを検証する
        /// </summary>
        /// <returns></returns>
        public ValidationResult Validate() => QrCodeValidator.Validate(this);
    }
}
