/*
 * Store of bool values; the caller's validator, getter and setter are handed straight to the base.
 */
namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class ReverseStore : Store<bool>
    {
        public ReverseStore(ValidatorDelegate<bool> validator, Getter<bool> getter, Setter<bool> setter) : base(validator, getter, setter)
        {
        }
    }
}
