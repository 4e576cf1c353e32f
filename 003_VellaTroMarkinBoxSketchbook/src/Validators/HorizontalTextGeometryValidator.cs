/*
 * Supplies per-property checks for a horizontal text element, one method per property, each taking
 * the proposed new value. It covers laser settings, placement, mirroring, the text and its font,
 * pitch, height, aspect and angle. Instances come only from Create, which binds the parameter
 * object the checks belong to. Every method returns ValidationResult.Empty for any input, so no
 * value is rejected, including null text, zero and negative numbers.
 */
namespace VellaTro.MarkinBox.Sketchbook.Validators
{
    using VellaTro.MarkinBox.Sketchbook.Parameters;

    public class HorizontalTextGeometryValidator : IHorizontalTextGeometryValidator
    {
        /// <summary>
        /// Parameter object given to Create; it is read-only after construction, so a validator
        /// stays tied to one parameter for its whole life.
        /// </summary>
        private IBaseHorizontalTextParameter Parameter { get; }

        /// <summary>
        /// The only way to get an instance, since the constructor is private; param is stored as
        /// passed, with no null check.
        /// </summary>
        public static HorizontalTextGeometryValidator Create(IBaseHorizontalTextParameter param)
        {
            return new HorizontalTextGeometryValidator(param);
        }

        private HorizontalTextGeometryValidator(IBaseHorizontalTextParameter param)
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
        /// Returns Empty even for null text or strings longer than 50 characters, unlike
        /// MarkupTextValidator.ValidateText, which rejects lengths over 50.
        /// </summary>
        public ValidationResult ValidateText(string newValue)
        {
            return ValidationResult.Empty;
        }

        public ValidationResult ValidateFont(FontMode newValue)
        {
            return ValidationResult.Empty;
        }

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

        public ValidationResult ValidateAngle(decimal newValue)
        {
            return ValidationResult.Empty;
        }
    }
}
