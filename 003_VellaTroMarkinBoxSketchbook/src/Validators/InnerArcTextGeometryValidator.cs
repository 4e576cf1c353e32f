/*
 * Inner arc text validator with sixteen checks, every one of which returns ValidationResult.Empty.
 * No check reads its argument or the stored parameter, so text, font, spacing and arc sizes of any
 * value pass. A caller that needs a real limit gets no error from this class.
 */
namespace VellaTro.MarkinBox.Sketchbook.Validators
{

    public class InnerArcTextGeometryValidator : IInnerArcTextGeometryValidator
    {
        /// <summary>
        /// Set once by the private constructor; none of the checks reads it.
        /// </summary>
        VellaTro.MarkinBox.Sketchbook.Parameters.IBaseInnerArcTextParameter Parameter { get; }

        /// <summary>
        /// The constructor is private, so instances come only from here. param is stored as given,
        /// with no null check.
        /// </summary>
        public static InnerArcTextGeometryValidator Create(VellaTro.MarkinBox.Sketchbook.Parameters.IBaseInnerArcTextParameter param)
        {
            return new InnerArcTextGeometryValidator(param);
        }

        InnerArcTextGeometryValidator(VellaTro.MarkinBox.Sketchbook.Parameters.IBaseInnerArcTextParameter param)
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
        /// Any string passes, empty or null included, so text too long for the arc is not caught
        /// here.
        /// </summary>
        public ValidationResult ValidateText(string newValue)
        {
            return ValidationResult.Empty;
        }

        /// <summary>
        /// Every FontMode value passes, including any cast from an out-of-range number.
        /// </summary>
        public ValidationResult ValidateFont(FontMode newValue)
        {
            return ValidationResult.Empty;
        }

        /// <summary>
        /// Pitch is not checked against Radius, so spacing that overruns the arc still passes.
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
        /// Radius passes at zero or below, and is not compared with Height for text set inside the
        /// circle.
        /// </summary>
        public ValidationResult ValidateRadius(decimal newValue)
        {
            return ValidationResult.Empty;
        }

        /// <summary>
        /// Any angle passes, with no wrap into a fixed range.
        /// </summary>
        public ValidationResult ValidateAngle(decimal newValue)
        {
            return ValidationResult.Empty;
        }

    }
}
