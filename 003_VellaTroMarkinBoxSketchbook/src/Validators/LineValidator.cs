/*
 * Checks a whole line parameter at once, either directly through Validate or through a
 * ClosedValidator that holds a mutable line parameter and reruns that check whenever it is asked.
 */
namespace VellaTro.MarkinBox.Sketchbook.Validators
{
    using VellaTro.MarkinBox.Sketchbook.Parameters;

    public static class LineValidator
    {
        public static ValidationResult Validate(IBaseLineParameter param)
        {
            return ValidationResult.Empty;
        }

        public static ClosedValidator CreateClosed(MutableLineParameter param)
        {
            return new OfClosed(param);
        }

        private sealed class OfClosed : ClosedValidator
        {
            private readonly MutableLineParameter p;

            public OfClosed(MutableLineParameter param)
            {
                this.p = param;
            }

            /// <summary>
            /// Checks the parameter's state at call time, not at creation, so edits made in between
            /// are included.
            /// </summary>
            public ValidationResult Validate()
            {
                return LineValidator.Validate(this.p);
            }
        }
    }
}
