/*
 * A char Store for a calendar day; it hands its validator, getter and setter unchanged to the
 * base.
 */
namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class CalendarDayStore : Store<char>
    {
        public CalendarDayStore(ValidatorDelegate<char> validator, Getter<char> getter, Setter<char> setter) : base(validator, getter, setter)
        {
        }
    }
}
