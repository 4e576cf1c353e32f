namespace VellaTro.MarkinBox.Sketchbook.CollisionUtil
{
    /// <summary>
    /// A shape in world coordinates.
    /// </summary>
    public interface ICollision
    {
        /// <summary>
        /// True when the two shapes overlap. Touching counts.
        /// </summary>
        bool Intersects(ICollision other);
    }
}
