/*
 * Supplies per-property checks for a line element: laser settings, the start, end, centre and
 * plain X/Y coordinates, and the Bezier flag. A validator is made through Create, which fixes the
 * line parameter it belongs to. Each method receives the proposed new value and returns
 * ValidationResult.Empty, so every value is accepted, including zero or negative coordinates and
 * any combination of points.
 */
namespace VellaTro.MarkinBox.Sketchbook.Validators
{
    using VellaTro.MarkinBox.Sketchbook.Parameters;

    public class LineGeometryValidator : ILineGeometryValidator
    {
        /// <summary>
        /// Line parameter given to Create; it is set once in the constructor and never replaced.
        /// </summary>
        private IBaseLineParameter Parameter { get; }

        /// <summary>
        /// The only way to get an instance, since the constructor is private; param is stored as
        /// passed, without a null check.
        /// </summary>
        public static LineGeometryValidator Create(IBaseLineParameter param)
        {
            return new LineGeometryValidator(param);
        }

        private LineGeometryValidator(IBaseLineParameter param)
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

        public ValidationResult ValidateStartX(decimal newValue)
        {
            return ValidationResult.Empty;
        }

        public ValidationResult ValidateStartY(decimal newValue)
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

        public ValidationResult ValidateCenterX(decimal newValue)
        {
            return ValidationResult.Empty;
        }

        public ValidationResult ValidateCenterY(decimal newValue)
        {
            return ValidationResult.Empty;
        }

        public ValidationResult ValidateEndX(decimal newValue)
        {
            return ValidationResult.Empty;
        }

        public ValidationResult ValidateEndY(decimal newValue)
        {
            return ValidationResult.Empty;
        }

        /// <summary>
        /// Accepts either value, and changing this flag triggers no check of the coordinate values
        /// here.
        /// </summary>
        public ValidationResult ValidateIsBezierCurve(bool newValue)
        {
            return ValidationResult.Empty;
        }
    }
}
