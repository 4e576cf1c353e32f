/*
 * Turns a raw reply into characters, reading each two-byte word as one 16-bit code unit.
 */
using System.Collections.Generic;

namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    /// <summary>
    /// One character a word.
    /// </summary>
    public class ResponseChars
    {
        public bool IsOk { get; private set; }
        public List<char> Value { get; private set; } = new List<char>();

        public ResponseChars(IRawResponse raw)
        {
            // An empty or odd-length reply is refused, so Value stays empty and no half word is
            // read.
            IsOk = raw.IsOk && raw.Data.Count >= 2 && raw.Data.Count % 2 == 0;
            for (var i = 0; IsOk && i < raw.Data.Count; i += 2)
            {
                Value.Add((char)BigEndianBitConverter.ToInt16(raw.Data, i));
            }
        }
    }
}
