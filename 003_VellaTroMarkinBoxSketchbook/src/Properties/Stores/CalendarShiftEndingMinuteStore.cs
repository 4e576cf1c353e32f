namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class CalendarShiftEndingMinuteStore : Store<byte>
    {
        public CalendarShiftEndingMinuteStore(ValidatorDelegate<byte> validator, Getter<byte> Getter, Setter<byte> Setter) : base(validator, Getter, Setter)
        {
        }
    }
}
