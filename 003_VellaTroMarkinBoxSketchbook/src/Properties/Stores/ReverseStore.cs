namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class ReverseStore : Store<bool>
    {
        public ReverseStore(ValidatorDelegate<bool> validator, Getter<bool> Getter, Setter<bool> Setter) : base(validator, Getter, Setter)
        {
        }
    }
}
