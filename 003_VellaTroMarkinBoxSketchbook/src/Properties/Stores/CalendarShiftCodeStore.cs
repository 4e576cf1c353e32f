namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class CalendarShiftCodeStore : Store<char>
    {
        public CalendarShiftCodeStore(ValidatorDelegate<char> validator, Getter<char> Getter, Setter<char> Setter) : base(validator, Getter, Setter)
        {
        }
    }
}
