namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class XStore : Store<decimal>
    {
        public XStore(ValidatorDelegate<decimal> validator, Getter<decimal> Getter, Setter<decimal> Setter) : base(validator, Getter, Setter)
        {
        }
    }
}
