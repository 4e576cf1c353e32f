namespace VellaTro.MarkinBox.Sketchbook
{
    /// <summary>
    /// One serial counter (8 words on the machine, Serial/Consts.cs): which serial it counts for
    /// and the value it has reached.
    /// </summary>
    public class MBSerialCounterData
    {
        public byte SerialNo { get; set; }

        public int CurrentValue { get; set; }
    }
}
