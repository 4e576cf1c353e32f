namespace VellaTro.MarkinBox.Sketchbook.Validators
{
    /// <summary>
    /// The code of a validation error, so callers can match on it rather than on the message.
    /// </summary>
    public enum ValidationError
    {
        TextLengthOutOfRange,
        PowerOutOfRange,
        SpeedOutOfRange,
        HourOutOfRange,
        MinuteOutOfRange,
    }
}
