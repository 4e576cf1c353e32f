namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class IsBezierCurveStore : Store<bool>
    {
        public IsBezierCurveStore(ValidatorDelegate<bool> validator, Getter<bool> Getter, Setter<bool> Setter) : base(validator, Getter, Setter)
        {
        }
    }
}
