/*
 * Validates a rectangle parameter as a whole, either directly or through a ClosedValidator
 * wrapping a mutable rectangle parameter; Validate accepts any parameter by returning
 * ValidationResult.Empty.
 */
namespace VellaTro.MarkinBox.Sketchbook.Validators
{
    using VellaTro.MarkinBox.Sketchbook.Parameters;

    public static class RectangleValidator
    {
        public static ValidationResult Validate(IBaseRectangleParameter param)
        {
            return ValidationResult.Empty;
        }

        /// <summary>
        /// The returned validator keeps a reference to param and checks it anew on each Validate
        /// call.
        /// </summary>
        public static ClosedValidator CreateClosed(MutableRectangleParameter param)
        {
            return new OfClosed(param);
        }

        private sealed class OfClosed : ClosedValidator
        {
            private readonly MutableRectangleParameter p;

            public OfClosed(MutableRectangleParameter param)
            {
                this.p = param;
            }

            public ValidationResult Validate()
            {
                return RectangleValidator.Validate(this.p);
            }
        }
    }
}
