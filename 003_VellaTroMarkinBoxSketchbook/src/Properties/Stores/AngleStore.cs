namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class AngleStore : Store<decimal>
    {
        public AngleStore(ValidatorDelegate<decimal> validator, Getter<decimal> Getter, Setter<decimal> Setter) : base(validator, Getter, Setter)
        {
        }
    }
}
