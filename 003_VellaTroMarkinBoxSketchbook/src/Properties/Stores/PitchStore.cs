/*
 * Store of decimal values; the constructor hands the caller's validator, getter and setter to the
 * base.
 */
namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class PitchStore : Store<decimal>
    {
        public PitchStore(ValidatorDelegate<decimal> validator, Getter<decimal> getter, Setter<decimal> setter) : base(validator, getter, setter)
        {
        }
    }
}
