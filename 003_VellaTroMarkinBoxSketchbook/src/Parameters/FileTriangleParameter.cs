namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    /// <summary>
    /// A triangle parameter in record units: X and Y are the corner at lower X and higher Y, and
    /// HornX is the horn's position shifted by the base point's X, as TriangleParameter.ToSerializable
    /// writes them.
    /// </summary>
    public class FileTriangleParameter
    {
        private readonly TriangleParameter parameter;

        public FileTriangleParameter(IBaseTriangleParameter parameter)
        {
            this.parameter = TriangleParameter.CopyOf(parameter);
        }

        /// <summary>
        /// Undoes ToSerializable: the base point offset is added back to the corner and the base
        /// point's X is taken off the horn. A corner (7, 24) with BasePoint 4, Height 8 and Width 6
        /// gives X 10 and Y 20, and a stored horn of 12 then gives HornX 2.
        /// </summary>
        public TriangleParameter ToAppParameter()
        {
            decimal sizeX = parameter.Width;
            decimal x, y;
            switch (parameter.BasePoint)
            {
                case 3:
                case 4:
                case 5:
                    x = parameter.X + sizeX / 2;
                    break;
                case 6:
                case 7:
                case 8:
                    x = parameter.X + sizeX;
                    break;
                case 0:
                case 1:
                case 2:
                default:
                    x = parameter.X;
                    break;
            }
            switch (parameter.BasePoint)
            {
                case 0:
                case 3:
                case 6:
                    y = parameter.Y;
                    break;
                case 1:
                case 4:
                case 7:
                    y = parameter.Y - parameter.Height / 2;
                    break;
                case 2:
                case 5:
                case 8:
                default:
                    y = parameter.Y - parameter.Height;
                    break;
            }
            // TriangleParameter has no setters, so the values are set on a mutable copy and
            // fixed again.
            var app = MutableTriangleParameter.CopyOf(parameter);
            app.X = x;
            app.Y = y;
            app.HornX = parameter.HornX - x;
            return TriangleParameter.CopyOf(app);
        }
    }
}
