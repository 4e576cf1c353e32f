namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    /// <summary>
    /// A Data Matrix view of the record it wraps. The symbol's width is kept in the Pitch field,
    /// where a QR code keeps its size, and its height follows from the width and the dot counts.
    /// A dot count of 0 (a record that never held a Data Matrix) reads as the default 10 by 10.
    /// </summary>
    public class DataMatrixWrapper : BarcodeWrapper
    {
        public DataMatrixWrapper(MutableMBData data) : base(data)
        {
        }

        public string Text { get => data.Text; set => data.Text = value; }
        public short Power { get => data.Power; set => data.Power = value; }
        public short Speed { get => data.Speed; set => data.Speed = value; }
        public byte BasePoint { get => data.BasePoint; set => data.BasePoint = value; }
        public float X { get => data.X; set => data.X = value; }
        public float Y { get => data.Y; set => data.Y = value; }
        public float Angle { get => data.Angle; set => data.Angle = value; }
        public float Width { get => data.Pitch; set => data.Pitch = value; }

        /// <summary>
        /// The width scaled by the dot counts: modules are square.
        /// </summary>
        public float Height => Width * VerticalDotCount / HorizontalDotCount;

        public int HorizontalDotCount
        {
            get => DotCountOrDefault(data.GetWord(MBData.HorizontalDotCountWord), DataMatrixConstant.DotCount10x10.Horizontal);
            set => data.SetWord(MBData.HorizontalDotCountWord, (short)value);
        }

        public int VerticalDotCount
        {
            get => DotCountOrDefault(data.GetWord(MBData.VerticalDotCountWord), DataMatrixConstant.DotCount10x10.Vertical);
            set => data.SetWord(MBData.VerticalDotCountWord, (short)value);
        }

        private static int DotCountOrDefault(short stored, int defaultCount) => stored == 0 ? defaultCount : stored;
    }
}
