namespace VellaTro.MarkinBox.Sketchbook.Validators
{
    using VellaTro.MarkinBox.Sketchbook.Parameters;

    public static class CircleValidator
    {
        /// <summary>
        /// Accepts every circle parameter. The result is always ValidationResult.Empty, so no
        /// radius, position or setting is rejected here.
        /// </summary>
        public static ValidationResult Validate(IBaseCircleParameter param)
        {
            return ValidationResult.Empty;
        }

        /// <summary>
        /// The closed validator holds the mutable parameter, so each later Validate call sees the
        /// edits made since it was created.
        /// </summary>
        public static ClosedValidator CreateClosed(MutableCircleParameter param)
        {
            return new OfClosed(param);
        }

        private sealed class OfClosed : ClosedValidator
        {
            private readonly MutableCircleParameter p;

            public OfClosed(MutableCircleParameter param)
            {
                this.p = param;
            }

            public ValidationResult Validate()
            {
                return CircleValidator.Validate(this.p);
            }
        }
    }
}
