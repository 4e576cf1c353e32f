namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    /// <summary>
    /// A QR code parameter in record units. The record and the app use the same units for
    /// a QR code, so both conversions copy the values.
    /// </summary>
    public class FileQrCodeParameter
    {
        /// <summary>
        /// The parameter in record units, ready to be written.
        /// </summary>
        public QrCodeParameter Unwrap { get; }

        public FileQrCodeParameter(IBaseQrCodeParameter parameter)
        {
            Unwrap = QrCodeParameter.CopyOf(parameter);
        }

        public static FileQrCodeParameter FromAppParameter(IBaseQrCodeParameter parameter)
        {
            return new FileQrCodeParameter(parameter);
        }

        public QrCodeParameter ToAppParameter()
        {
            return Unwrap;
        }
    }
}
