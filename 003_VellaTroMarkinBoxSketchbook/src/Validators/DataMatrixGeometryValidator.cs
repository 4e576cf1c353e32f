/*
 * Data matrix geometry validator in which all thirteen checks pass. Each method returns
 * ValidationResult.Empty without looking at its argument or at the stored parameter, so a caller
 * gets an empty result for any field and any value.
 */
namespace VellaTro.MarkinBox.Sketchbook.Validators
{

    public class DataMatrixGeometryValidator : IDataMatrixGeometryValidator
    {
        /// <summary>
        /// Set once by the private constructor; none of the checks reads it.
        /// </summary>
        VellaTro.MarkinBox.Sketchbook.Parameters.IBaseDataMatrixParameter Parameter { get; }

        /// <summary>
        /// The constructor is private, so instances come only from here. param is stored as given,
        /// null included.
        /// </summary>
        public static DataMatrixGeometryValidator Create(VellaTro.MarkinBox.Sketchbook.Parameters.IBaseDataMatrixParameter param)
        {
            return new DataMatrixGeometryValidator(param);
        }

        DataMatrixGeometryValidator(VellaTro.MarkinBox.Sketchbook.Parameters.IBaseDataMatrixParameter param)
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
        /// Any string passes, empty or null included, so text the symbol cannot encode is not
        /// caught here.
        /// </summary>
        public ValidationResult ValidateText(string newValue)
        {
            return ValidationResult.Empty;
        }

        public ValidationResult ValidateHeight(decimal newValue)
        {
            return ValidationResult.Empty;
        }

        /// <summary>
        /// Any angle passes, with no wrap into a range such as 0 to 360.
        /// </summary>
        public ValidationResult ValidateAngle(decimal newValue)
        {
            return ValidationResult.Empty;
        }

        /// <summary>
        /// Every DotCount2D passes, and the dot count is not checked against the length of Text.
        /// </summary>
        public ValidationResult ValidateDotCount(DotCount2D newValue)
        {
            return ValidationResult.Empty;
        }

    }
}
