/*
 * Cuts a raw reply into file names, one fixed-size text block per file, in file order.
 */
using System.Collections.Generic;
using static VellaTro.MarkinBox.Sketchbook.MBMemories;

namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    /// <summary>
    /// The names of files 0 to 254, 16 words each.
    /// </summary>
    public class ResponseRemoteFileNames
    {
        public const int NumOfNames = 255;

        public bool IsOk { get; private set; }
        public List<string> Value { get; private set; } = new List<string>();

        public ResponseRemoteFileNames(IRawResponse raw)
        {
            // The whole block is needed: NumOfNames times WordsOfFileName words, at two bytes
            // each. Otherwise IsOk is false and no name is read.
            IsOk = raw.IsOk && raw.Data.Count >= NumOfNames * Sizes.WordsOfFileName * 2;
            for (var i = 0; IsOk && i < NumOfNames; i++)
            {
                // Name i starts at byte i times WordsOfFileName times 2, and ToText is given the
                // word count.
                Value.Add(BigEndianBitConverter.ToText(raw.Data, i * Sizes.WordsOfFileName * 2, Sizes.WordsOfFileName));
            }
        }
    }
}
