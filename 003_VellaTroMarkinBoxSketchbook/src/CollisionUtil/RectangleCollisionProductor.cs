/*
 * Builds the hit-test box of a rectangle field. CreatePrecision moves the factory transform to (X,
 * Y) and turns it by the negated Angle. It then gets four local corners from CreateRectangle and
 * passes them in array order to NewConvexRectangle. Create just calls CreatePrecision.
 */
using static VellaTro.MarkinBox.Sketchbook.Fields.Rectangle;
using VellaTro.MarkinBox.Sketchbook.Parameters;

namespace VellaTro.MarkinBox.Sketchbook.CollisionUtil
{
    public class RectangleCollisionProductor
    {
        readonly RectangleParameter p;
        public RectangleCollisionProductor(Constant target)
        {
            this.p = target.Parameter;
        }

        public static ICollision Create(Constant target)
        {
            return CreatePrecision(target);
        }

        public static ICollision CreatePrecision(Constant target)
        {
            var p = target.Parameter;
            var cf = new CollisionFactory();
            var m = cf.Transform;
            m.Translate((double)p.X, (double)p.Y);
            m.Rotate(-(double)p.Angle);

            var corners = CreateRectangle(p);
            return cf.NewConvexRectangle(corners[0], corners[1], corners[2], corners[3]);
        }

        /// <summary>
        /// Returns the four corners in the local frame, offset so that the base point falls on the
        /// matching corner, edge midpoint or centre.
        /// </summary>
        static Homogeneous2D[] CreateRectangle(RectangleParameter p)
        {
            double rectLeft, rectBottom;

            // Unlike the QR box, width and height are independent here.
            var rectWidth = (double)p.Width;
            var rectHeight = (double)p.Height;

            // The x offset is 0 for Left, -Width/2 for Center and -Width for Right.
            switch (p.BasePoint)
            {
                case BasePointIndex.LeftBottom:
                case BasePointIndex.LeftMiddle:
                case BasePointIndex.LeftTop:
                    rectLeft = 0.0;
                    break;
                case BasePointIndex.CenterBottom:
                case BasePointIndex.CenterMiddle:
                case BasePointIndex.CenterTop:
                    rectLeft = -rectWidth / 2.0;
                    break;
                case BasePointIndex.RightBottom:
                case BasePointIndex.RightMiddle:
                case BasePointIndex.RightTop:
                    rectLeft = -rectWidth;
                    break;
                // Any unlisted BasePoint value gets a left offset of 0, as for Left.
                default:
                    rectLeft = 0;
                    break;
            }

            // The y offset is -Height for Bottom, -Height/2 for Middle and 0 for Top.
            switch (p.BasePoint)
            {
                case BasePointIndex.LeftBottom:
                case BasePointIndex.CenterBottom:
                case BasePointIndex.RightBottom:
                    rectBottom = -rectHeight;
                    break;
                case BasePointIndex.LeftMiddle:
                case BasePointIndex.CenterMiddle:
                case BasePointIndex.RightMiddle:
                    rectBottom = -rectHeight / 2.0;
                    break;
                case BasePointIndex.LeftTop:
                case BasePointIndex.CenterTop:
                case BasePointIndex.RightTop:
                    rectBottom = 0;
                    break;
                // Any unlisted value gets a bottom offset of 0, as for Top.
                default:
                    rectBottom = 0;
                    break;
            }

            // The corners go round the box starting at (rectLeft, rectBottom). Example: Width 30,
            // Height 10 with RightBottom gives (-30,-10), (0,-10), (0,0) and (-30,0).
            return new Homogeneous2D[]{
                new Homogeneous2D( rectLeft , rectBottom), 
                new Homogeneous2D( rectLeft + rectWidth , rectBottom),
                new Homogeneous2D( rectLeft + rectWidth , rectHeight + rectBottom), 
                new Homogeneous2D( rectLeft , rectHeight + rectBottom),
            };
        }
    }
}
