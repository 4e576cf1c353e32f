/*
 * Maps Reverse, Pause and Mirrored onto single bits of the wrapped record's option word, reading
 * or writing the record on each access.
 */
namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    /// <summary>
    /// Reads and writes the option bits of the record it wraps (MBData's option word).
    /// </summary>
    public class OptionWrapper
    {
        private const short ReverseBit = 0x0001;
        private const short PauseBit = 0x0002;
        private const short MirroredBit = 0x0004;

        private readonly MutableMBData data;

        public OptionWrapper(MutableMBData data)
        {
            this.data = data;
        }

        public bool Reverse { get => Get(ReverseBit); set => Set(ReverseBit, value); }
        public bool Pause { get => Get(PauseBit); set => Set(PauseBit, value); }
        public bool Mirrored { get => Get(MirroredBit); set => Set(MirroredBit, value); }

        private bool Get(short bit) => (data.GetWord(MBData.OptionWord) & bit) != 0;

        /// <summary>
        /// The other option bits are kept: setting Pause on the word 0x0001 gives 0x0003.
        /// </summary>
        private void Set(short bit, bool value)
        {
            short word = data.GetWord(MBData.OptionWord);
            data.SetWord(MBData.OptionWord, (short)(value ? word | bit : word & ~bit));
        }
    }
}
