/*
 * A byte Store for a shift's ending hour; it hands its validator, getter and setter unchanged to
 * the base.
 */
namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class CalendarShiftEndingHourStore : Store<byte>
    {
        public CalendarShiftEndingHourStore(ValidatorDelegate<byte> validator, Getter<byte> getter, Setter<byte> setter) : base(validator, getter, setter)
        {
        }
    }
}
