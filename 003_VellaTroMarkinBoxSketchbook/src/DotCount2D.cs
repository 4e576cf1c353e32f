namespace VellaTro.MarkinBox.Sketchbook
{
    /// <summary>
    /// The size of a Data Matrix symbol in modules (dots), across and down.
    /// </summary>
    public struct DotCount2D
    {
        public int Horizontal { get; }
        public int Vertical { get; }

        public DotCount2D(int horizontal, int vertical)
        {
            Horizontal = horizontal;
            Vertical = vertical;
        }
    }

    public static class DataMatrixConstant
    {
        /// <summary>
        /// The square 10 by 10 symbol, the default size.
        /// </summary>
        public static readonly DotCount2D DotCount10x10 = new DotCount2D(10, 10);
    }
}
