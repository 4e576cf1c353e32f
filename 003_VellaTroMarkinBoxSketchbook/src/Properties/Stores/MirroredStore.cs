namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class MirroredStore : Store<bool>
    {
        public MirroredStore(ValidatorDelegate<bool> validator, Getter<bool> Getter, Setter<bool> Setter) : base(validator, Getter, Setter)
        {
        }
    }
}
