namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class PowerStore : Store<short>
    {
        public PowerStore(ValidatorDelegate<short> validator, Getter<short> Getter, Setter<short> Setter) : base(validator, Getter, Setter)
        {
        }
    }
}
