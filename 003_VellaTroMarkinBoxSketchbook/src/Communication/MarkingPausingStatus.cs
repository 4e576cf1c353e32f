/*
 * Three pause states, numbered 0 to 2.
 */
namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    public enum MarkingPausingStatus
    {
        NotPausing = 0,
        Pausing = 1,
        Stopping = 2,
    }
}
