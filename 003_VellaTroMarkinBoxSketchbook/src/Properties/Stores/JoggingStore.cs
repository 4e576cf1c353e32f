/*
 * Store of bool values; the constructor passes the caller's validator, getter and setter to the
 * base.
 */
namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class JoggingStore : Store<bool>
    {
        public JoggingStore(ValidatorDelegate<bool> validator, Getter<bool> getter, Setter<bool> setter) : base(validator, getter, setter)
        {
        }
    }
}
