namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class PitchStore : Store<decimal>
    {
        public PitchStore(ValidatorDelegate<decimal> validator, Getter<decimal> Getter, Setter<decimal> Setter) : base(validator, Getter, Setter)
        {
        }
    }
}
