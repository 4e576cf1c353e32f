/*
 * Only one value, Enable, is named, as 1.
 */
namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    public enum HeadButtonMarkingAbility
    {
        Enable = 1,
    }
}
