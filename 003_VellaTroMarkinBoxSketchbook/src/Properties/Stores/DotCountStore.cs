/*
 * Store of DotCount2D values; the constructor passes the caller's validator, getter and setter
 * unchanged to the base.
 */
namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class DotCountStore : Store<DotCount2D>
    {
        public DotCountStore(ValidatorDelegate<DotCount2D> validator, Getter<DotCount2D> getter, Setter<DotCount2D> setter) : base(validator, getter, setter)
        {
        }
    }
}
