/*
 * Maps named flags onto single bits of the mode word in the wrapped record, so the parameter
 * classes can set them while writing a field back out. The wrapper holds no copy of the word. Each
 * flag read and write goes to the record, so several wrappers over one record see each other's
 * changes.
 */
namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    /// <summary>
    /// Reads and writes the mode bits of the record it wraps (MBData's mode word): what the text
    /// holds and which drawing the machine makes.
    /// </summary>
    public class ModeWrapper
    {
        private const short CalenderBit = 0x0001;
        private const short SerialBit = 0x0002;
        private const short VerticalXBit = 0x0004;
        private const short QrCodeBit = 0x0008;
        private const short DataMatrixBit = 0x0010;
        private const short RectangleLineTriangleBit = 0x0020;
        private const short TriangleBit = 0x0040;
        private const short CircleEllipseBit = 0x0080;

        private readonly MutableMBData data;

        public ModeWrapper(MutableMBData data)
        {
            this.data = data;
        }

        /// <summary>
        /// The whole mode word.
        /// </summary>
        public short BitSet { get => data.GetWord(MBData.ModeWord); set => data.SetWord(MBData.ModeWord, value); }

        public bool Calender { get => Get(CalenderBit); set => Set(CalenderBit, value); }
        public bool Serial { get => Get(SerialBit); set => Set(SerialBit, value); }
        public bool VerticalX { get => Get(VerticalXBit); set => Set(VerticalXBit, value); }
        public bool QrCode { get => Get(QrCodeBit); set => Set(QrCodeBit, value); }
        public bool DataMatrix { get => Get(DataMatrixBit); set => Set(DataMatrixBit, value); }
        public bool RectangleLineTriangle { get => Get(RectangleLineTriangleBit); set => Set(RectangleLineTriangleBit, value); }
        public bool Triangle { get => Get(TriangleBit); set => Set(TriangleBit, value); }
        public bool CircleEllipse { get => Get(CircleEllipseBit); set => Set(CircleEllipseBit, value); }

        /// <summary>
        /// True when this one bit is set, whatever the other bits hold.
        /// </summary>
        private bool Get(short bit) => (BitSet & bit) != 0;

        /// <summary>
        /// Reads the whole word, turns one bit on or off and writes the word back, leaving the
        /// other bits as they were. For example, clearing Serial in 0x0003 gives 0x0001.
        /// </summary>
        private void Set(short bit, bool value)
        {
            BitSet = (short)(value ? BitSet | bit : BitSet & ~bit);
        }
    }
}
