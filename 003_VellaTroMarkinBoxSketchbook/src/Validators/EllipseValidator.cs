namespace VellaTro.MarkinBox.Sketchbook.Validators
{
    using VellaTro.MarkinBox.Sketchbook.Parameters;

    public static class EllipseValidator
    {
        /// <summary>
        /// Accepts every ellipse parameter. The result is always ValidationResult.Empty, so no
        /// size, position or setting is rejected here.
        /// </summary>
        public static ValidationResult Validate(IBaseEllipseParameter param)
        {
            return ValidationResult.Empty;
        }

        /// <summary>
        /// The closed validator holds the mutable parameter, so each later Validate call sees the
        /// edits made since it was created.
        /// </summary>
        public static ClosedValidator CreateClosed(MutableEllipseParameter param)
        {
            return new OfClosed(param);
        }

        private sealed class OfClosed : ClosedValidator
        {
            private readonly MutableEllipseParameter p;

            public OfClosed(MutableEllipseParameter param)
            {
                this.p = param;
            }

            public ValidationResult Validate()
            {
                return EllipseValidator.Validate(this.p);
            }
        }
    }
}
