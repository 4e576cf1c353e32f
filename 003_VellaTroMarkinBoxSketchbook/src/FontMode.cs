namespace VellaTro.MarkinBox.Sketchbook
{
    /// <summary>
    /// The font a text field is marked in. The value is the record's PrmFl code.
    /// </summary>
    public enum FontMode
    {
        Standard = 0,
        MincyoB4 = 1,
    }

    public static class FontModeExt
    {
        /// <summary>
        /// Reads the font from a PrmFl code. A code that names no font (a barcode's, for one)
        /// gives the standard font.
        /// </summary>
        public static FontMode ValueOf(short prmFl)
        {
            return prmFl == (short)FontMode.MincyoB4 ? FontMode.MincyoB4 : FontMode.Standard;
        }

        public static short ToPrmFl(this FontMode font)
        {
            return (short)font;
        }
    }
}
