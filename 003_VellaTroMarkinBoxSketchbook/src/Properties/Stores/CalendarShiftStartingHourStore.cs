/*
 * A byte Store for a shift's starting hour; it hands its validator, getter and setter unchanged to
 * the base.
 */
namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class CalendarShiftStartingHourStore : Store<byte>
    {
        public CalendarShiftStartingHourStore(ValidatorDelegate<byte> validator, Getter<byte> getter, Setter<byte> setter) : base(validator, getter, setter)
        {
        }
    }
}
