namespace VellaTro.MarkinBox.Sketchbook
{
    /// <summary>
    /// The argument type of a visitor that needs no argument: it has no instances, pass null.
    /// </summary>
    public sealed class Nil
    {
        private Nil()
        {
        }
    }
}
