namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class CalendarDayStore : Store<char>
    {
        public CalendarDayStore(ValidatorDelegate<char> validator, Getter<char> Getter, Setter<char> Setter) : base(validator, Getter, Setter)
        {
        }
    }
}
