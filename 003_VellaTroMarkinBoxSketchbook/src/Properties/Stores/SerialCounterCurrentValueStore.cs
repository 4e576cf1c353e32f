/*
 * Keeps the serial counter's current value: reads and writes go straight to the given data object,
 * checked by SerialCounterCurrentValueValidator.Validate.
 */
namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class SerialCounterCurrentValueStore : Store<int>
    {
        public SerialCounterCurrentValueStore(MBSerialCounterData data) : 
            base(new ValidatorDelegate<int>(new SerialCounterCurrentValueValidator().Validate),
            new Getter<int>(() => { return data.CurrentValue; }),
            new Setter<int>((int value) => { data.CurrentValue = value; })) { }
    }
}
