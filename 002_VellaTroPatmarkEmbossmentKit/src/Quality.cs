/*
 * Holds one integer speed value in a mutable struct.
 */
namespace VellaTro.Patmark.EmbossmentKit
{
    public struct Quality
    {
        public int Speed;

        /// <summary>
        /// Stores any int unchecked, including zero and negatives.
        /// </summary>
        public static Quality InitWithSpeed(int speed) => new Quality() { Speed = speed };

    }
}
