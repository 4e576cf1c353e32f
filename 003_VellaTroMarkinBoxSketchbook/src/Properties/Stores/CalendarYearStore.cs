namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class CalendarYearStore : Store<char>
    {
        public CalendarYearStore(ValidatorDelegate<char> validator, Getter<char> Getter, Setter<char> Setter) : base(validator, Getter, Setter)
        {
        }
    }
}
