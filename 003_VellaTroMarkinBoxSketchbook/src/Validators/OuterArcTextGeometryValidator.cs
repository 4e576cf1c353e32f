/*
 * Outer arc text validator with sixteen checks that all return ValidationResult.Empty. No check
 * reads its argument or the stored parameter, so text, font, spacing, height, aspect, radius and
 * angle of any value pass, and none of them is checked against another.
 */
namespace VellaTro.MarkinBox.Sketchbook.Validators
{

    public class OuterArcTextGeometryValidator : IOuterArcTextGeometryValidator
    {
        /// <summary>
        /// Set once by the private constructor and read by no check here.
        /// </summary>
        VellaTro.MarkinBox.Sketchbook.Parameters.IBaseOuterArcTextParameter Parameter { get; }

        /// <summary>
        /// The constructor is private, so instances come only from here. param is stored without a
        /// null check.
        /// </summary>
        public static OuterArcTextGeometryValidator Create(VellaTro.MarkinBox.Sketchbook.Parameters.IBaseOuterArcTextParameter param)
        {
            return new OuterArcTextGeometryValidator(param);
        }

        OuterArcTextGeometryValidator(VellaTro.MarkinBox.Sketchbook.Parameters.IBaseOuterArcTextParameter param)
        {
            this.Parameter = param;
        }

        public ValidationResult ValidatePower(short newValue)
        {
            return ValidationResult.Empty;
        }

        public ValidationResult ValidateSpeed(short newValue)
        {
            return ValidationResult.Empty;
        }

        public ValidationResult ValidateJogging(bool newValue)
        {
            return ValidationResult.Empty;
        }

        public ValidationResult ValidateReverse(bool newValue)
        {
            return ValidationResult.Empty;
        }

        public ValidationResult ValidatePause(bool newValue)
        {
            return ValidationResult.Empty;
        }

        public ValidationResult ValidateBasePoint(byte newValue)
        {
            return ValidationResult.Empty;
        }

        /// <summary>
        /// Mirrored passes in both states.
        /// </summary>
        public ValidationResult ValidateMirrored(bool newValue)
        {
            return ValidationResult.Empty;
        }

        public ValidationResult ValidateX(decimal newValue)
        {
            return ValidationResult.Empty;
        }

        public ValidationResult ValidateY(decimal newValue)
        {
            return ValidationResult.Empty;
        }

        /// <summary>
        /// Any string passes, empty or null included.
        /// </summary>
        public ValidationResult ValidateText(string newValue)
        {
            return ValidationResult.Empty;
        }

        /// <summary>
        /// Every FontMode passes, including one cast from an out-of-range number.
        /// </summary>
        public ValidationResult ValidateFont(FontMode newValue)
        {
            return ValidationResult.Empty;
        }

        /// <summary>
        /// Pitch passes at zero or below and is not compared with Radius or the text length.
        /// </summary>
        public ValidationResult ValidatePitch(decimal newValue)
        {
            return ValidationResult.Empty;
        }

        public ValidationResult ValidateHeight(decimal newValue)
        {
            return ValidationResult.Empty;
        }

        public ValidationResult ValidateAspect(decimal newValue)
        {
            return ValidationResult.Empty;
        }

        /// <summary>
        /// Radius passes at zero or below, so an arc of no size is not rejected here.
        /// </summary>
        public ValidationResult ValidateRadius(decimal newValue)
        {
            return ValidationResult.Empty;
        }

        public ValidationResult ValidateAngle(decimal newValue)
        {
            // Angle is returned as Empty for any value, with no wrap into a range.
            return ValidationResult.Empty;
        }

    }
}
