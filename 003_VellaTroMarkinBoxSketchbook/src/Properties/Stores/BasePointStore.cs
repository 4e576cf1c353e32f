namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class BasePointStore : Store<byte>
    {
        public BasePointStore(ValidatorDelegate<byte> validator, Getter<byte> Getter, Setter<byte> Setter) : base(validator, Getter, Setter)
        {
        }
    }
}
