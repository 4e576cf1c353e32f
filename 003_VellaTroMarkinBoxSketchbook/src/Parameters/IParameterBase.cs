namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    /// <summary>
    /// Marks the parameter types of every field kind, fixed or editable.
    /// </summary>
    public interface IParameter
    {
    }
}
