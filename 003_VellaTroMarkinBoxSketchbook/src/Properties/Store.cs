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

    /// <summary>
    /// One editable value: it is read through the getter, and a new value is checked by the
    /// validator before the setter writes it. The store keeps no copy of the value.
    /// </summary>
    public class Store<Type>
    {
        private readonly ValidatorDelegate<Type> validator;
        private readonly Getter<Type> getter;
        private readonly Setter<Type> setter;
        private ModificationListener onFailure;

        public Store(ValidatorDelegate<Type> validator, Getter<Type> getter, Setter<Type> setter)
        {
            this.validator = validator;
            this.getter = getter;
            this.setter = setter;
        }

        /// <summary>
        /// Raised with the result and this store when a value is refused.
        /// </summary>
        public event ModificationListener OnFailure
        {
            add { this.onFailure += value; }
            remove { this.onFailure = this.onFailure.Exclude(value); }
        }

        /// <summary>
        /// A refused value raises OnFailure and writes nothing; an accepted one goes to the setter.
        /// </summary>
        public Type Value
        {
            get { return this.getter(); }
            set
            {
                var result = this.validator(value);
                if (!result.IsValid)
                {
                    this.onFailure?.Invoke(result, this);
                    return;
                }
                this.setter(value);
            }
        }
    }
}
