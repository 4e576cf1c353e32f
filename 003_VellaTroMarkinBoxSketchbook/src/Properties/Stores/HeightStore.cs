namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class HeightStore : Store<decimal>
    {
        public HeightStore(ValidatorDelegate<decimal> validator, Getter<decimal> Getter, Setter<decimal> Setter) : base(validator, Getter, Setter)
        {
        }
    }
}
