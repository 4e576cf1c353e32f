namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    /// <summary>
    /// An ellipse parameter in record units. The record and the app use the same units for
    /// an ellipse, so both conversions copy the values.
    /// </summary>
    public class FileEllipseParameter
    {
        /// <summary>
        /// The parameter in record units, ready to be written.
        /// </summary>
        public EllipseParameter Unwrap { get; }

        public FileEllipseParameter(IBaseEllipseParameter parameter)
        {
            Unwrap = EllipseParameter.CopyOf(parameter);
        }

        public static FileEllipseParameter FromAppParameter(IBaseEllipseParameter parameter)
        {
            return new FileEllipseParameter(parameter);
        }

        public EllipseParameter ToAppParameter()
        {
            return Unwrap;
        }
    }
}
