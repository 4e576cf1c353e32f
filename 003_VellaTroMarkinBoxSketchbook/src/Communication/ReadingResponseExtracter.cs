using System.Collections.Generic;

namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    public static class ReadingResponseExtracter
    {
        /// <summary>
        /// The words read, as bytes; empty when the reply is missing, broken or not OK.
        /// </summary>
        public static List<byte> Extract(byte[] frame)
        {
            return WritingResponseExtracter.Extract(frame, ReadingCommandBuilder.Code);
        }
    }
}
