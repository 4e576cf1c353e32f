namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class TextStore : Store<string>
    {
        public TextStore(ValidatorDelegate<string> validator, Getter<string> Getter, Setter<string> Setter) : base(validator, Getter, Setter)
        {
        }
    }
}
