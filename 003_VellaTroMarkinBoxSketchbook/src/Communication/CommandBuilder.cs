/*
 * Frames a subclass's body as header bytes with a frame number, a two-byte body length, the body,
 * end code 0x03 and a one-byte checksum. Subclasses supply only GetBody.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    public abstract class CommandBuilder
    {
        byte FrameNo { get; set; }

        protected CommandBuilder()
        {
            // The number is taken once here, so repeated ToBytes calls on one builder reuse it,
            // while each new builder takes the next.
            FrameNo = FrameNumberManager.Instance.GetNumber();
        }

        public byte[] ToBytes()
        {
            var bytes = new List<byte>();

            var header = GetHeader();
            var body = GetBody();

            bytes.AddRange(header);
            bytes.AddRange(BigEndianBitConverter.GetBytes((short)body.Count));
            bytes.AddRange(body);
            bytes.Add(0x03);
            bytes.Add(GetCheckSum(body));

            return bytes.ToArray();
        }

        List<byte> GetHeader()
        {
            return new List<byte> { 0x16, 0x16, 0x16, 0x02, 0xFF, FrameNo };
        }

        /// <summary>
        /// コマンドの本体
        /// </summary>
        protected virtual List<byte> GetBody()
        {
            return new List<byte>();
        }

        byte GetCheckSum(List<byte> body)
        {
            //チェックサムの計算
            //Header〜EndCode(1byte)までのデータの総和
            var b = new List<byte> { 0x02, 0xFF, FrameNo };
            b.AddRange(BigEndianBitConverter.GetBytes((short)body.Count));
            b.AddRange(body);
            b.Add(0x03);

            // The sum wraps at 256 and leaves out the three 0x16 bytes; an empty body with frame 1
            // sums to 0x105, giving 0x05.
            byte checkSum = 0x00;
            foreach (byte i in b) checkSum += i;
            return checkSum;
        }
    }
}
