/*
 * Converts calendar shifts to and from the machine's word layout. GetBytes writes the whole
 * fixed-size block at once, with the count word first. ToData reads one shift back from the offset
 * of its first byte, so callers step by Sizes.WordsOfCalendarShift * 2 bytes.
 */
using System;
using System.Collections.Generic;
using static VellaTro.MarkinBox.Sketchbook.MBMemories;

namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    /// <summary>
    /// The number of shifts (1 word), then Sizes.NumOfCalendarShifts shifts of 5 words each:
    /// 0 Code, 1 StartingHour, 2 StartingMinute, 3 EndingHour, 4 EndingMinute.
    /// Unused shifts are written as zeros.
    /// </summary>
    public class MBCalendarShiftDataBinarizer
    {
        readonly IList<MBCalendarShiftData> shifts;

        public MBCalendarShiftDataBinarizer(IList<MBCalendarShiftData> shifts)
        {
            this.shifts = shifts;
        }

        public byte[] GetBytes()
        {
            // Shifts beyond Sizes.NumOfCalendarShifts are dropped, and the count word gives how
            // many were written.
            var count = Math.Min(shifts.Count, Sizes.NumOfCalendarShifts);
            var bytes = new byte[2 + Sizes.NumOfCalendarShifts * Sizes.WordsOfCalendarShift * 2];
            BigEndianBitConverter.GetBytes((short)count).CopyTo(bytes, 0);
            for (var i = 0; i < count; i++)
            {
                var at = 2 + i * Sizes.WordsOfCalendarShift * 2;
                BigEndianBitConverter.GetBytes((short)shifts[i].Code).CopyTo(bytes, at);
                // Each byte value goes in the low byte of its word, at an odd offset, and the high
                // byte stays 0. For example, StartingHour in word 1 lands at at + 3.
                bytes[at + 3] = shifts[i].StartingHour;
                bytes[at + 5] = shifts[i].StartingMinute;
                bytes[at + 7] = shifts[i].EndingHour;
                bytes[at + 9] = shifts[i].EndingMinute;
            }
            return bytes;
        }

        /// <summary>
        /// One shift, from its first word.
        /// </summary>
        public static MBCalendarShiftData ToData(IList<byte> bytes, int at)
        {
            // Reads only the low bytes, matching the offsets GetBytes writes.
            return new MBCalendarShiftData
            {
                Code = (char)BigEndianBitConverter.ToInt16(bytes, at),
                StartingHour = bytes[at + 3],
                StartingMinute = bytes[at + 5],
                EndingHour = bytes[at + 7],
                EndingMinute = bytes[at + 9],
            };
        }
    }
}
