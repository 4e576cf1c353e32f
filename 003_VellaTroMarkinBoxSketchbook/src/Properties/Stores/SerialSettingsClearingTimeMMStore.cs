using VellaTro.MarkinBox.Sketchbook.UseCases.ConfigurationAggregate.SerialAggregate;
using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class SerialSettingsClearingTimeMMStore : Store<byte>
    {
        /// <summary>
        /// Getter and setter read and write data.ClearingTimeMM directly. No rule is pinned, so every
        /// value passes.
        /// </summary>
        public SerialSettingsClearingTimeMMStore(MBSerialData data) :
            base(new ValidatorDelegate<byte>(EmptyValidator.Validate<byte>),
            new Getter<byte>(() => { return data.ClearingTimeMM; }),
            new Setter<byte>((byte value) => { data.ClearingTimeMM = value; })) { }
    }
}
