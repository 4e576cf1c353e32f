namespace VellaTro.MarkinBox.Sketchbook.Validators
{
    /// <summary>
    /// For values that have no rule: every value passes.
    /// </summary>
    public static class EmptyValidator
    {
        public static ValidationResult Validate<T>(T newValue)
        {
            return ValidationResult.Empty;
        }
    }
}
