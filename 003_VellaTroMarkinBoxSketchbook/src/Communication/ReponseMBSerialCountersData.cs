/*
 * Turns a raw reply into one counter per serial slot. The data is cut into equal fixed-size
 * pieces, in order, and each piece goes to MBSerialCountersDataBinarizer.
 */
using System.Collections.Generic;
using VellaTro.MarkinBox.Sketchbook.Serial;

namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    /// <summary>
    /// The serial counters (layout in MBSerialCountersDataBinarizer).
    /// </summary>
    public class ReponseMBSerialCountersData
    {
        public bool IsOk { get; private set; }
        public List<MBSerialCounterData> Value { get; private set; } = new List<MBSerialCounterData>();

        public ReponseMBSerialCountersData(IRawResponse raw)
        {
            // A failed or short reply leaves IsOk false, so the loop never runs and Value stays
            // empty. Bytes past the last counter are ignored.
            IsOk = raw.IsOk && raw.Data.Count >= Consts.NumOfSerial * Consts.BytesOfSerialCounter;
            for (var i = 0; IsOk && i < Consts.NumOfSerial; i++)
            {
                // Counter i starts at byte i times BytesOfSerialCounter.
                Value.Add(MBSerialCountersDataBinarizer.ToData(raw.Data, i * Consts.BytesOfSerialCounter));
            }
        }
    }
}
