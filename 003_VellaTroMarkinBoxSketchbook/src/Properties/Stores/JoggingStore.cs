namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class JoggingStore : Store<bool>
    {
        public JoggingStore(ValidatorDelegate<bool> validator, Getter<bool> Getter, Setter<bool> Setter) : base(validator, Getter, Setter)
        {
        }
    }
}
