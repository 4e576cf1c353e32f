/*
 * Store of string values; the caller's validator, getter and setter go unchanged to the base.
 */
namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class TextStore : Store<string>
    {
        public TextStore(ValidatorDelegate<string> validator, Getter<string> getter, Setter<string> setter) : base(validator, getter, setter)
        {
        }
    }
}
