namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class FontStore : Store<FontMode>
    {
        public FontStore(ValidatorDelegate<FontMode> validator, Getter<FontMode> Getter, Setter<FontMode> Setter) : base(validator, Getter, Setter)
        {
        }
    }
}
