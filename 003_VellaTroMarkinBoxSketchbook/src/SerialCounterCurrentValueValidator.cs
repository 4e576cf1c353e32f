using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook
{
    /// <summary>
    /// Accepts every counter value: the counter's limits live in its serial setting, which this
    /// validator does not see.
    /// </summary>
    public class SerialCounterCurrentValueValidator
    {
        public ValidationResult Validate(int newValue)
        {
            return ValidationResult.Empty;
        }
    }
}
