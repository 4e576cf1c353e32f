namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class YStore : Store<decimal>
    {
        public YStore(ValidatorDelegate<decimal> validator, Getter<decimal> Getter, Setter<decimal> Setter) : base(validator, Getter, Setter)
        {
        }
    }
}
