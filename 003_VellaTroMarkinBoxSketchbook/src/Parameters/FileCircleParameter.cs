namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    /// <summary>
    /// A circle parameter in record units. The record and the app use the same units for
    /// a circle, so both conversions copy the values.
    /// </summary>
    public class FileCircleParameter
    {
        /// <summary>
        /// The parameter in record units, ready to be written.
        /// </summary>
        public CircleParameter Unwrap { get; }

        public FileCircleParameter(IBaseCircleParameter parameter)
        {
            Unwrap = CircleParameter.CopyOf(parameter);
        }

        public static FileCircleParameter FromAppParameter(IBaseCircleParameter parameter)
        {
            return new FileCircleParameter(parameter);
        }

        public CircleParameter ToAppParameter()
        {
            return Unwrap;
        }
    }
}
