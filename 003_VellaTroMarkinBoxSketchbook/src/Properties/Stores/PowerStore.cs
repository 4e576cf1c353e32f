/*
 * Store of short values; the caller's validator, getter and setter go unchanged to the base.
 */
namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class PowerStore : Store<short>
    {
        public PowerStore(ValidatorDelegate<short> validator, Getter<short> getter, Setter<short> setter) : base(validator, getter, setter)
        {
        }
    }
}
