/*
 * Carries one integer level as a value type, set unchecked through Init.
 */
namespace VellaTro.Patmark.EmbossmentKit
{
    public struct Force
    {
        public int Level;

        public static Force Init(int force) => new Force() { Level = force };
    }
}
