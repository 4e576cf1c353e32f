/*
 * Static helpers that test a shape's bounding box against the canvas and work out how far to shift
 * it back inside. The canvas is the lattice size of the machine model from
 * MachineModelNoManager.Get(), read again on each call, with its origin at (0, 0). Edges are taken
 * as left = X, top = Y, right = X + Width and bottom = Y + Height.
 */
using VellaTro.MarkinBox.Sketchbook.Fields;
using VellaTro.MarkinBox.Sketchbook.Communication;
using VellaTro.MarkinBox.Sketchbook.Tables;

namespace VellaTro.MarkinBox.Sketchbook.Validators
{
    public static class Validators
    {
        // ジオメトリの図形が書けるエリア内に収まっているかどうか
        public static bool IsRectangleInCanvas(RectangleArea rect)
        {
            var rectLeft = rect.X;
            var rectTop = rect.Y;
            var rectRight = rectLeft + rect.Width;
            var rectBottom = rectTop + rect.Height;

            var canvasSize = GetCanvasSize();

            // Edges on the canvas border count as inside. Example: on a canvas of 100 x 50, a box
            // at (0, 0) of size 100 x 50 has right 100 and bottom 50, and passes.
            return rectLeft >= 0 && rectRight <= canvasSize.X && rectTop >= 0 && rectBottom <= canvasSize.Y;
        }

        static IntSize2D GetCanvasSize()
        {
            // Lattice X becomes the canvas width and lattice Y its height.
            return new IntSize2D(MachineModelNoManager.Get().LatticeSize().X,
                                 MachineModelNoManager.Get().LatticeSize().Y);
        }

        //エリア外なら移動量を出してそこに動かします
        //データ取得や移動はこのライブラリでは出来ない
        public static Movement GetMovementRectangleIntoCanvas(RectangleArea rect)
        {
            var rectLeft = rect.X;
            var rectTop = rect.Y;
            var rectRight = rectLeft + rect.Width;
            var rectBottom = rectTop + rect.Height;

            var canvasSize = GetCanvasSize();

            // Each result is how far to move the box on that axis to bring it back inside, and
            // stays 0 when it is inside. Example: X = -3 gives X = 3; a right edge 5 past the
            // canvas gives X = -5.
            double resultX = 0;
            double resultY = 0;

            // The left and top checks run after the right and bottom ones. A box that breaks both
            // sides of an axis therefore ends with its left or top edge moved to 0. Example:
            // canvas width 100, X = -10, Width 130: the right check gives -20, then the left check
            // replaces it with 10.
            if (rectRight > canvasSize.X)
            {
                resultX = canvasSize.X - rectRight;
            }
            if (rectBottom > canvasSize.Y)
            {
                resultY = canvasSize.Y - rectBottom;
            }
            if (rectLeft < 0)
            {
                resultX = -rectLeft;
            }
            if (rectTop < 0)
            {
                resultY = -rectTop;
            }

            // Worked out in double, then cast to decimal for Movement.
            return new Movement((decimal)resultX, (decimal)resultY);
        }

        /// <summary>
        /// Fixed pair of axis offsets, set only through the constructor.
        /// </summary>
        public sealed class Movement
        {
            public decimal X { get; }
            public decimal Y { get; }

            public Movement(decimal x, decimal y)
            {
                this.X = x;
                this.Y = y;
            }
        }
    }

}
