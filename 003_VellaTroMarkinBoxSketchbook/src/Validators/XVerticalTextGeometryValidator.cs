/*
 * Vertical text geometry validator with fifteen checks, each returning ValidationResult.Empty. No
 * check reads its argument or the stored parameter, so text, font, spacing, size, aspect, angle
 * and position of any value pass. Fields are never checked against one another, so a pitch or
 * height that makes the text run off the canvas still passes.
 */
namespace VellaTro.MarkinBox.Sketchbook.Validators
{

    public class XVerticalTextGeometryValidator : IXVerticalTextGeometryValidator
    {
        /// <summary>
        /// Set once by the private constructor and read by no check here.
        /// </summary>
        VellaTro.MarkinBox.Sketchbook.Parameters.IBaseXVerticalTextParameter Parameter { get; }

        /// <summary>
        /// The constructor is private, so instances come only from here. param is stored as given,
        /// with no null check.
        /// </summary>
        public static XVerticalTextGeometryValidator Create(VellaTro.MarkinBox.Sketchbook.Parameters.IBaseXVerticalTextParameter param)
        {
            return new XVerticalTextGeometryValidator(param);
        }

        XVerticalTextGeometryValidator(VellaTro.MarkinBox.Sketchbook.Parameters.IBaseXVerticalTextParameter param)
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
        /// Every FontMode passes, including a value cast from an out-of-range number.
        /// </summary>
        public ValidationResult ValidateFont(FontMode newValue)
        {
            return ValidationResult.Empty;
        }

        /// <summary>
        /// Pitch passes at zero or below and is not compared with Height or the text length.
        /// </summary>
        public ValidationResult ValidatePitch(decimal newValue)
        {
            return ValidationResult.Empty;
        }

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
