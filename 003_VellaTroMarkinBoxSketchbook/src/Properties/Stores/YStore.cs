/*
 * Store of decimal values; the caller's validator, getter and setter pass straight to the base.
 */
namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class YStore : Store<decimal>
    {
        public YStore(ValidatorDelegate<decimal> validator, Getter<decimal> getter, Setter<decimal> setter) : base(validator, getter, setter)
        {
        }
    }
}
