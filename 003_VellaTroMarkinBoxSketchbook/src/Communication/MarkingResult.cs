/*
 * The marking outcome: 0 for OK, 1 for NG.
 */
namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    public enum MarkingResult
    {
        OK = 0,
        NG = 1,
    }
}
