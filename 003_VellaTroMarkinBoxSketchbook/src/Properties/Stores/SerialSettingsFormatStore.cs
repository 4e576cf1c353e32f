using VellaTro.MarkinBox.Sketchbook.UseCases.ConfigurationAggregate.SerialAggregate;
using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class SerialSettingsFormatStore : Store<short>
    {
        /// <summary>
        /// Getter and setter read and write data.Format directly. No rule is pinned, so every
        /// value passes.
        /// </summary>
        public SerialSettingsFormatStore(MBSerialData data) :
            base(new ValidatorDelegate<short>(EmptyValidator.Validate<short>),
            new Getter<short>(() => { return data.Format; }),
            new Setter<short>((short value) => { data.Format = value; })) { }
    }
}
