using VellaTro.MarkinBox.Sketchbook.UseCases.ConfigurationAggregate.SerialAggregate;
using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class SerialSettingsMinValueStore : Store<int>
    {
        /// <summary>
        /// Getter and setter read and write data.MinValue directly. No rule is pinned, so every
        /// value passes.
        /// </summary>
        public SerialSettingsMinValueStore(MBSerialData data) :
            base(new ValidatorDelegate<int>(EmptyValidator.Validate<int>),
            new Getter<int>(() => { return data.MinValue; }),
            new Setter<int>((int value) => { data.MinValue = value; })) { }
    }
}
