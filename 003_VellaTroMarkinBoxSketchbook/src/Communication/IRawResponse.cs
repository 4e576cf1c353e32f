using System.Collections.Generic;

namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    /// <summary>
    /// The data bytes the machine sent back, and whether every frame of it was answered OK.
    /// </summary>
    public interface IRawResponse
    {
        bool IsOk { get; }
        List<byte> Data { get; }
    }
}
