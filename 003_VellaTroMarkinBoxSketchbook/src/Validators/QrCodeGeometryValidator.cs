/*
 * QR code geometry validator with twelve checks that all return ValidationResult.Empty. No check
 * reads its argument or the stored parameter, so the text, size, angle and position are accepted
 * at any value.
 */
namespace VellaTro.MarkinBox.Sketchbook.Validators
{

    public class QrCodeGeometryValidator : IQrCodeGeometryValidator
    {
        /// <summary>
        /// Set once by the private constructor; none of the checks reads it.
        /// </summary>
        VellaTro.MarkinBox.Sketchbook.Parameters.IBaseQrCodeParameter Parameter { get; }

        /// <summary>
        /// The constructor is private, so instances come only from here. param is stored as given,
        /// null included.
        /// </summary>
        public static QrCodeGeometryValidator Create(VellaTro.MarkinBox.Sketchbook.Parameters.IBaseQrCodeParameter param)
        {
            return new QrCodeGeometryValidator(param);
        }

        QrCodeGeometryValidator(VellaTro.MarkinBox.Sketchbook.Parameters.IBaseQrCodeParameter param)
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
        /// Any string passes, empty or null included, so content longer than a code can hold is not
        /// caught here.
        /// </summary>
        public ValidationResult ValidateText(string newValue)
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
        /// Any angle passes, with no wrap into a fixed range.
        /// </summary>
        public ValidationResult ValidateAngle(decimal newValue)
        {
            return ValidationResult.Empty;
        }

    }
}
