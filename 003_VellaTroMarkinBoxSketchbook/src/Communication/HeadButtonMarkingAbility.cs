namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    public enum HeadButtonMarkingAbility
    {
        Disable = 0,
        Enable = 1,
    }
}
