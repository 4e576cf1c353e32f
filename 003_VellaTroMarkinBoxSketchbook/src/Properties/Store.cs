using System;
using VellaTro.MarkinBox.Sketchbook.Parameters;
using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Properties
{
    public delegate T Getter<T>();

    public delegate void Setter<T>(T value);

    /// <summary>
    /// Judges a proposed value of T and reports the outcome as a ValidationResult.
    /// </summary>
    public delegate ValidationResult ValidatorDelegate<T>(T value);

    /// <summary>
    /// One editable value: it is read through the getter, and a new value is checked by the
    /// validator before the setter writes it. The store keeps no copy of the value.
    /// </summary>
    public class Store<T>
    {
        private readonly ValidatorDelegate<T> validator;
        private readonly Getter<T> getter;
        private readonly Setter<T> setter;
        private ModificationListener onFailure;

        public Store(ValidatorDelegate<T> validator, Getter<T> getter, Setter<T> setter)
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
        public T Value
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
