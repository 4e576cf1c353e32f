namespace VellaTro.MarkinBox.Sketchbook.CollisionUtil
{
    /// <summary>
    /// The parts of a line's combined collision.
    /// </summary>
    public enum LineCollisionKeys
    {
        StartPoint,
        CenterPoint,
        EndPoint,
        Curve,
    }
}
