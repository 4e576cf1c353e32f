using System;
using VellaTro.MarkinBox.Sketchbook.Parameters;
using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Properties
{
    public delegate Type Getter<Type>();

    public delegate void Setter<Type>(Type value);

    /// <summary>
    /// Judges a proposed value of Type and reports the outcome as a ValidationResult.
    /// </summary>
    public delegate ValidationResult ValidatorDelegate<Type>(Type value);

}
