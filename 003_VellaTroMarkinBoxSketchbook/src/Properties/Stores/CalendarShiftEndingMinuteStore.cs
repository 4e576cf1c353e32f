/*
 * A byte Store for a shift's ending minute; it hands its validator, getter and setter unchanged to
 * the base.
 */
namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class CalendarShiftEndingMinuteStore : Store<byte>
    {
        public CalendarShiftEndingMinuteStore(ValidatorDelegate<byte> validator, Getter<byte> getter, Setter<byte> setter) : base(validator, getter, setter)
        {
        }
    }
}
