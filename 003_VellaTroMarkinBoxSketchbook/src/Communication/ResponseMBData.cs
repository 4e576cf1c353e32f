/*
 * Wraps the first field record of a raw reply as an immutable MBData.
 */
using VellaTro.MarkinBox.Sketchbook.MBFile;

namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    /// <summary>
    /// One field record (176 bytes).
    /// </summary>
    public class ResponseMBData
    {
        public bool IsOk { get; private set; }
        public MBData Value { get; private set; }

        public ResponseMBData(IRawResponse raw)
        {
            // A failed or short reply leaves Value null. Bytes past the record are dropped by
            // GetRange.
            IsOk = raw.IsOk && raw.Data.Count >= Consts.NumofFieldBytes;
            if (IsOk)
            {
                Value = new MBData(raw.Data.GetRange(0, Consts.NumofFieldBytes).ToArray());
            }
        }
    }
}
