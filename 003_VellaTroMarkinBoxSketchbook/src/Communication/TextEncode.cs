namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    /// <summary>
    /// Text goes one character a word. Byte1 keeps the low byte of each character (the high byte
    /// is 0); Byte2 keeps the whole 16-bit character.
    /// </summary>
    public enum TextEncode
    {
        Byte1,
        Byte2,
    }
}
