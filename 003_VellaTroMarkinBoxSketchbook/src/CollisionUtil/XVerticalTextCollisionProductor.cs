/*
 * Builds the hit-test rectangle of an XVerticalText field from its box size; Create just calls
 * CreatePrecision. The factory transform goes to (X, Y), turns by the negated Angle, then shifts
 * by a BasePoint offset. That offset puts the base point on the matching corner, edge midpoint or
 * centre of the box, whose corners run from (0, 0) to (BoxWidth, BoxHeight).
 */
using static VellaTro.MarkinBox.Sketchbook.Fields.XVerticalText;
using VellaTro.MarkinBox.Sketchbook.Parameters;

namespace VellaTro.MarkinBox.Sketchbook.CollisionUtil
{
    public class XVerticalTextCollisionProductor
    {
        public static ICollision Create(Constant target)
        {
            return CreatePrecision(target);
        }

        public static ICollision CreatePrecision(Constant target)
        {
            var p = target.Parameter;
            var cf = new CollisionFactory();
            cf.Transform.Translate((double)p.X, (double)p.Y);
            cf.Transform.Rotate(-(double)p.Angle);

            // Offsets are held as double and halved with 2d, whereas the horizontal and Y-vertical
            // productors use float. Example: BoxWidth 12, BoxHeight 50 with RightTop gives (-12,
            // 0), so the box spans -12..0 by 0..50.
            double x, y;
            switch (p.BasePoint)
            {
                case BasePointIndex.LeftBottom:
                    x = 0;
                    y = -p.BoxHeight;
                    break;
                case BasePointIndex.LeftMiddle:
                    x = 0;
                    y = -p.BoxHeight / 2d;
                    break;
                case BasePointIndex.LeftTop:
                    x = 0;
                    y = 0;
                    break;

                case BasePointIndex.CenterBottom:
                    x = -p.BoxWidth / 2d;
                    y = -p.BoxHeight;
                    break;
                case BasePointIndex.CenterMiddle:
                    x = -p.BoxWidth / 2d;
                    y = -p.BoxHeight / 2d;
                    break;
                case BasePointIndex.CenterTop:
                    x = -p.BoxWidth / 2d;
                    y = 0;
                    break;

                case BasePointIndex.RightBottom:
                    x = -p.BoxWidth;
                    y = -p.BoxHeight;
                    break;
                case BasePointIndex.RightMiddle:
                    x = -p.BoxWidth;
                    y = -p.BoxHeight / 2d;
                    break;
                case BasePointIndex.RightTop:
                    x = -p.BoxWidth;
                    y = 0;
                    break;
                // Any unlisted BasePoint value uses the LeftBottom offset.
                default:
                    x = 0;
                    y = -p.BoxHeight;
                    break;
            }

            cf.Transform.Translate(x, y);

            // The corners are in box coordinates, going round the box from the local origin.
            var p0 = new Homogeneous2D(0, 0);
            var p1 = new Homogeneous2D(p.BoxWidth, 0);
            var p2 = new Homogeneous2D(p.BoxWidth, p.BoxHeight);
            var p3 = new Homogeneous2D(0, p.BoxHeight);
            return cf.NewConvexRectangle(p0, p1, p2, p3);
        }
    }
}
