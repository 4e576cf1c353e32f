namespace VellaTro.MarkinBox.Sketchbook.Validators
{
    using VellaTro.MarkinBox.Sketchbook.Parameters;

    /// <summary>
    /// The text check of a Data Matrix code: MarkupTextValidator's 50-character rule, applied to the given
    /// string or to the parameter's text as it stands.
    /// </summary>
    public sealed class DataMatrixTextValidator : MarkupTextValidator
    {
        private readonly IBaseDataMatrixParameter p;

        private DataMatrixTextValidator(IBaseDataMatrixParameter p)
        {
            this.p = p;
        }

        /// <summary>
        /// Wraps the parameter without copying it, so ValidateText() follows later edits.
        /// </summary>
        public static new DataMatrixTextValidator CreateOfDataMatrix(IBaseDataMatrixParameter param)
        {
            return new DataMatrixTextValidator(param);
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
