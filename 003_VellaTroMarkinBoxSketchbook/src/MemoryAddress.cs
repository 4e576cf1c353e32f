namespace VellaTro.MarkinBox.Sketchbook
{
    /// <summary>
    /// A place in the machine's memory. Address counts bytes; one word is 2 bytes.
    /// </summary>
    public class MemoryAddress
    {
        /// <summary>
        /// The data type code of the machine's word memory ('D'), sent in every frame.
        /// </summary>
        public const byte WordMemory = (byte)'D';

        public byte DataType { get; private set; }
        public int Address { get; private set; }

        public MemoryAddress(byte dataType, int address)
        {
            DataType = dataType;
            Address = address;
        }

        public MemoryAddress(int address) : this(WordMemory, address)
        {
        }

        /// <summary>
        /// The address n words (2n bytes) further on.
        /// </summary>
        public MemoryAddress Increment(int words)
        {
            return new MemoryAddress(DataType, Address + words * 2);
        }

        public override string ToString()
        {
            return string.Format("{0}{1:X6}", (char)DataType, Address);
        }
    }
}
