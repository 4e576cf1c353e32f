/*
 * A char Store for a shift code; it hands its validator, getter and setter unchanged to the base.
 */
namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class CalendarShiftCodeStore : Store<char>
    {
        public CalendarShiftCodeStore(ValidatorDelegate<char> validator, Getter<char> getter, Setter<char> setter) : base(validator, getter, setter)
        {
        }
    }
}
