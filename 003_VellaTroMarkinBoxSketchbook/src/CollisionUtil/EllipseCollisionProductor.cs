/*
 * Builds the hit-test shape of an ellipse field. It starts from a circle of radius 0.5 at the
 * origin and sets up the factory transform in this order: move to (X, Y), turn by the negated
 * Angle, shift from the base point to the ellipse centre, then stretch by Width and Height.
 * CreatePrecision returns the same shape as Create.
 */
using static VellaTro.MarkinBox.Sketchbook.Fields.Ellipse;
using VellaTro.MarkinBox.Sketchbook.Parameters;

namespace VellaTro.MarkinBox.Sketchbook.CollisionUtil
{
    public class EllipseCollisionProductor
    {
        public static ICollision Create(Constant target)
        {
            var p = target.Parameter;

            var x = (double)p.X;
            var y = (double)p.Y;
            var w = (double)p.Width;
            var h = (double)p.Height;
            var angle = (double)p.Angle;

            var cf = new CollisionFactory();
            var m = cf.Transform;
            m.Translate(x, y);
            m.Rotate(-angle);

            // The offset is in full units of Width and Height and is added before the Scale call.
            // Example: Width 10, Height 4 with a LeftBottom base point shifts by (5, -2).
            m.Translate(GetEllipseOriginFromBasePoint(p));
            m.Scale(w, h);
            // Radius 0.5 gives a diameter of 1, which the Scale(w, h) step stretches to w by h.
            return cf.NewCircle(FamousVectors.Zero.OfHomogeneous2D, 0.5);
        }

        public static ICollision CreatePrecision(Constant target)
        {
            return Create(target);
        }


        /// <summary>
        /// Returns the vector from the base point to the ellipse centre. x is +w/2, 0 or -w/2 for
        /// Left, Center or Right base points; y is -h/2, 0 or +h/2 for Bottom, Middle or Top ones.
        /// </summary>
        static Position2D GetEllipseOriginFromBasePoint(EllipseParameter p)
        {
            var w = (double)p.Width;
            var h = (double)p.Height;
            double ellipseX, ellipseY;
            switch (p.BasePoint)
            {
                case BasePointIndex.LeftBottom:
                case BasePointIndex.LeftMiddle:
                case BasePointIndex.LeftTop:
                    ellipseX = w / 2d;
                    break;
                case BasePointIndex.CenterBottom:
                case BasePointIndex.CenterMiddle:
                case BasePointIndex.CenterTop:
                    ellipseX = 0;
                    break;
                case BasePointIndex.RightBottom:
                case BasePointIndex.RightMiddle:
                case BasePointIndex.RightTop:
                    ellipseX = -w / 2d;
                    break;
                // Any unlisted BasePoint value is treated as Left here.
                default:
                    ellipseX = w / 2d;
                    break;
            }

            switch (p.BasePoint)
            {
                case BasePointIndex.LeftBottom:
                case BasePointIndex.CenterBottom:
                case BasePointIndex.RightBottom:
                    ellipseY = -h / 2d;
                    break;
                case BasePointIndex.LeftMiddle:
                case BasePointIndex.CenterMiddle:
                case BasePointIndex.RightMiddle:
                    ellipseY = 0;
                    break;
                case BasePointIndex.LeftTop:
                case BasePointIndex.CenterTop:
                case BasePointIndex.RightTop:
                    ellipseY = h / 2d;
                    break;
                // Any unlisted value is treated as Top here, so the fallback matches LeftTop.
                default:
                    ellipseY = h / 2d;
                    break;
            }

            return new Position2D(ellipseX, ellipseY);
        }
    }
}
