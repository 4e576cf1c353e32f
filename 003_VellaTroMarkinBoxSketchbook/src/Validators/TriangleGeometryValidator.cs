/*
 * Triangle geometry validator with twelve checks that each return ValidationResult.Empty. No check
 * reads its argument or the stored parameter, so apex offset, size, aspect, angle and position of
 * any value are accepted.
 */
namespace VellaTro.MarkinBox.Sketchbook.Validators
{

    public class TriangleGeometryValidator : ITriangleGeometryValidator
    {
        /// <summary>
        /// Set once by the private constructor; no check reads it.
        /// </summary>
        VellaTro.MarkinBox.Sketchbook.Parameters.IBaseTriangleParameter Parameter { get; }

        /// <summary>
        /// The constructor is private, so instances come only from here. param is stored as given,
        /// with no null check.
        /// </summary>
        public static TriangleGeometryValidator Create(VellaTro.MarkinBox.Sketchbook.Parameters.IBaseTriangleParameter param)
        {
            return new TriangleGeometryValidator(param);
        }

        TriangleGeometryValidator(VellaTro.MarkinBox.Sketchbook.Parameters.IBaseTriangleParameter param)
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

        /// <summary>
        /// Every byte passes as a base point.
        /// </summary>
        public ValidationResult ValidateBasePoint(byte newValue)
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
        /// HornX passes at any value, negative or beyond the base width included, and is not
        /// compared with Height or Aspect.
        /// </summary>
        public ValidationResult ValidateHornX(decimal newValue)
        {
            return ValidationResult.Empty;
        }

        /// <summary>
        /// Height passes at zero or below.
        /// </summary>
        public ValidationResult ValidateHeight(decimal newValue)
        {
            return ValidationResult.Empty;
        }

        /// <summary>
        /// Aspect is accepted at zero or below.
        /// </summary>
        public ValidationResult ValidateAspect(decimal newValue)
        {
            return ValidationResult.Empty;
        }

        public ValidationResult ValidateAngle(decimal newValue)
        {
            // Any angle passes, with no wrap into a fixed range.
            return ValidationResult.Empty;
        }

    }
}
