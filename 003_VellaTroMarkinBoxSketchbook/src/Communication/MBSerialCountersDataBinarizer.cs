/*
 * Converts serial counters to and from their fixed block. GetBytes fills Consts.NumOfSerial slots
 * of Consts.BytesOfSerialCounter bytes each. ToData reads one counter back from the start offset
 * of its slot.
 */
using System.Collections.Generic;
using VellaTro.MarkinBox.Sketchbook.Serial;

namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    /// <summary>
    /// The Consts.NumOfSerial serial counters, 8 words each:
    /// 0 SerialNo, 1-2 CurrentValue, 3-7 spare (0).
    /// Missing counters are written as zeros.
    /// </summary>
    public class MBSerialCountersDataBinarizer
    {
        readonly IList<MBSerialCounterData> counters;

        public MBSerialCountersDataBinarizer(IList<MBSerialCounterData> counters)
        {
            this.counters = counters;
        }

        public byte[] GetBytes()
        {
            var bytes = new byte[Consts.NumOfSerial * Consts.BytesOfSerialCounter];
            // Stops at whichever runs out first, so extra counters are dropped and slots with no
            // counter stay zero.
            for (var i = 0; i < Consts.NumOfSerial && i < counters.Count; i++)
            {
                var at = i * Consts.BytesOfSerialCounter;
                // SerialNo is the low byte of word 0. CurrentValue fills words 1 and 2, high word
                // first; for example, 70000 gives bytes 00 01 11 70.
                bytes[at + 1] = counters[i].SerialNo;
                BigEndianBitConverter.GetBytes(counters[i].CurrentValue).CopyTo(bytes, at + 2);
            }
            return bytes;
        }

        public static MBSerialCounterData ToData(IList<byte> bytes, int at)
        {
            return new MBSerialCounterData
            {
                SerialNo = bytes[at + 1],
                CurrentValue = BigEndianBitConverter.ToInt32(bytes, at + 2),
            };
        }
    }
}
