namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    /// <summary>
    /// A field record as the machine stores it: 176 bytes.
    /// </summary>
    public class MBDataBinarizer
    {
        readonly MBData data;

        public MBDataBinarizer(MBData data)
        {
            this.data = data;
        }

        public byte[] GetBytes()
        {
            return data.ToBytes();
        }
    }
}
