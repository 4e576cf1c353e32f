/*
 * Store of byte values; the caller's validator, getter and setter are handed straight to the base.
 */
namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class BasePointStore : Store<byte>
    {
        public BasePointStore(ValidatorDelegate<byte> validator, Getter<byte> getter, Setter<byte> setter) : base(validator, getter, setter)
        {
        }
    }
}
