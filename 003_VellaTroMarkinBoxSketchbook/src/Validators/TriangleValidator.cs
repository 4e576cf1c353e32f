/*
 * Validates a triangle parameter as a whole, either directly or through a ClosedValidator wrapping
 * a mutable triangle parameter; Validate accepts any parameter by returning
 * ValidationResult.Empty.
 */
namespace VellaTro.MarkinBox.Sketchbook.Validators
{
    using VellaTro.MarkinBox.Sketchbook.Parameters;

    public static class TriangleValidator
    {
        public static ValidationResult Validate(IBaseTriangleParameter param)
        {
            return ValidationResult.Empty;
        }

        /// <summary>
        /// The returned validator keeps a reference to param and checks it anew on each Validate
        /// call.
        /// </summary>
        public static ClosedValidator CreateClosed(MutableTriangleParameter param)
        {
            return new OfClosed(param);
        }

        private sealed class OfClosed : ClosedValidator
        {
            private readonly MutableTriangleParameter p;

            public OfClosed(MutableTriangleParameter param)
            {
                this.p = param;
            }

            public ValidationResult Validate()
            {
                return TriangleValidator.Validate(this.p);
            }
        }
    }
}
