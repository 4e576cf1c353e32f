using VellaTro.MarkinBox.Sketchbook.UseCases.ConfigurationAggregate.SerialAggregate;
using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class SerialSettingsClearingConditionStore : Store<short>
    {
        /// <summary>
        /// Getter and setter read and write data.ClearingCondition directly. No rule is pinned, so every
        /// value passes.
        /// </summary>
        public SerialSettingsClearingConditionStore(MBSerialData data) :
            base(new ValidatorDelegate<short>(EmptyValidator.Validate<short>),
            new Getter<short>(() => { return data.ClearingCondition; }),
            new Setter<short>((short value) => { data.ClearingCondition = value; })) { }
    }
}
