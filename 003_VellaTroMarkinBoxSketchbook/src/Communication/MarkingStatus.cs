/*
 * Whether marking is under way: 0 for no, 1 for yes.
 */
namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    public enum MarkingStatus
    {
        NotMarking = 0,
        Marking = 1,
    }
}
