/*
 * Bypass geometry validator that accepts every value: each of its seven checks returns
 * ValidationResult.Empty without reading its argument or the parameter it was built for.
 */
namespace VellaTro.MarkinBox.Sketchbook.Validators
{

    public class BypassGeometryValidator : IBypassGeometryValidator
    {
        /// <summary>
        /// Set once by the constructor; no check in this class reads it.
        /// </summary>
        VellaTro.MarkinBox.Sketchbook.Parameters.IBaseBypassParameter Parameter { get; }

        /// <summary>
        /// The constructor is private, so instances come only from here. param is stored as given,
        /// with no null check.
        /// </summary>
        public static BypassGeometryValidator Create(VellaTro.MarkinBox.Sketchbook.Parameters.IBaseBypassParameter param)
        {
            return new BypassGeometryValidator(param);
        }

        BypassGeometryValidator(VellaTro.MarkinBox.Sketchbook.Parameters.IBaseBypassParameter param)
        {
            this.Parameter = param;
        }

        /// <summary>
        /// Power gets no range check here, so any short, negative included, comes back as Empty.
        /// </summary>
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
        /// A point off the canvas passes too; Validators.IsRectangleInCanvas is the canvas test.
        /// </summary>
        public ValidationResult ValidateX(decimal newValue)
        {
            return ValidationResult.Empty;
        }

        public ValidationResult ValidateY(decimal newValue)
        {
            return ValidationResult.Empty;
        }

    }
}
