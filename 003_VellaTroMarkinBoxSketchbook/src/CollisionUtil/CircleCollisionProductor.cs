/*
 * Turns a circle field into a sampled polygon in world coordinates. The factory's transform is
 * first moved to the base point (X, Y). The centre is then offset from that point by the
 * base-point column and row, so the base point lands where BasePoint says on the circle. Create
 * just calls CreatePrecision.
 */
using static VellaTro.MarkinBox.Sketchbook.Fields.Circle;
using VellaTro.MarkinBox.Sketchbook.Parameters;

namespace VellaTro.MarkinBox.Sketchbook.CollisionUtil
{
    public class CircleCollisionProductor
    {
        public static ICollision Create(Constant target)
        {
            return CreatePrecision(target);
        }

        public static ICollision CreatePrecision(Constant target)
        {
            var p = target.Parameter;

            var cf = new CollisionFactory();
            // This must come before NewCircle, which maps points through the transform as it
            // stands at that call.
            cf.Transform.Translate((double)p.X, (double)p.Y);

            return cf.NewCircle(GetCircleCenterFromBasePoint(p), (double)p.Radius);
        }

        static Homogeneous2D GetCircleCenterFromBasePoint(CircleParameter p)
        {
            var r = (double)p.Radius;
            double centerX, centerY;
            // With a left base point, the circle lies to its right, so the centre is one radius
            // past it. Example: radius 5 and LeftBottom give local centre (5, -5), which is world
            // (X + 5, Y - 5).
            switch (p.BasePoint)
            {
                case BasePointIndex.LeftBottom:
                case BasePointIndex.LeftMiddle:
                case BasePointIndex.LeftTop:
                    centerX = r;
                    break;
                case BasePointIndex.CenterBottom:
                case BasePointIndex.CenterMiddle:
                case BasePointIndex.CenterTop:
                    centerX = 0;
                    break;
                case BasePointIndex.RightBottom:
                case BasePointIndex.RightMiddle:
                case BasePointIndex.RightTop:
                    centerX = -r;
                    break;
                // Values outside 0 to 8 use the left column here and the top row below, the same
                // placement as LeftTop.
                default:
                    centerX = r;
                    break;
            }

            switch (p.BasePoint)
            {
                case BasePointIndex.LeftBottom:
                case BasePointIndex.CenterBottom:
                case BasePointIndex.RightBottom:
                    centerY = -r;
                    break;
                case BasePointIndex.LeftMiddle:
                case BasePointIndex.CenterMiddle:
                case BasePointIndex.RightMiddle:
                    centerY = 0;
                    break;
                case BasePointIndex.LeftTop:
                case BasePointIndex.CenterTop:
                case BasePointIndex.RightTop:
                    centerY = r;
                    break;
                default:
                    centerY = r;
                    break;
            }

            return new Homogeneous2D(centerX, centerY);
        }
    }
}
