namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    /// <summary>
    /// A Data Matrix parameter in record units. The record and the app use the same units for
    /// a Data Matrix, so both conversions copy the values.
    /// </summary>
    public class FileDataMatrixParameter
    {
        /// <summary>
        /// The parameter in record units, ready to be written.
        /// </summary>
        public DataMatrixParameter Unwrap { get; }

        public FileDataMatrixParameter(IBaseDataMatrixParameter parameter)
        {
            Unwrap = DataMatrixParameter.CopyOf(parameter);
        }

        public static FileDataMatrixParameter FromAppParameter(IBaseDataMatrixParameter parameter)
        {
            return new FileDataMatrixParameter(parameter);
        }

        public DataMatrixParameter ToAppParameter()
        {
            return Unwrap;
        }
    }
}
