using System.Collections.Generic;
using System.Linq;

namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    /// <summary>
    /// Reads a reply frame: 16 16 16 02 FF, frame number, body length (2 bytes), body, 03,
    /// checksum. The body is the request's code, a status (0 = OK) and the data.
    /// </summary>
    public static class WritingResponseExtracter
    {
        public const byte StatusOk = 0x00;

        /// <summary>
        /// True when the frame is whole, its checksum right, and it answers a write with OK.
        /// </summary>
        public static bool IsOk(byte[] frame)
        {
            return IsOk(frame, WritingCommandBuilder.Code);
        }

        public static List<byte> Extract(byte[] frame)
        {
            return Extract(frame, WritingCommandBuilder.Code);
        }

        internal static bool IsOk(byte[] frame, byte code)
        {
            var body = Body(frame);
            return body != null && body.Length >= 2 && body[0] == code && body[1] == StatusOk;
        }

        internal static List<byte> Extract(byte[] frame, byte code)
        {
            return IsOk(frame, code) ? Body(frame).Skip(2).ToList() : new List<byte>();
        }

        /// <summary>
        /// The body, or null when the frame is cut, malformed or its checksum is wrong.
        /// </summary>
        static byte[] Body(byte[] frame)
        {
            if (frame == null || frame.Length < 10
                || frame[0] != 0x16 || frame[1] != 0x16 || frame[2] != 0x16 || frame[3] != 0x02 || frame[4] != 0xFF)
            {
                return null;
            }
            var length = (ushort)BigEndianBitConverter.ToInt16(frame, 6);
            if (frame.Length != length + 10 || frame[length + 8] != 0x03)
            {
                return null;
            }
            byte sum = 0;
            for (var i = 3; i < frame.Length - 1; i++)
            {
                sum += frame[i];
            }
            if (sum != frame[frame.Length - 1])
            {
                return null;
            }
            return frame.Skip(8).Take(length).ToArray();
        }
    }
}
