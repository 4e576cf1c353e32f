using System.Collections.Generic;

namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    /// <summary>
    /// The machine's byte order: high byte first.
    /// </summary>
    public static class BigEndianBitConverter
    {
        public static byte[] GetBytes(short value)
        {
            return new byte[] { (byte)(value >> 8), (byte)value };
        }

        public static byte[] GetBytes(int value)
        {
            return new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        public static short ToInt16(IList<byte> bytes, int startIndex)
        {
            return (short)((bytes[startIndex] << 8) | bytes[startIndex + 1]);
        }

        public static int ToInt32(IList<byte> bytes, int startIndex)
        {
            return (bytes[startIndex] << 24) | (bytes[startIndex + 1] << 16) | (bytes[startIndex + 2] << 8) | bytes[startIndex + 3];
        }

        /// <summary>
        /// The text in numOfWords words, one character a word (see TextEncode), cut or padded
        /// with 0.
        /// </summary>
        public static byte[] BinarizeText(string text, TextEncode encode, int numOfWords)
        {
            var bytes = new byte[numOfWords * 2];
            for (var i = 0; i < numOfWords && i < text.Length; i++)
            {
                int c = encode == TextEncode.Byte1 ? text[i] & 0xFF : text[i];
                bytes[i * 2] = (byte)(c >> 8);
                bytes[i * 2 + 1] = (byte)c;
            }
            return bytes;
        }

        /// <summary>
        /// The characters of the words from startIndex, up to the first 0 word.
        /// </summary>
        public static string ToText(IList<byte> bytes, int startIndex, int numOfWords)
        {
            var chars = new List<char>();
            for (var i = 0; i < numOfWords; i++)
            {
                var c = (char)ToInt16(bytes, startIndex + i * 2);
                if (c == 0)
                {
                    break;
                }
                chars.Add(c);
            }
            return new string(chars.ToArray());
        }
    }
}
