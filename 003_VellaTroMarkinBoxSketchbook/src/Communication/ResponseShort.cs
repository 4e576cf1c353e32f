/*
 * Reads the first word of a raw reply as a signed 16-bit value.
 */
namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    /// <summary>
    /// One word.
    /// </summary>
    public class ResponseShort
    {
        public bool IsOk { get; private set; }
        public short Value { get; private set; }

        public ResponseShort(IRawResponse raw)
        {
            // At least two bytes are needed, and further bytes are ignored. On failure Value stays
            // 0.
            IsOk = raw.IsOk && raw.Data.Count >= 2;
            if (IsOk)
            {
                Value = BigEndianBitConverter.ToInt16(raw.Data, 0);
            }
        }
    }
}
