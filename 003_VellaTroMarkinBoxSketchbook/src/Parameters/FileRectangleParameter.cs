namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    /// <summary>
    /// A rectangle parameter in record units. The record and the app use the same units for
    /// a rectangle, so both conversions copy the values.
    /// </summary>
    public class FileRectangleParameter
    {
        /// <summary>
        /// The parameter in record units, ready to be written.
        /// </summary>
        public RectangleParameter Unwrap { get; }

        public FileRectangleParameter(IBaseRectangleParameter parameter)
        {
            Unwrap = RectangleParameter.CopyOf(parameter);
        }

        public static FileRectangleParameter FromAppParameter(IBaseRectangleParameter parameter)
        {
            return new FileRectangleParameter(parameter);
        }

        public RectangleParameter ToAppParameter()
        {
            return Unwrap;
        }
    }
}
