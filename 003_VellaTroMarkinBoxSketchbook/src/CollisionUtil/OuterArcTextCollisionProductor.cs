/*
 * Builds a collision shape for text set on an arc, shaped as a ring sector between the inner and
 * outer radius. The factory transform is moved to the parameter's position and turned by the
 * negated angle. The circle center sits on the local Y axis, and the base point's horizontal
 * alignment shifts where the swept angle begins.
 */
using static VellaTro.MarkinBox.Sketchbook.Fields.OuterArcText;
using VellaTro.MarkinBox.Sketchbook.Parameters;
using VellaTro.MarkinBox.Sketchbook.UnitConverter;

namespace VellaTro.MarkinBox.Sketchbook.CollisionUtil
{
    public class OuterArcTextCollisionProductor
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

            // The base point is the local origin after the translate, so the circle center lies
            // straight along Y from it.
            Homogeneous2D baseCenter = new Homogeneous2D(0, p.DistanceBetweenBasePointAndCircleCenter);
            var inner = p.InnerRadius;
            var outer = p.OuterRadius;
            double startAngle;
            switch (p.BasePoint)
            {
                case BasePointIndex.LeftBottom:
                case BasePointIndex.LeftMiddle:
                case BasePointIndex.LeftTop:
                    startAngle = 0;
                    break;
                case BasePointIndex.CenterBottom:
                case BasePointIndex.CenterMiddle:
                case BasePointIndex.CenterTop:
                    // Arc length over radius gives radians; e.g. length 10, radius 20 starts at
                    // -0.25 rad, about -14.3°.
                    startAngle = -p.InnerTextLength * 0.5 / p.InnerRadius;
                    startAngle = Radians.ToDegrees(startAngle);
                    break;
                case BasePointIndex.RightBottom:
                case BasePointIndex.RightMiddle:
                case BasePointIndex.RightTop:
                    startAngle = -p.InnerTextLength / p.InnerRadius;
                    startAngle = Radians.ToDegrees(startAngle);
                    break;
                // Any unlisted base point starts at 0, like left alignment.
                default:
                    startAngle = 0;
                    break;
            }

            double spannAngle = p.InnerTextLength / p.InnerRadius;
            spannAngle = Radians.ToDegrees(spannAngle);
            // The value passed is start plus span; with the example above, 28.6° plus -14.3° gives
            // 14.3°.
            spannAngle += startAngle;

            return cf.NewArcText(baseCenter, inner, startAngle, outer, spannAngle);
        }
    }
}
