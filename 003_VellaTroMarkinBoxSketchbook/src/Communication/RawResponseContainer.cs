/*
 * Holds a response's OK flag and data bytes. Both properties are set only in the constructor.
 */
using System.Collections.Generic;

namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    public class RawResponseContainer : IRawResponse
    {
        public bool IsOk { get; private set; }
        public List<byte> Data { get; private set; }

        public RawResponseContainer(bool isOk, List<byte> data)
        {
            IsOk = isOk;
            Data = data;
        }
    }
}
