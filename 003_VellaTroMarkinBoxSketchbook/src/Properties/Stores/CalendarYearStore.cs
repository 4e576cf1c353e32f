/*
 * A char Store for a calendar year; it hands its validator, getter and setter unchanged to the
 * base.
 */
namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class CalendarYearStore : Store<char>
    {
        public CalendarYearStore(ValidatorDelegate<char> validator, Getter<char> getter, Setter<char> setter) : base(validator, getter, setter)
        {
        }
    }
}
