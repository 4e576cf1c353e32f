using VellaTro.MarkinBox.Sketchbook.UseCases.ConfigurationAggregate.SerialAggregate;
using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class SerialSettingsRepeatingCountStore : Store<short>
    {
        /// <summary>
        /// Getter and setter read and write data.RepeatingCount directly. No rule is pinned, so every
        /// value passes.
        /// </summary>
        public SerialSettingsRepeatingCountStore(MBSerialData data) :
            base(new ValidatorDelegate<short>(EmptyValidator.Validate<short>),
            new Getter<short>(() => { return data.RepeatingCount; }),
            new Setter<short>((short value) => { data.RepeatingCount = value; })) { }
    }
}
