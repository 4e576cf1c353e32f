namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class CalendarShiftStartingMinuteStore : Store<byte>
    {
        public CalendarShiftStartingMinuteStore(ValidatorDelegate<byte> validator, Getter<byte> Getter, Setter<byte> Setter) : base(validator, Getter, Setter)
        {
        }
    }
}
