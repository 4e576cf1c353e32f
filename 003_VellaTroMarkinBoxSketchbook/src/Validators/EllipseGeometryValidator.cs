/*
 * Ellipse geometry validator whose eleven checks all return ValidationResult.Empty. No method
 * reads its argument or the ellipse parameter it was built with, so every value of every field is
 * accepted.
 */
namespace VellaTro.MarkinBox.Sketchbook.Validators
{

    public class EllipseGeometryValidator : IEllipseGeometryValidator
    {
        /// <summary>
        /// Kept from construction but read by no check in this class.
        /// </summary>
        VellaTro.MarkinBox.Sketchbook.Parameters.IBaseEllipseParameter Parameter { get; }

        /// <summary>
        /// The constructor is private, so instances come only from here. param is stored without a
        /// null check.
        /// </summary>
        public static EllipseGeometryValidator Create(VellaTro.MarkinBox.Sketchbook.Parameters.IBaseEllipseParameter param)
        {
            return new EllipseGeometryValidator(param);
        }

        EllipseGeometryValidator(VellaTro.MarkinBox.Sketchbook.Parameters.IBaseEllipseParameter param)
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
        /// Every byte passes as a base point, not only the values the drawing code may use.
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
        /// Height passes at zero or below as well.
        /// </summary>
        public ValidationResult ValidateHeight(decimal newValue)
        {
            return ValidationResult.Empty;
        }

        /// <summary>
        /// Aspect is accepted even at zero or below, so the width-to-height ratio is not limited
        /// here.
        /// </summary>
        public ValidationResult ValidateAspect(decimal newValue)
        {
            return ValidationResult.Empty;
        }

        public ValidationResult ValidateAngle(decimal newValue)
        {
            return ValidationResult.Empty;
        }

    }
}
