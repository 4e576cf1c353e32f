using System.Collections.Generic;
using System.Linq;
using static VellaTro.MarkinBox.Sketchbook.MBMemories;

namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    /// <summary>
    /// The characters printed for each year (last digit 0 to 9), month (1 to 12) and day (1 to
    /// 31), one a word, in that order. Missing ones are written as 0.
    /// </summary>
    public class MBCalendarDataBinarizer
    {
        readonly IList<char> years;
        readonly IList<char> months;
        readonly IList<char> days;

        public MBCalendarDataBinarizer(IList<char> years, IList<char> months, IList<char> days)
        {
            this.years = years;
            this.months = months;
            this.days = days;
        }

        public byte[] GetBytes()
        {
            var bytes = new List<byte>();
            bytes.AddRange(Binarize(years, Sizes.NumOfCalendarYears));
            bytes.AddRange(Binarize(months, Sizes.NumOfCalendarMonths));
            bytes.AddRange(Binarize(days, Sizes.NumOfCalendarDays));
            return bytes.ToArray();
        }

        static byte[] Binarize(IList<char> chars, int numOfWords)
        {
            return BigEndianBitConverter.BinarizeText(new string(chars.ToArray()), TextEncode.Byte2, numOfWords);
        }
    }
}
