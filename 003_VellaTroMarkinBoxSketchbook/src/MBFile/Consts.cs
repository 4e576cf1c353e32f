/*
 * Size of one field record: 176 bytes, or 88 two-byte words.
 */
namespace VellaTro.MarkinBox.Sketchbook.MBFile
{
    public static class Consts
    {

        public const int NumofFieldBytes = 176;

        public const int NumofFieldWords = 88;

    }

}
