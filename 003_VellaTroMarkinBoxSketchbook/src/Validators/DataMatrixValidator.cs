namespace VellaTro.MarkinBox.Sketchbook.Validators
{
    using VellaTro.MarkinBox.Sketchbook.Parameters;

    public static class DataMatrixValidator
    {
        /// <summary>
        /// Only the text of a code element is checked, through DataMatrixTextValidator. Position
        /// and other settings add nothing to the result.
        /// </summary>
        public static ValidationResult Validate(IBaseDataMatrixParameter param)
        {
            return DataMatrixTextValidator.CreateOfDataMatrix(param).ValidateText();
        }

        /// <summary>
        /// The closed validator holds the mutable parameter, so each later Validate call sees the
        /// edits made since it was created.
        /// </summary>
        public static ClosedValidator CreateClosed(MutableDataMatrixParameter param)
        {
            return new OfClosed(param);
        }

        private sealed class OfClosed : ClosedValidator
        {
            private readonly MutableDataMatrixParameter p;

            public OfClosed(MutableDataMatrixParameter param)
            {
                this.p = param;
            }

            public ValidationResult Validate()
            {
                return DataMatrixValidator.Validate(this.p);
            }
        }
    }
}
