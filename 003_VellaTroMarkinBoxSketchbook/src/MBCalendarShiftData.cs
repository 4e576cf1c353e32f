namespace VellaTro.MarkinBox.Sketchbook
{
    /// <summary>
    /// One calendar shift: the character printed for it and the time it starts and ends.
    /// </summary>
    public class MBCalendarShiftData
    {
        public char Code { get; set; }

        public byte StartingHour { get; set; }

        public byte StartingMinute { get; set; }

        public byte EndingHour { get; set; }

        public byte EndingMinute { get; set; }
    }
}
