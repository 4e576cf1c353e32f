using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook
{
    /// <summary>
    /// Any character may stand for a shift.
    /// </summary>
    public class CalendarShiftCodeValidator
    {
        public ValidationResult Validate(char newValue)
        {
            return ValidationResult.Empty;
        }
    }

    /// <summary>
    /// An hour of the day: 0 to 23.
    /// </summary>
    public class CalendarShiftStartingHourValidator
    {
        public ValidationResult Validate(byte newValue)
        {
            return CalendarShiftTime.ValidateHour(newValue);
        }
    }

    /// <summary>
    /// A minute of the hour: 0 to 59.
    /// </summary>
    public class CalendarShiftStartingMinuteValidator
    {
        public ValidationResult Validate(byte newValue)
        {
            return CalendarShiftTime.ValidateMinute(newValue);
        }
    }

    /// <summary>
    /// An hour of the day: 0 to 23.
    /// </summary>
    public class CalendarShiftEndingHourValidator
    {
        public ValidationResult Validate(byte newValue)
        {
            return CalendarShiftTime.ValidateHour(newValue);
        }
    }

    /// <summary>
    /// A minute of the hour: 0 to 59.
    /// </summary>
    public class CalendarShiftEndingMinuteValidator
    {
        public ValidationResult Validate(byte newValue)
        {
            return CalendarShiftTime.ValidateMinute(newValue);
        }
    }

    static class CalendarShiftTime
    {
        public static ValidationResult ValidateHour(byte newValue)
        {
            return 23 < newValue ? Error(ValidationError.HourOutOfRange, "Hours must be from 0 to 23.") : ValidationResult.Empty;
        }

        public static ValidationResult ValidateMinute(byte newValue)
        {
            return 59 < newValue ? Error(ValidationError.MinuteOutOfRange, "Minutes must be from 0 to 59.") : ValidationResult.Empty;
        }

        static ValidationResult Error(ValidationError error, string message)
        {
            var b = ValidationResult.CreateBuilder();
            b.PutError(ValidationCategory.Calendar, error, message);
            return b.Create();
        }
    }
}
