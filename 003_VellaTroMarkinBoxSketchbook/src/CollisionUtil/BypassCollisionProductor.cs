/*
 * Turns a bypass field into a single-point shape at its base point (X, Y). Create and
 * CreatePrecision return the same point collision.
 */
using static VellaTro.MarkinBox.Sketchbook.Fields.Bypass;

namespace VellaTro.MarkinBox.Sketchbook.CollisionUtil
{
    public class BypassCollisionProductor
    {
        public static ICollision Create(Constant target)
        {
            return CreatePrecision(target);
        }

        public static ICollision CreatePrecision(Constant target)
        {
            var p = target.Parameter;
            return new PointCollision(new Position2D((double)p.X, (double)p.Y));
        }
    }
}
