// Stands in for the marking machine at the other end of the app's link (serial, Bluetooth...):
// it takes 003's frames in-process, runs them on its own memory and SD card, and answers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VellaTro.MarkinBox.Sketchbook;
using VellaTro.MarkinBox.Sketchbook.Communication;
using VellaTro.MarkinBox.Sketchbook.Drivers;
using static VellaTro.MarkinBox.Sketchbook.MBMemories;

namespace MarkinBoxMachine
{
    /// <summary>
    /// A marking machine with a word memory laid out by MBMemories and an SD card. Each request
    /// frame gets one reply frame: the same envelope and frame number, body code, status (0 = OK)
    /// and, for a read, the words read.
    /// </summary>
    public partial class MarkinBoxMachine : ICommunicationClient
    {
        public const byte StatusOk = 0;
        public const byte StatusNg = 1;

        readonly byte[] memory = new byte[Sizes.Memory];
        readonly byte[] sdCard = new byte[Sizes.SdCard.Total];

        /// <summary>
        /// The fields of each marking done, in order.
        /// </summary>
        public List<List<MBData>> Markings { get; } = new List<List<MBData>>();
        public int FramesReceived { get; private set; }

        // Switches a test can set.
        /// <summary>
        /// The alert code raised when a marking starts (0: none).
        /// </summary>
        public short AlertToRaise { get; set; }
        /// <summary>
        /// A marking pauses when it starts, until Resume.
        /// </summary>
        public bool PauseMarking { get; set; }
        /// <summary>
        /// A marking is stopped when it starts.
        /// </summary>
        public bool StopMarking { get; set; }
        public bool NeverAnswer { get; set; }
        public bool BadChecksum { get; set; }
        /// <summary>
        /// Every request is answered NG and not run.
        /// </summary>
        public bool NgStatus { get; set; }

        public MarkinBoxMachine()
        {
            PowerCycle();
        }

        /// <summary>
        /// Memory is lost; at start-up the machine reads its settings back from the SD card.
        /// </summary>
        public void PowerCycle()
        {
            lock (memory)
            {
                Array.Clear(memory);
                Array.Copy(sdCard, Addresses.SdCard.BasicSettings, memory, Addresses.BasicSettings.Address, 6);
                Array.Copy(sdCard, Addresses.SdCard.MachineModelNo, memory, Addresses.MachineModelNo.Address, 2);
                Array.Copy(sdCard, Addresses.SdCard.PermanentMarkingFileNo, memory, Addresses.PermanentMarkingFileNo.Address, 2);
                pinX = 0;
                pinY = 0;
                SetWord(Addresses.MarkingHeadPinIsAtOrigin, 1);
            }
        }

        public short ReadWord(MemoryAddress address)
        {
            lock (memory)
            {
                return Word(address.Address);
            }
        }

        public Task<byte[]> SendAndReceive(byte[] frame, int timeout)
        {
            lock (memory)
            {
                FramesReceived++;
                if (!NeverAnswer)
                {
                    return Task.FromResult(Answer(frame));
                }
            }
            return Task.Delay(timeout).ContinueWith(t => (byte[])null);
        }

        byte[] Answer(byte[] frame)
        {
            var frameNo = frame.Length > 5 ? frame[5] : (byte)0;
            var body = BodyOf(frame);
            if (body == null || body.Length == 0)
            {
                return Reply(frameNo, 0, StatusNg, new byte[0]);
            }
            if (NgStatus)
            {
                return Reply(frameNo, body[0], StatusNg, new byte[0]);
            }
            var data = new List<byte>();
            var ok = body.Length >= 8 && body[1] == MemoryAddress.WordMemory;
            if (ok)
            {
                var address = BigEndianBitConverter.ToInt32(body, 2);
                var words = (ushort)BigEndianBitConverter.ToInt16(body, 6);
                ok = InMemory(address, words * 2);
                if (ok && body[0] == ReadingCommandBuilder.Code && body.Length == 8)
                {
                    data.AddRange(memory.Skip(address).Take(words * 2));
                }
                else if (ok && body[0] == WritingCommandBuilder.Code && body.Length == 8 + words * 2)
                {
                    Array.Copy(body, 8, memory, address, words * 2);
                    ok = RunWritten(address, words * 2);
                }
                else
                {
                    ok = false;
                }
            }
            return Reply(frameNo, body[0], ok ? StatusOk : StatusNg, data.ToArray());
        }

        /// <summary>
        /// The body when length, end code and checksum are right, else null.
        /// </summary>
        static byte[] BodyOf(byte[] frame)
        {
            if (frame.Length < 10 || frame[0] != 0x16 || frame[1] != 0x16 || frame[2] != 0x16 || frame[3] != 0x02 || frame[4] != 0xFF)
            {
                return null;
            }
            var length = (ushort)BigEndianBitConverter.ToInt16(frame, 6);
            if (frame.Length != length + 10 || frame[length + 8] != 0x03 || CheckSum(frame, frame.Length - 1) != frame[frame.Length - 1])
            {
                return null;
            }
            return frame.Skip(8).Take(length).ToArray();
        }

        /// <summary>
        /// The sum of the bytes from 02 up to (not including) end, with byte wraparound.
        /// </summary>
        static byte CheckSum(byte[] frame, int end)
        {
            byte sum = 0;
            for (var i = 3; i < end; i++)
            {
                sum += frame[i];
            }
            return sum;
        }

        byte[] Reply(byte frameNo, byte code, byte status, byte[] data)
        {
            var bytes = new List<byte> { 0x16, 0x16, 0x16, 0x02, 0xFF, frameNo };
            bytes.AddRange(BigEndianBitConverter.GetBytes((short)(data.Length + 2)));
            bytes.Add(code);
            bytes.Add(status);
            bytes.AddRange(data);
            bytes.Add(0x03);
            bytes.Add(0);
            var frame = bytes.ToArray();
            frame[frame.Length - 1] = (byte)(CheckSum(frame, frame.Length - 1) + (BadChecksum ? 1 : 0));
            return frame;
        }

        bool InMemory(int address, int bytes)
        {
            return address >= 0 && bytes >= 0 && address + bytes <= memory.Length;
        }

        short Word(int address)
        {
            return BigEndianBitConverter.ToInt16(memory, address);
        }

        void SetWord(MemoryAddress address, short value)
        {
            BigEndianBitConverter.GetBytes(value).CopyTo(memory, address.Address);
        }
    }
}
