namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class AspectStore : Store<decimal>
    {
        public AspectStore(ValidatorDelegate<decimal> validator, Getter<decimal> Getter, Setter<decimal> Setter) : base(validator, Getter, Setter)
        {
        }
    }
}
