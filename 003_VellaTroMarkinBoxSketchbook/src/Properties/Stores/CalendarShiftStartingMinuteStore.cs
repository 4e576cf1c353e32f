/*
 * A byte Store for a shift's starting minute; it hands its validator, getter and setter unchanged
 * to the base.
 */
namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class CalendarShiftStartingMinuteStore : Store<byte>
    {
        public CalendarShiftStartingMinuteStore(ValidatorDelegate<byte> validator, Getter<byte> getter, Setter<byte> setter) : base(validator, getter, setter)
        {
        }
    }
}
