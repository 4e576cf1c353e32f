/*
 * Builds a write command. The constructor keeps a memory address and its own copy of the data
 * bytes. GetBody lays them out, and Build wraps the inherited ToBytes into a Command with the
 * caller's reply, timeout and retry settings.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    /// <summary>
    /// Writes words to the machine's memory. Body: 'W', data type, address (4 bytes), word count
    /// (2 bytes), data.
    /// </summary>
    public class WritingCommandBuilder : CommandBuilder
    {
        /// <summary>
        /// WritingResponseExtracter accepts a reply only when its body starts with this code.
        /// </summary>
        public const byte Code = (byte)'W';

        readonly byte[] datas;

        public byte DataType { get; private set; }
        public int Addr { get; private set; }
        public ReadOnlyCollection<byte> ReadOnlyDatas => new ReadOnlyCollection<byte>(datas);

        /// <summary>
        /// Writes one word, 00 and the value.
        /// </summary>
        public WritingCommandBuilder(MemoryAddress address, byte value) : this(address, new byte[] { 0x00, value })
        {
        }

        public WritingCommandBuilder(MemoryAddress address, byte[] datas)
        {
            DataType = address.DataType;
            Addr = address.Address;
            // The array is copied, so later changes to the caller's array do not alter the
            // command.
            this.datas = datas.ToArray();
        }

        public ICommand Build(bool needsResponse, int timeout, int numOfRetry)
        {
            return new Command(ToBytes(), needsResponse, timeout, numOfRetry);
        }

        protected override List<byte> GetBody()
        {
            var body = new List<byte> { Code, DataType };
            body.AddRange(BigEndianBitConverter.GetBytes(Addr));
            // The count is in words: four data bytes give 2, and an odd byte count is rounded
            // down.
            body.AddRange(BigEndianBitConverter.GetBytes((short)(datas.Length / 2)));
            body.AddRange(datas);
            return body;
        }

        public override string ToString()
        {
            // Gives a readable trace: the address, then each data byte as two hex digits.
            return string.Format("W {0} {1}", new MemoryAddress(DataType, Addr), string.Join(" ", datas.Select(b => b.ToString("X2"))));
        }
    }
}
