/*
 * Pick the factory for the field's kind, then call the check for the setting being changed with
 * the value itself. The checks read only that value, so a value can be checked before it is
 * stored. A passing value gives the shared ValidationResult.Empty. A failing power or speed gives
 * a result with one Marking-category error, which callers find with Contains and can combine with
 * other results through Merge.
 */
namespace VellaTro.MarkinBox.Sketchbook.Validators
{
    using VellaTro.MarkinBox.Sketchbook.Parameters;

    /// <summary>
    /// Checks the marking settings every kind of field has: power, speed, reverse and pause. The
    /// rules are the same for every kind and read nothing of the parameter the factories are given.
    /// </summary>
    public class MarkingValidator
    {
        /// <summary>
        /// Instances can only come from the factories below. They hold no state, so any two
        /// instances behave alike.
        /// </summary>
        private MarkingValidator()
        {
        }

        /// <summary>
        /// Each factory ignores its argument and never reads it, so passing null still gives a
        /// working validator.
        /// </summary>
        public static MarkingValidator CreateOfHorizontalText(IBaseHorizontalTextParameter param)
        {
            return new MarkingValidator();
        }

        public static MarkingValidator CreateOfYVerticalText(IBaseYVerticalTextParameter param)
        {
            return new MarkingValidator();
        }

        public static MarkingValidator CreateOfXVerticalText(IBaseXVerticalTextParameter param)
        {
            return new MarkingValidator();
        }

        public static MarkingValidator CreateOfInnerArcText(IBaseInnerArcTextParameter param)
        {
            return new MarkingValidator();
        }

        public static MarkingValidator CreateOfOuterArcText(IBaseOuterArcTextParameter param)
        {
            return new MarkingValidator();
        }

        public static MarkingValidator CreateOfQrCode(IBaseQrCodeParameter param)
        {
            return new MarkingValidator();
        }

        public static MarkingValidator CreateOfDataMatrix(IBaseDataMatrixParameter param)
        {
            return new MarkingValidator();
        }

        public static MarkingValidator CreateOfRectangle(IBaseRectangleParameter param)
        {
            return new MarkingValidator();
        }

        public static MarkingValidator CreateOfTriangle(IBaseTriangleParameter param)
        {
            return new MarkingValidator();
        }

        public static MarkingValidator CreateOfCircle(IBaseCircleParameter param)
        {
            return new MarkingValidator();
        }

        public static MarkingValidator CreateOfLine(IBaseLineParameter param)
        {
            return new MarkingValidator();
        }

        public static MarkingValidator CreateOfBypass(IBaseBypassParameter param)
        {
            return new MarkingValidator();
        }

        public static MarkingValidator CreateOfEllipse(IBaseEllipseParameter param)
        {
            return new MarkingValidator();
        }

        /// <summary>
        /// Power must lie in PowerRange, both ends included.
        /// </summary>
        public ValidationResult ValidatePower(short newValue)
        {
            // The comparisons are strict, so a value equal to PowerRange.Min or PowerRange.Max
            // passes; only one past either end fails.
            if (newValue < PowerRange.Min || PowerRange.Max < newValue)
            {
                var b = ValidationResult.CreateBuilder();
                // The built result holds exactly this one entry, so IsValid is false and
                // Contains(ValidationCategory.Marking, ValidationError.PowerOutOfRange) is true.
                b.PutError(ValidationCategory.Marking, ValidationError.PowerOutOfRange,
                        "Power must be from " + PowerRange.Min + " to " + PowerRange.Max + ".");
                return b.Create();
            }

            return ValidationResult.Empty;
        }

        /// <summary>
        /// Speed must lie in SpeedRange, both ends included.
        /// </summary>
        public ValidationResult ValidateSpeed(short newValue)
        {
            // Same inclusive rule as power. The argument is a short, so a wider number must be
            // narrowed by the caller before it reaches this check.
            if (newValue < SpeedRange.Min || SpeedRange.Max < newValue)
            {
                var b = ValidationResult.CreateBuilder();
                b.PutError(ValidationCategory.Marking, ValidationError.SpeedOutOfRange,
                        "Speed must be from " + SpeedRange.Min + " to " + SpeedRange.Max + ".");
                return b.Create();
            }

            return ValidationResult.Empty;
        }

        /// <summary>
        /// Both bool values pass; this check exists so every marking setting has a check with the
        /// same shape.
        /// </summary>
        public ValidationResult ValidateReverse(bool newValue)
        {
            return ValidationResult.Empty;
        }

        public ValidationResult ValidatePause(bool newValue)
        {
            return ValidationResult.Empty;
        }
    }
}
