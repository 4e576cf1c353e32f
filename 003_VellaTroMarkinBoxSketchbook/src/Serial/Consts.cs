/*
 * Fixed sizes and codes for serials: four of them, an 8-word and 16-byte block each for setting
 * and counter, and three justification codes.
 */
namespace VellaTro.MarkinBox.Sketchbook.Serial
{
    public static class Consts
    {
        public const int NumOfSerial = 4;

        public const int WordsOfSerialSetting = 8;

        public const int BytesOfSerialSetting = 16;

        public const int WordsOfSerialCounter = 8;

        public const int BytesOfSerialCounter = 16;

        public const int RightJustifiedByFillingZero = 0;

        public const int RightJustified = 1;

        public const int LeftJustified = 2;

        public const string FormatRegEx = @"@S\[(\d|\s)+-\d+\]";
    }
}
