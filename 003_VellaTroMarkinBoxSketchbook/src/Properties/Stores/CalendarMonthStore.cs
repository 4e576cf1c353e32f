/*
 * A char Store for a calendar month; it hands its validator, getter and setter unchanged to the
 * base.
 */
namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class CalendarMonthStore : Store<char>
    {
        public CalendarMonthStore(ValidatorDelegate<char> validator, Getter<char> getter, Setter<char> setter) : base(validator, getter, setter)
        {
        }
    }
}
