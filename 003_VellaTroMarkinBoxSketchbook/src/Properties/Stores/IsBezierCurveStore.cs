/*
 * Store of bool values; the caller supplies validator, getter and setter, which go unchanged to
 * the base.
 */
namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class IsBezierCurveStore : Store<bool>
    {
        public IsBezierCurveStore(ValidatorDelegate<bool> validator, Getter<bool> getter, Setter<bool> setter) : base(validator, getter, setter)
        {
        }
    }
}
