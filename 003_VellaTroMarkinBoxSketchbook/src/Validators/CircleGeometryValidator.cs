/*
 * Circle geometry validator whose nine checks all pass: every method returns
 * ValidationResult.Empty whatever value it gets. None of them reads the circle parameter the
 * validator was built with.
 */
namespace VellaTro.MarkinBox.Sketchbook.Validators
{

    public class CircleGeometryValidator : ICircleGeometryValidator
    {
        /// <summary>
        /// Stored by the private constructor and read by no method here.
        /// </summary>
        VellaTro.MarkinBox.Sketchbook.Parameters.IBaseCircleParameter Parameter { get; }

        /// <summary>
        /// The constructor is private, so instances come only from here. param is kept without a
        /// null check.
        /// </summary>
        public static CircleGeometryValidator Create(VellaTro.MarkinBox.Sketchbook.Parameters.IBaseCircleParameter param)
        {
            return new CircleGeometryValidator(param);
        }

        CircleGeometryValidator(VellaTro.MarkinBox.Sketchbook.Parameters.IBaseCircleParameter param)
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
        /// X is not compared against the canvas here; Validators.IsRectangleInCanvas does that for
        /// a bounding box.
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
        /// Any radius passes, zero or negative included, so a circle of no size is not rejected by
        /// this validator.
        /// </summary>
        public ValidationResult ValidateRadius(decimal newValue)
        {
            return ValidationResult.Empty;
        }

    }
}
