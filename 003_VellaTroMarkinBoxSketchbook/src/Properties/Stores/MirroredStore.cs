/*
 * Store of bool values; validator, getter and setter come from the caller and go to the base.
 */
namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class MirroredStore : Store<bool>
    {
        public MirroredStore(ValidatorDelegate<bool> validator, Getter<bool> getter, Setter<bool> setter) : base(validator, getter, setter)
        {
        }
    }
}
