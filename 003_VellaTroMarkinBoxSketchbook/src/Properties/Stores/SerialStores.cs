/*
 * Gathers the stores for serial numbering settings and for the serial counter into one object
 * built in a single step. Seven stores are built from the same MBSerialData and two from the same
 * MBSerialCounterData. Callers reach each store through its property.
 */
using VellaTro.MarkinBox.Sketchbook.UseCases.ConfigurationAggregate.SerialAggregate;

namespace VellaTro.MarkinBox.Sketchbook.Properties.Stores
{
    public class SerialStores
    {
        public SerialSettingsFormatStore FormatStore { get; private set; }
        public SerialSettingsClearingConditionStore ClearingConditionStore { get; private set; }
        public SerialSettingsMaxValueStore MaxValueStore { get; private set; }
        public SerialSettingsMinValueStore MinValueStore { get; private set; }
        public SerialSettingsRepeatingCountStore RepeatingCountStore { get; private set; }
        public SerialSettingsClearingTimeHHStore ClearingTimeHHStore { get; private set; }
        public SerialSettingsClearingTimeMMStore ClearingTimeMMStore { get; private set; }

        /// <summary>
        /// These two wrap counterData, which is kept apart from the settings data;
        /// CounterCurrentValueStore reads and writes counterData.CurrentValue directly.
        /// </summary>
        public SerialCounterSerialNoStore CounterSerialNoStore { get; private set; }
        public SerialCounterCurrentValueStore CounterCurrentValueStore { get; private set; }

        /// <summary>
        /// Both arguments are passed on as given. The setters are private, so which store each
        /// property holds is fixed once this constructor returns.
        /// </summary>
        public SerialStores(MBSerialData data, MBSerialCounterData counterData)
        {
            FormatStore = new SerialSettingsFormatStore(data);
            ClearingConditionStore = new SerialSettingsClearingConditionStore(data);
            MaxValueStore = new SerialSettingsMaxValueStore(data);
            MinValueStore = new SerialSettingsMinValueStore(data);
            RepeatingCountStore = new SerialSettingsRepeatingCountStore(data);
            ClearingTimeHHStore = new SerialSettingsClearingTimeHHStore(data);
            ClearingTimeMMStore = new SerialSettingsClearingTimeMMStore(data);

            CounterSerialNoStore = new SerialCounterSerialNoStore(counterData);
            CounterCurrentValueStore = new SerialCounterCurrentValueStore(counterData);
        }
    }
}
