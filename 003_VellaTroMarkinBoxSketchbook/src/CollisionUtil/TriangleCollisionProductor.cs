/*
 * Builds the hit-test triangle of a triangle field. CreatePrecision moves the factory transform to
 * (X, Y) and turns it by the negated Angle. It then gets three local vertices from CreateTriangle
 * and passes them to NewTriangle. Create just calls CreatePrecision.
 */
using static VellaTro.MarkinBox.Sketchbook.Fields.Triangle;
using VellaTro.MarkinBox.Sketchbook.Parameters;

namespace VellaTro.MarkinBox.Sketchbook.CollisionUtil
{
    public class TriangleCollisionProductor
    {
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

            var corners = CreateTriangle(p);
            return cf.NewTriangle(corners[0], corners[1], corners[2]);
        }

        /// <summary>
        /// Returns three vertices in the local frame, using the same base-point offset table as the
        /// rectangle productor.
        /// </summary>
        static Homogeneous2D[] CreateTriangle(TriangleParameter p)
        {
            double triLeft, triBottom;

            var triWidth = (double)p.Width;
            var triHeight = (double)p.Height;
            // HornX gives the x position of the lone vertex on the triBottom edge.
            var triHornSlide = (double)p.HornX;

            // The x offset is 0 for Left, -Width/2 for Center and -Width for Right.
            switch (p.BasePoint)
            {
                case BasePointIndex.LeftBottom:
                case BasePointIndex.LeftMiddle:
                case BasePointIndex.LeftTop:
                    triLeft = 0.0;
                    break;
                case BasePointIndex.CenterBottom:
                case BasePointIndex.CenterMiddle:
                case BasePointIndex.CenterTop:
                    triLeft = -triWidth / 2.0;
                    break;
                case BasePointIndex.RightBottom:
                case BasePointIndex.RightMiddle:
                case BasePointIndex.RightTop:
                    triLeft = -triWidth;
                    break;
                // Any unlisted BasePoint value gets a left offset of 0, as for Left.
                default:
                    triLeft = 0;
                    break;
            }

            // The y offset is -Height for Bottom, -Height/2 for Middle and 0 for Top.
            switch (p.BasePoint)
            {
                case BasePointIndex.LeftBottom:
                case BasePointIndex.CenterBottom:
                case BasePointIndex.RightBottom:
                    triBottom = -triHeight;
                    break;
                case BasePointIndex.LeftMiddle:
                case BasePointIndex.CenterMiddle:
                case BasePointIndex.RightMiddle:
                    triBottom = -triHeight / 2.0;
                    break;
                case BasePointIndex.LeftTop:
                case BasePointIndex.CenterTop:
                case BasePointIndex.RightTop:
                    triBottom = 0;
                    break;
                // Any unlisted value gets a bottom offset of 0, as for Top.
                default:
                    triBottom = 0;
                    break;
            }

            // One vertex sits at x = HornX on the y = triBottom edge. The other two are the ends
            // of the opposite edge at y = triBottom + Height. Example: Width 10, Height 6, HornX 5
            // with LeftTop gives (5,0), (10,6) and (0,6).
            return new Homogeneous2D[] {
                new Homogeneous2D( triHornSlide , triBottom), 
                new Homogeneous2D( triLeft + triWidth , triHeight + triBottom),
                new Homogeneous2D( triLeft , triHeight + triBottom), 
            };
        }
    }
}
