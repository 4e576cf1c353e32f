namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    /// <summary>
    /// A horizontal text parameter in record units. The record and the app use the same units for
    /// a horizontal text, so both conversions copy the values.
    /// </summary>
    public class FileHorizontalTextParameter
    {
        /// <summary>
        /// The parameter in record units, ready to be written.
        /// </summary>
        public HorizontalTextParameter Unwrap { get; }

        public FileHorizontalTextParameter(IBaseHorizontalTextParameter parameter)
        {
            Unwrap = HorizontalTextParameter.CopyOf(parameter);
        }

        public static FileHorizontalTextParameter FromAppParameter(IBaseHorizontalTextParameter parameter)
        {
            return new FileHorizontalTextParameter(parameter);
        }

        public HorizontalTextParameter ToAppParameter()
        {
            return Unwrap;
        }
    }
}
