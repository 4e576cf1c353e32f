namespace VellaTro.MarkinBox.Sketchbook
{
    /// <summary>
    /// A size in whole units: X across, Y down.
    /// </summary>
    public struct IntSize2D
    {
        public int X { get; }
        public int Y { get; }

        public IntSize2D(int x, int y)
        {
            this.X = x;
            this.Y = y;
        }
    }
}
