namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    /// <summary>
    /// Reads and writes the barcode words of the record it wraps.
    /// </summary>
    public class BarcodeWrapper
    {
        /// <summary>
        /// The PrmFl code of a barcode: no font, the text is encoded. FontModeExt reads it as the
        /// standard font.
        /// </summary>
        public const short BarcodePrmFl = 0x0100;

        protected readonly MutableMBData data;

        public BarcodeWrapper(MutableMBData data)
        {
            this.data = data;
        }

        public BarcodeType BarcodeType
        {
            get => (BarcodeType)data.GetWord(MBData.BarcodeTypeWord);
            set => data.SetWord(MBData.BarcodeTypeWord, (short)value);
        }

        /// <summary>
        /// Sets PrmFl to the barcode code, in place of a font.
        /// </summary>
        public void SetPrmFlBarcodeMode()
        {
            data.PrmFl = BarcodePrmFl;
        }
    }
}
