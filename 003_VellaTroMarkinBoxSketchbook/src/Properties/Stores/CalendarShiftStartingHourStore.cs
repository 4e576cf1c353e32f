namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class CalendarShiftStartingHourStore : Store<byte>
    {
        public CalendarShiftStartingHourStore(ValidatorDelegate<byte> validator, Getter<byte> Getter, Setter<byte> Setter) : base(validator, Getter, Setter)
        {
        }
    }
}
