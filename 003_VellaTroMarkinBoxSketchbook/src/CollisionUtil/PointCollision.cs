/*
 * A lone point, held as a one-vertex open path with no area.
 */
namespace VellaTro.MarkinBox.Sketchbook.CollisionUtil
{
    public sealed class PointCollision : PathCollision
    {
        public PointCollision(Position2D point)
            : base(new[] { point }, false)
        { }
    }
}
