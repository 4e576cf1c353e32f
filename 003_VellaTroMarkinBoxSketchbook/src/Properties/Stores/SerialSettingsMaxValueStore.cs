using VellaTro.MarkinBox.Sketchbook.UseCases.ConfigurationAggregate.SerialAggregate;
using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class SerialSettingsMaxValueStore : Store<int>
    {
        /// <summary>
        /// Getter and setter read and write data.MaxValue directly. No rule is pinned, so every
        /// value passes.
        /// </summary>
        public SerialSettingsMaxValueStore(MBSerialData data) :
            base(new ValidatorDelegate<int>(EmptyValidator.Validate<int>),
            new Getter<int>(() => { return data.MaxValue; }),
            new Setter<int>((int value) => { data.MaxValue = value; })) { }
    }
}
