using VellaTro.MarkinBox.Sketchbook.Validators;

namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class SerialCounterSerialNoStore : Store<byte>
    {
        /// <summary>
        /// Getter and setter read and write data.SerialNo directly. No rule is pinned, so every
        /// value passes.
        /// </summary>
        public SerialCounterSerialNoStore(MBSerialCounterData data) :
            base(new ValidatorDelegate<byte>(EmptyValidator.Validate<byte>),
            new Getter<byte>(() => { return data.SerialNo; }),
            new Setter<byte>((byte value) => { data.SerialNo = value; })) { }
    }
}
