/*
 * Validates a QR code parameter by passing it to the text check built by QrCodeTextValidator,
 * either directly or through a ClosedValidator that holds a mutable QR code parameter.
 */
namespace VellaTro.MarkinBox.Sketchbook.Validators
{
    using VellaTro.MarkinBox.Sketchbook.Parameters;

    public static class QrCodeValidator
    {
        public static ValidationResult Validate(IBaseQrCodeParameter param)
        {
            // The result is whatever that text check returns; no other property of the parameter
            // is checked here.
            return QrCodeTextValidator.CreateOfQrCode(param).ValidateText();
        }

        public static ClosedValidator CreateClosed(MutableQrCodeParameter param)
        {
            return new OfClosed(param);
        }

        private sealed class OfClosed : ClosedValidator
        {
            private readonly MutableQrCodeParameter p;

            public OfClosed(MutableQrCodeParameter param)
            {
                this.p = param;
            }

            public ValidationResult Validate()
            {
                return QrCodeValidator.Validate(this.p);
            }
        }
    }
}
