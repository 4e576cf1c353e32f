namespace VellaTro.MarkinBox.Sketchbook.Validators
{
    using VellaTro.MarkinBox.Sketchbook.Parameters;

    /// <summary>
    /// The text check of a QR code: MarkupTextValidator's 50-character rule, applied to the given
    /// string or to the parameter's text as it stands.
    /// </summary>
    public sealed class QrCodeTextValidator : MarkupTextValidator
    {
        private readonly IBaseQrCodeParameter p;

        private QrCodeTextValidator(IBaseQrCodeParameter p)
        {
            this.p = p;
        }

        /// <summary>
        /// Wraps the parameter without copying it, so ValidateText() follows later edits.
        /// </summary>
        public static new QrCodeTextValidator CreateOfQrCode(IBaseQrCodeParameter param)
        {
            return new QrCodeTextValidator(param);
        }

        protected override string Text
        {
            get
            {
                return this.p.Text;
            }
        }

        /// <summary>
        /// Checks the parameter's current text.
        /// </summary>
        public ValidationResult ValidateText()
        {
            return ValidateText(this.Text);
        }
    }
}
