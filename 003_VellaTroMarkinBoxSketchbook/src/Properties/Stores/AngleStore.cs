/*
 * Store of decimal values; the caller's validator, getter and setter go unchanged to the base.
 */
namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class AngleStore : Store<decimal>
    {
        public AngleStore(ValidatorDelegate<decimal> validator, Getter<decimal> getter, Setter<decimal> setter) : base(validator, getter, setter)
        {
        }
    }
}
