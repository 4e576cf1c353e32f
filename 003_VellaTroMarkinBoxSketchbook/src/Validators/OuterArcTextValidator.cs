/*
 * Validates an outer arc text parameter as a whole, either directly or through a ClosedValidator
 * bound to a mutable parameter; Validate returns ValidationResult.Empty for any parameter.
 */
namespace VellaTro.MarkinBox.Sketchbook.Validators
{
    using VellaTro.MarkinBox.Sketchbook.Parameters;

    public static class OuterArcTextValidator
    {
        public static ValidationResult Validate(IBaseOuterArcTextParameter param)
        {
            return ValidationResult.Empty;
        }

        public static ClosedValidator CreateClosed(MutableOuterArcTextParameter param)
        {
            return new OfClosed(param);
        }

        private sealed class OfClosed : ClosedValidator
        {
            private readonly MutableOuterArcTextParameter p;

            public OfClosed(MutableOuterArcTextParameter param)
            {
                this.p = param;
            }

            /// <summary>
            /// Runs the static check on the held parameter at call time, so edits made since
            /// creation are seen.
            /// </summary>
            public ValidationResult Validate()
            {
                return OuterArcTextValidator.Validate(this.p);
            }
        }
    }
}
