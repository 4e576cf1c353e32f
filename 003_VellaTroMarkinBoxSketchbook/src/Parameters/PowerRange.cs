namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    /// <summary>
    /// The marking power a field may hold, and the power of a new field.
    /// </summary>
    public static class PowerRange
    {
        public const short Min = 1;
        public const short Max = 100;
        public const short Default = 50;
    }
}
