/*
 * Store of short values; the constructor passes the caller's validator, getter and setter to the
 * base.
 */
namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class SpeedStore : Store<short>
    {
        public SpeedStore(ValidatorDelegate<short> validator, Getter<short> getter, Setter<short> setter) : base(validator, getter, setter)
        {
        }
    }
}
