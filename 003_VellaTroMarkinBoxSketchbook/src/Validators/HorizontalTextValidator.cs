/*
 * Checks horizontal text elements, and accepts every parameter: Validate can be called directly,
 * or CreateClosed can bind it to one mutable parameter so that it can be run later with no
 * arguments.
 */
namespace VellaTro.MarkinBox.Sketchbook.Validators
{
    using VellaTro.MarkinBox.Sketchbook.Parameters;

    public static class HorizontalTextValidator
    {
        public static ValidationResult Validate(IBaseHorizontalTextParameter param)
        {
            return ValidationResult.Empty;
        }

        public static ClosedValidator CreateClosed(MutableHorizontalTextParameter param)
        {
            return new OfClosed(param);
        }

        private sealed class OfClosed : ClosedValidator
        {
            private readonly MutableHorizontalTextParameter p;

            public OfClosed(MutableHorizontalTextParameter param)
            {
                this.p = param;
            }

            /// <summary>
            /// Passes the stored parameter to the static Validate, so a closed check gives the same
            /// result as a direct call.
            /// </summary>
            public ValidationResult Validate()
            {
                return HorizontalTextValidator.Validate(this.p);
            }
        }
    }
}
