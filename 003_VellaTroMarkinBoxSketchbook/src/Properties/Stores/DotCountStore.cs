namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class DotCountStore : Store<DotCount2D>
    {
        public DotCountStore(ValidatorDelegate<DotCount2D> validator, Getter<DotCount2D> Getter, Setter<DotCount2D> Setter) : base(validator, Getter, Setter)
        {
        }
    }
}
