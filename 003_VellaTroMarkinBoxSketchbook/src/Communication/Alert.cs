namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    /// <summary>
    /// Any other value in the alert word is an alert the machine raised.
    /// </summary>
    public enum Alert
    {
        NoAlert = 0,
    }
}
