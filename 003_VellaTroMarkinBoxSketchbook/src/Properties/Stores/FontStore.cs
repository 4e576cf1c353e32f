/*
 * Store of FontMode values; the caller's validator, getter and setter go straight to the base.
 */
namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class FontStore : Store<FontMode>
    {
        public FontStore(ValidatorDelegate<FontMode> validator, Getter<FontMode> getter, Setter<FontMode> setter) : base(validator, getter, setter)
        {
        }
    }
}
