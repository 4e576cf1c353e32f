namespace VellaTro.MarkinBox.Sketchbook
{
    /// <summary>
    /// Where a field's base point (X, Y) sits on its shape. The value / 3 is the column (left,
    /// centre, right) and the value % 3 the row. Y grows downwards, so a bottom base point has
    /// the shape above it, at smaller Y.
    /// </summary>
    public static class BasePointIndex
    {
        public const int LeftBottom = 0;
        public const int LeftMiddle = 1;
        public const int LeftTop = 2;
        public const int CenterBottom = 3;
        public const int CenterMiddle = 4;
        public const int CenterTop = 5;
        public const int RightBottom = 6;
        public const int RightMiddle = 7;
        public const int RightTop = 8;
    }
}
