namespace VellaTro.MarkinBox.Sketchbook.Validators
{
    using VellaTro.MarkinBox.Sketchbook.Parameters;

    public static class BypassValidator
    {
        /// <summary>
        /// Accepts every bypass parameter. The result is always ValidationResult.Empty, so no
        /// position or setting is rejected here.
        /// </summary>
        public static ValidationResult Validate(IBaseBypassParameter param)
        {
            return ValidationResult.Empty;
        }

        /// <summary>
        /// The closed validator holds the mutable parameter, so each later Validate call sees the
        /// edits made since it was created.
        /// </summary>
        public static ClosedValidator CreateClosed(MutableBypassParameter param)
        {
            return new OfClosed(param);
        }

        private sealed class OfClosed : ClosedValidator
        {
            private readonly MutableBypassParameter p;

            public OfClosed(MutableBypassParameter param)
            {
                this.p = param;
            }

            public ValidationResult Validate()
            {
                return BypassValidator.Validate(this.p);
            }
        }
    }
}
