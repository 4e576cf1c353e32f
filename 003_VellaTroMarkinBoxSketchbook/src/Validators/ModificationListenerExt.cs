/*
 * Removes one listener from a multicast ModificationListener chain without failing on null inputs.
 */
namespace VellaTro.MarkinBox.Sketchbook.Validators
{
    public static class ModificationListenerExt
    {
        public static ModificationListener Exclude(this ModificationListener invocationList, ModificationListener exclude)
        {
            if (exclude == null)
            {
                return invocationList;
            }

            if (invocationList == null)
            {
                return null;
            }

            // Delegate.Remove drops the last matching occurrence and returns null when nothing
            // remains.
            return (ModificationListener)System.Delegate.Remove(invocationList, exclude);
        }
    }
}
