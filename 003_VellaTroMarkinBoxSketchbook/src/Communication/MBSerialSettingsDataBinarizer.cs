/*
 * Converts serial settings to and from their fixed block. GetBytes fills Consts.NumOfSerial slots
 * of Consts.BytesOfSerialSetting bytes, with each field big-endian at a set offset. ToData reads
 * the same offsets back from the start of a slot, so the two methods must change together.
 */
using System.Collections.Generic;
using VellaTro.MarkinBox.Sketchbook.Serial;
using VellaTro.MarkinBox.Sketchbook.UseCases.ConfigurationAggregate.SerialAggregate;

namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    /// <summary>
    /// The Consts.NumOfSerial serial settings, 8 words each:
    /// 0 Format, 1 ClearingCondition, 2-3 MaxValue, 4-5 MinValue, 6 RepeatingCount,
    /// 7 ClearingTimeHH (high byte) and ClearingTimeMM (low byte).
    /// Missing settings are written as zeros.
    /// </summary>
    public class MBSerialSettingsDataBinarizer
    {
        readonly IList<MBSerialData> settings;

        public MBSerialSettingsDataBinarizer(IList<MBSerialData> settings)
        {
            this.settings = settings;
        }

        public byte[] GetBytes()
        {
            var bytes = new byte[Consts.NumOfSerial * Consts.BytesOfSerialSetting];
            // Extra settings are dropped, and slots with no setting stay zero.
            for (var i = 0; i < Consts.NumOfSerial && i < settings.Count; i++)
            {
                var s = settings[i];
                var at = i * Consts.BytesOfSerialSetting;
                BigEndianBitConverter.GetBytes(s.Format).CopyTo(bytes, at);
                BigEndianBitConverter.GetBytes(s.ClearingCondition).CopyTo(bytes, at + 2);
                // MaxValue and MinValue are ints taking two words each, which is why MinValue
                // starts at byte 8 and RepeatingCount at byte 12.
                BigEndianBitConverter.GetBytes(s.MaxValue).CopyTo(bytes, at + 4);
                BigEndianBitConverter.GetBytes(s.MinValue).CopyTo(bytes, at + 8);
                BigEndianBitConverter.GetBytes(s.RepeatingCount).CopyTo(bytes, at + 12);
                // The clearing time shares word 7, with the hour in the high byte and the minute
                // in the low byte. For example, 13:05 gives bytes 0D 05.
                bytes[at + 14] = s.ClearingTimeHH;
                bytes[at + 15] = s.ClearingTimeMM;
            }
            return bytes;
        }

        /// <summary>
        /// Any change to a field's width or offset here needs the same change in GetBytes, or
        /// records will not read back.
        /// </summary>
        public static MBSerialData ToData(IList<byte> bytes, int at)
        {
            return new MBSerialData
            {
                Format = BigEndianBitConverter.ToInt16(bytes, at),
                ClearingCondition = BigEndianBitConverter.ToInt16(bytes, at + 2),
                MaxValue = BigEndianBitConverter.ToInt32(bytes, at + 4),
                MinValue = BigEndianBitConverter.ToInt32(bytes, at + 8),
                RepeatingCount = BigEndianBitConverter.ToInt16(bytes, at + 12),
                ClearingTimeHH = bytes[at + 14],
                ClearingTimeMM = bytes[at + 15],
            };
        }
    }
}
