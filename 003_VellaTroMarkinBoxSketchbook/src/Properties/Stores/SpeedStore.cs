namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class SpeedStore : Store<short>
    {
        public SpeedStore(ValidatorDelegate<short> validator, Getter<short> Getter, Setter<short> Setter) : base(validator, Getter, Setter)
        {
        }
    }
}
