namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    /// <summary>
    /// Direct: the app starts each marking. File: the head button marks the current file.
    /// </summary>
    public enum MarkingMode
    {
        Direct = 0,
        File = 1,
    }
}
