using System.Collections.Generic;

namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    /// <summary>
    /// The data bytes as they came back.
    /// </summary>
    public class ResponseRaw
    {
        public bool IsOk { get; private set; }
        public List<byte> Value { get; private set; }

        public ResponseRaw(IRawResponse raw)
        {
            IsOk = raw.IsOk;
            Value = raw.Data;
        }
    }
}
