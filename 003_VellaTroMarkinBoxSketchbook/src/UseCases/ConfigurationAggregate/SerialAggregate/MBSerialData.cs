namespace VellaTro.MarkinBox.Sketchbook.UseCases.ConfigurationAggregate.SerialAggregate
{
    /// <summary>
    /// One serial setting (8 words on the machine, Serial/Consts.cs). Format is one of the
    /// justification codes of Serial/Consts.cs; the clearing time is hours and minutes.
    /// </summary>
    public class MBSerialData
    {
        public short Format { get; set; }

        public short ClearingCondition { get; set; }

        public int MaxValue { get; set; }

        public int MinValue { get; set; }

        public short RepeatingCount { get; set; }

        public byte ClearingTimeHH { get; set; }

        public byte ClearingTimeMM { get; set; }
    }
}
