namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    /// <summary>
    /// The marking speed a field may hold, and the speed of a new field.
    /// </summary>
    public static class SpeedRange
    {
        public const short Min = 1;
        public const short Max = 100;
        public const short Default = 50;
    }
}
