/*
 * One shared instance hands out frame numbers in sequence, starting at 1 and wrapping after 254.
 */
namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    /// <summary>
    /// 番号を順に明けていく
    /// </summary>
    public class FrameNumberManager
    {
        static FrameNumberManager _Instance = new FrameNumberManager();
        public static FrameNumberManager Instance { get { return _Instance; } }

        int Number;

        public byte GetNumber()
        {
            // After 254 comes 255 % 255 = 0, so 255 is never returned.
            Number = (Number + 1) % 255;
            return (byte)Number;
        }

        
    }
}
