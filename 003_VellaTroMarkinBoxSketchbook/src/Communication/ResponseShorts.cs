/*
 * Turns a raw reply into signed 16-bit values, one per two-byte word, in order.
 */
using System.Collections.Generic;

namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    /// <summary>
    /// Every word read.
    /// </summary>
    public class ResponseShorts
    {
        public bool IsOk { get; private set; }
        public List<short> Value { get; private set; } = new List<short>();

        public ResponseShorts(IRawResponse raw)
        {
            // An empty or odd-length reply is refused, so IsOk is false and Value is empty.
            IsOk = raw.IsOk && raw.Data.Count >= 2 && raw.Data.Count % 2 == 0;
            for (var i = 0; IsOk && i < raw.Data.Count; i += 2)
            {
                Value.Add(BigEndianBitConverter.ToInt16(raw.Data, i));
            }
        }
    }
}
