namespace VellaTro.MarkinBox.Sketchbook
{
    public static class FamousVectors
    {
        /// <summary>
        /// The origin.
        /// </summary>
        public static class Zero
        {
            public static Homogeneous2D OfHomogeneous2D { get; } = new Homogeneous2D(0, 0);
        }

        /// <summary>
        /// The unit vector along X.
        /// </summary>
        public static class XEntity
        {
            public static Homogeneous2D OfHomogeneous2D { get; } = new Homogeneous2D(1, 0);
        }
    }
}
