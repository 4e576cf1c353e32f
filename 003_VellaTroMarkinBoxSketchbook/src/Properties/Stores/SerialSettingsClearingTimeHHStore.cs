using VellaTro.MarkinBox.Sketchbook.UseCases.ConfigurationAggregate.SerialAggregate;
using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class SerialSettingsClearingTimeHHStore : Store<byte>
    {
        /// <summary>
        /// Getter and setter read and write data.ClearingTimeHH directly. No rule is pinned, so every
        /// value passes.
        /// </summary>
        public SerialSettingsClearingTimeHHStore(MBSerialData data) :
            base(new ValidatorDelegate<byte>(EmptyValidator.Validate<byte>),
            new Getter<byte>(() => { return data.ClearingTimeHH; }),
            new Setter<byte>((byte value) => { data.ClearingTimeHH = value; })) { }
    }
}
