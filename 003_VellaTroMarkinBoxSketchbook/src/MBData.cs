using System;
using VellaTro.MarkinBox.Sketchbook.MBFile;

namespace VellaTro.MarkinBox.Sketchbook
{
    /// <summary>
    /// One field record as the machine stores it: 176 bytes, 88 big-endian words. Immutable;
    /// ToMutable gives an editable copy.
    /// </summary>
    /// <remarks>
    /// Word layout (floats are IEEE single, high word first; bytes sit in the low half of a word):
    ///  0-49 Text, 50 UTF-16 code units, zero padded   50 Type            51 mode bits (ModeWrapper)
    ///  52 option bits (OptionWrapper)   53 PrmFl        54 BasePoint       55 SerialNo
    ///  56 X   58 Y   60 Height   62 Pitch   64 Aspect   66 Angle (2 words each)
    ///  68 BarcodeType   70 Speed   72 Power   73 horizontal dot count   74 vertical dot count
    ///  76 Radius (2 words, arc texts)   69, 71, 75 and 78-87 are spare and kept as they are.
    /// </remarks>
    public sealed class MBData
    {
        internal const int TextWord = 0;
        internal const int TextLength = 50;
        internal const int TypeWord = 50;
        internal const int ModeWord = 51;
        internal const int OptionWord = 52;
        internal const int PrmFlWord = 53;
        internal const int BasePointWord = 54;
        internal const int SerialNoWord = 55;
        internal const int XWord = 56;
        internal const int YWord = 58;
        internal const int HeightWord = 60;
        internal const int PitchWord = 62;
        internal const int AspectWord = 64;
        internal const int AngleWord = 66;
        internal const int BarcodeTypeWord = 68;
        internal const int SpeedWord = 70;
        internal const int PowerWord = 72;
        internal const int HorizontalDotCountWord = 73;
        internal const int VerticalDotCountWord = 74;
        internal const int RadiusWord = 76;

        private readonly MutableMBData data;

        /// <summary>
        /// A blank record: every byte is zero.
        /// </summary>
        public MBData() : this(new MutableMBData())
        {
        }

        /// <summary>
        /// Copies the first 176 bytes of bytes.
        /// </summary>
        public MBData(byte[] bytes) : this(new MutableMBData(bytes))
        {
        }

        /// <summary>
        /// Copies the mutable record, so later edits to it do not reach this one.
        /// </summary>
        public MBData(MutableMBData mutable)
        {
            data = new MutableMBData(mutable.ToBytes());
        }

        public MutableMBData ToMutable() => new MutableMBData(data.ToBytes());

        public byte[] ToBytes() => data.ToBytes();

        public string Text => data.Text;
        public byte Type => data.Type;
        public short PrmFl => data.PrmFl;
        public byte BasePoint => data.BasePoint;
        public byte SerialNo => data.SerialNo;
        public float X => data.X;
        public float Y => data.Y;
        public float Height => data.Height;
        public float Pitch => data.Pitch;
        public float Aspect => data.Aspect;
        public float Angle => data.Angle;
        public float Radius => data.Radius;
        public short Speed => data.Speed;
        public short Power => data.Power;
    }

    /// <summary>
    /// The editable form of <see cref="MBData"/>, with the same layout. The wrappers in Parameters
    /// read and write its mode, option and barcode words.
    /// </summary>
    public sealed class MutableMBData
    {
        private readonly byte[] bytes = new byte[Consts.NumofFieldBytes];

        public MutableMBData()
        {
        }

        public MutableMBData(byte[] bytes)
        {
            Array.Copy(bytes, this.bytes, Consts.NumofFieldBytes);
        }

        public byte[] ToBytes() => (byte[])bytes.Clone();

        internal short GetWord(int word) => (short)(bytes[word * 2] << 8 | bytes[word * 2 + 1]);

        internal void SetWord(int word, short value)
        {
            bytes[word * 2] = (byte)(value >> 8);
            bytes[word * 2 + 1] = (byte)value;
        }

        private float GetFloat(int word) => BitConverter.Int32BitsToSingle(GetWord(word) << 16 | (ushort)GetWord(word + 1));

        private void SetFloat(int word, float value)
        {
            int bits = BitConverter.SingleToInt32Bits(value);
            SetWord(word, (short)(bits >> 16));
            SetWord(word + 1, (short)bits);
        }

        /// <summary>
        /// Reads up to the first zero code unit. A longer text is cut to 50 code units when set.
        /// </summary>
        public string Text
        {
            get
            {
                var chars = new char[MBData.TextLength];
                int length = 0;
                while (length < MBData.TextLength && GetWord(MBData.TextWord + length) != 0)
                {
                    chars[length] = (char)GetWord(MBData.TextWord + length);
                    length++;
                }
                return new string(chars, 0, length);
            }
            set
            {
                for (int i = 0; i < MBData.TextLength; i++)
                {
                    SetWord(MBData.TextWord + i, (short)(value != null && i < value.Length ? value[i] : 0));
                }
            }
        }

        public byte Type { get => (byte)GetWord(MBData.TypeWord); set => SetWord(MBData.TypeWord, value); }
        public short PrmFl { get => GetWord(MBData.PrmFlWord); set => SetWord(MBData.PrmFlWord, value); }
        public byte BasePoint { get => (byte)GetWord(MBData.BasePointWord); set => SetWord(MBData.BasePointWord, value); }
        public byte SerialNo { get => (byte)GetWord(MBData.SerialNoWord); set => SetWord(MBData.SerialNoWord, value); }
        public float X { get => GetFloat(MBData.XWord); set => SetFloat(MBData.XWord, value); }
        public float Y { get => GetFloat(MBData.YWord); set => SetFloat(MBData.YWord, value); }
        public float Height { get => GetFloat(MBData.HeightWord); set => SetFloat(MBData.HeightWord, value); }
        public float Pitch { get => GetFloat(MBData.PitchWord); set => SetFloat(MBData.PitchWord, value); }
        public float Aspect { get => GetFloat(MBData.AspectWord); set => SetFloat(MBData.AspectWord, value); }
        public float Angle { get => GetFloat(MBData.AngleWord); set => SetFloat(MBData.AngleWord, value); }
        public float Radius { get => GetFloat(MBData.RadiusWord); set => SetFloat(MBData.RadiusWord, value); }
        public short Speed { get => GetWord(MBData.SpeedWord); set => SetWord(MBData.SpeedWord, value); }
        public short Power { get => GetWord(MBData.PowerWord); set => SetWord(MBData.PowerWord, value); }
    }
}
