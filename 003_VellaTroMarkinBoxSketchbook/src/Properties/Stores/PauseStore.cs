namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class PauseStore : Store<bool>
    {
        public PauseStore(ValidatorDelegate<bool> validator, Getter<bool> Getter, Setter<bool> Setter) : base(validator, Getter, Setter)
        {
        }
    }
}
