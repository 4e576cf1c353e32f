namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    /// <summary>
    /// An X-vertical text parameter in record units. The record and the app use the same units for
    /// an X-vertical text, so both conversions copy the values.
    /// </summary>
    public class FileXVerticalTextParameter
    {
        /// <summary>
        /// The parameter in record units, ready to be written.
        /// </summary>
        public XVerticalTextParameter Unwrap { get; }

        public FileXVerticalTextParameter(IBaseXVerticalTextParameter parameter)
        {
            Unwrap = XVerticalTextParameter.CopyOf(parameter);
        }

        public static FileXVerticalTextParameter FromAppParameter(IBaseXVerticalTextParameter parameter)
        {
            return new FileXVerticalTextParameter(parameter);
        }

        public XVerticalTextParameter ToAppParameter()
        {
            return Unwrap;
        }
    }
}
