/*
 * Splits a memory read into frames. Build walks the requested word count in steps of
 * MaxWordsInFrame. Each Frame supplies its body to the CommandBuilder base, and the bytes from its
 * ToBytes become one Command carrying the given timeout and retry count.
 */
using System;
using System.Collections.Generic;

namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    /// <summary>
    /// Reads words from the machine's memory. Body: 'R', data type, address (4 bytes), word count
    /// (2 bytes). A long read goes in frames of at most MaxWordsInFrame words, in order.
    /// </summary>
    public class ReadingCommandBuilder
    {
        public const byte Code = (byte)'R';
        public const int MaxWordsInFrame = 256;

        readonly MemoryAddress address;
        readonly int words;

        public ReadingCommandBuilder(MemoryAddress address, int words)
        {
            this.address = address;
            this.words = words;
        }

        public List<ICommand> Build(int timeout, int numOfRetry)
        {
            var commands = new List<ICommand>();
            // Example: 600 words give frames of 256, 256 and 88 words, starting 0, 256 and 512
            // words on. A count of 0 gives no commands.
            for (var done = 0; done < words; done += MaxWordsInFrame)
            {
                // Each frame starts at the base address moved on by the words that earlier frames
                // already cover.
                var frame = new Frame(address.Increment(done), Math.Min(MaxWordsInFrame, words - done));
                commands.Add(new Command(frame.ToBytes(), true, timeout, numOfRetry));
            }
            return commands;
        }

        class Frame : CommandBuilder
        {
            readonly MemoryAddress address;
            readonly int words;

            public Frame(MemoryAddress address, int words)
            {
                this.address = address;
                this.words = words;
            }

            protected override List<byte> GetBody()
            {
                var body = new List<byte> { Code, address.DataType };
                body.AddRange(BigEndianBitConverter.GetBytes(address.Address));
                // A frame's count is never more than MaxWordsInFrame, so it fits the two-byte
                // short.
                body.AddRange(BigEndianBitConverter.GetBytes((short)words));
                return body;
            }
        }
    }
}
