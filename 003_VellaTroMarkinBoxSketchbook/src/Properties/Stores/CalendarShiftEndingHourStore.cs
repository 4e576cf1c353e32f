namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class CalendarShiftEndingHourStore : Store<byte>
    {
        public CalendarShiftEndingHourStore(ValidatorDelegate<byte> validator, Getter<byte> Getter, Setter<byte> Setter) : base(validator, Getter, Setter)
        {
        }
    }
}
