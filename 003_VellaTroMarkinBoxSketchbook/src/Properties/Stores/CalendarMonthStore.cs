namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class CalendarMonthStore : Store<char>
    {
        public CalendarMonthStore(ValidatorDelegate<char> validator, Getter<char> Getter, Setter<char> Setter) : base(validator, Getter, Setter)
        {
        }
    }
}
