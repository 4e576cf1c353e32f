namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class RadiusStore : Store<decimal>
    {
        public RadiusStore(ValidatorDelegate<decimal> validator, Getter<decimal> Getter, Setter<decimal> Setter) : base(validator, Getter, Setter)
        {
        }
    }
}
