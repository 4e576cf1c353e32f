namespace VellaTro.MarkinBox.Sketchbook.Validators
{
    /// <summary>
    /// What a validation error is about.
    /// </summary>
    public enum ValidationCategory
    {
        Text,
        Marking,
        Calendar,
    }
}
