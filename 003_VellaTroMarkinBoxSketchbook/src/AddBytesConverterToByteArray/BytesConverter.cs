/*
 * Extension methods that read and write numeric fields at a byte offset in a byte array. Each
 * reader returns one value, or a list that steps forward by the field width. Each writer stores
 * into an existing array, most significant byte first. Integer reads use BitConverter and so
 * follow the machine byte order.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace VellaTro.MarkinBox.Sketchbook.AddBytesConverterToByteArray
{
    public static class BytesConverter
    {
        public static short ToInt16(this byte[] bytes, int startIndex)
        {
            return BitConverter.ToInt16(bytes, startIndex);
        }

        /// <summary>
        /// size counts values, not bytes: startIndex 10 with size 3 reads offsets 10, 12 and 14.
        /// </summary>
        public static List<short> ToInt16(this byte[] bytes, int startIndex, int size)
        {
            var list = new List<short>();

            for (int i = 0; i < size; i++)
            {
                list.Add(bytes.ToInt16(startIndex + i * 2));
            }
            return list;
        }

        public static int ToInt32(this byte[] bytes, int startIndex)
        {
            return BitConverter.ToInt32(bytes, startIndex);
        }

        public static List<int> ToInt32(this byte[] bytes, int startIndex, int size)
        {
            var list = new List<int>();

            for (int i = 0; i < size; i++)
            {
                list.Add(bytes.ToInt32(startIndex + i * 4));
            }
            return list;
        }

        public static float ToFloat32(this byte[] bytes, int startIndex)
        {
            // Treats the four bytes as one big-endian whole number and converts it to float; bytes
            // 00 00 01 02 give 258.
            return (float)(bytes[startIndex] << 24)
                + (float)(bytes[startIndex + 1] << 16)
                + (bytes[startIndex + 2] << 8)
                + bytes[startIndex + 3];
        }

        public static List<float> ToFloat32(this byte[] bytes, int startIndex, int size)
        {
            var list = new List<float>();

            // Stops once the next four bytes would pass the array end, so the list may hold fewer
            // than size values.
            for (int i = 0; i < size && startIndex + i * 4 + 3 < bytes.Length; i++)
            {
                list.Add(bytes.ToFloat32(startIndex + i * 4));
            }
            return list;
        }

        public static void SetInt16(this byte[] bytes, short value, int startIndex)
        {
            byte[] sendData = BitConverter.GetBytes((short)value);

            for (int i = 0; i < 2; i++)
            {
                // On little-endian machines GetBytes puts the low byte first, and this picks it in
                // reverse, so 0x1234 is stored as 12 34.
                bytes[startIndex + i] =
                    (BitConverter.IsLittleEndian) ? sendData[1 - i] : sendData[i];
            }
        }

        public static void SetFloat16(this byte[] bytes, float value, int startIndex)
        {
            // The cast drops the fraction before writing, so 3.7 is stored as 00 03.
            byte[] sendData = BitConverter.GetBytes((short)value);

            for (int i = 0; i < 2; i++)
            {
                bytes[startIndex + i] =
                    (BitConverter.IsLittleEndian) ? sendData[1 - i] : sendData[i];
            }
        }

        public static void SetInt32(this byte[] bytes, int value, int startIndex)
        {
            byte[] sendData = BitConverter.GetBytes(value);

            for (int i = 0; i < 4; i++)
            {
                bytes[startIndex + i] =
                    (BitConverter.IsLittleEndian) ? sendData[3 - i] : sendData[i];
            }
        }
    }
}
