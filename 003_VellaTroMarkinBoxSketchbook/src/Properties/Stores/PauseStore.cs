/*
 * Store of bool values; the caller's validator, getter and setter pass to the base.
 */
namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class PauseStore : Store<bool>
    {
        public PauseStore(ValidatorDelegate<bool> validator, Getter<bool> getter, Setter<bool> setter) : base(validator, getter, setter)
        {
        }
    }
}
