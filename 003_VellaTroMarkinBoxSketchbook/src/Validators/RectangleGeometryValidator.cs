/*
 * Rectangle geometry validator whose eleven checks all return ValidationResult.Empty. No check
 * reads its argument or the rectangle parameter it holds, so position, size, aspect and angle of
 * any value pass.
 */
namespace VellaTro.MarkinBox.Sketchbook.Validators
{

    public class RectangleGeometryValidator : IRectangleGeometryValidator
    {
        /// <summary>
        /// Kept from construction but read by no check.
        /// </summary>
        VellaTro.MarkinBox.Sketchbook.Parameters.IBaseRectangleParameter Parameter { get; }

        /// <summary>
        /// The constructor is private, so instances come only from here. param is stored without a
        /// null check.
        /// </summary>
        public static RectangleGeometryValidator Create(VellaTro.MarkinBox.Sketchbook.Parameters.IBaseRectangleParameter param)
        {
            return new RectangleGeometryValidator(param);
        }

        RectangleGeometryValidator(VellaTro.MarkinBox.Sketchbook.Parameters.IBaseRectangleParameter param)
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
        /// Position is not tested against the canvas here; Validators.IsRectangleInCanvas does that
        /// from a bounding box.
        /// </summary>
        public ValidationResult ValidateX(decimal newValue)
        {
            return ValidationResult.Empty;
        }

        public ValidationResult ValidateY(decimal newValue)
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
        /// Aspect is accepted at zero or below, so the shape's ratio is not limited here.
        /// </summary>
        public ValidationResult ValidateAspect(decimal newValue)
        {
            return ValidationResult.Empty;
        }

        public ValidationResult ValidateAngle(decimal newValue)
        {
            // Any angle passes, with no wrap into a range.
            return ValidationResult.Empty;
        }

    }
}
