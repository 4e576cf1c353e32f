/*
 * Checks one text value on its own and returns a ValidationResult.
 */
using System;

namespace VellaTro.MarkinBox.Sketchbook.Validators
{
    public interface TextValidator
    {
        ValidationResult ValidateText(String text);
    }
}
