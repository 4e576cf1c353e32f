/*
 * Turns a raw reply into one settings record per serial slot. The data is cut into equal pieces,
 * in order, and each piece goes to MBSerialSettingsDataBinarizer.
 */
using System.Collections.Generic;
using VellaTro.MarkinBox.Sketchbook.Serial;
using VellaTro.MarkinBox.Sketchbook.UseCases.ConfigurationAggregate.SerialAggregate;

namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    /// <summary>
    /// The serial settings (layout in MBSerialSettingsDataBinarizer).
    /// </summary>
    public class ReponseMBSerialSettingsData
    {
        public bool IsOk { get; private set; }
        public List<MBSerialData> Value { get; private set; } = new List<MBSerialData>();

        public ReponseMBSerialSettingsData(IRawResponse raw)
        {
            // A failed or short reply sets IsOk false, so the loop never runs and Value stays
            // empty. Bytes past the last record are ignored.
            IsOk = raw.IsOk && raw.Data.Count >= Consts.NumOfSerial * Consts.BytesOfSerialSetting;
            for (var i = 0; IsOk && i < Consts.NumOfSerial; i++)
            {
                // Record i starts at byte i times BytesOfSerialSetting.
                Value.Add(MBSerialSettingsDataBinarizer.ToData(raw.Data, i * Consts.BytesOfSerialSetting));
            }
        }
    }
}
