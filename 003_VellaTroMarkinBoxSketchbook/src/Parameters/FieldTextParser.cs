using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    /// <summary>
    /// Turns a field's text into a <see cref="RootFieldTextNode"/>: its printed characters and its
    /// tags, in order. Tags (anything else is printed as written):
    /// <list type="bullet">
    /// <item>serial, Serial.Consts.FormatRegEx, e.g. @S[0000-2]: prints as wide as the part before
    /// the '-' (here 4); the number after it is the serial index, valid in 1..Consts.NumOfSerial.</item>
    /// <item>calendar, CalendarRegEx: @C[Y] year, @C[M] month, @C[D] day, @C[S] shift; each prints
    /// the one code character the calendar gives for it.</item>
    /// <item>logo, LogoRegEx, e.g. @L[3]: prints logo 3 in one character cell. Not recognised by
    /// ParseTextWithoutLogo (QR code, Data Matrix), where it is plain text.</item>
    /// </list>
    /// </summary>
    public static class FieldTextParser
    {
        public const string CalendarRegEx = @"@C\[[YMDS]\]";

        public const string LogoRegEx = @"@L\[\d+\]";

        private static readonly Regex WithLogo = new Regex(
            "(?<serial>" + Serial.Consts.FormatRegEx + ")|(?<calendar>" + CalendarRegEx + ")|(?<logo>" + LogoRegEx + ")");

        private static readonly Regex WithoutLogo = new Regex(
            "(?<serial>" + Serial.Consts.FormatRegEx + ")|(?<calendar>" + CalendarRegEx + ")");

        public static RootFieldTextNode ParseText(string text) => Parse(text, WithLogo);

        /// <summary>
        /// The same parse as ParseText, with no logo tag recognised.
        /// </summary>
        public static RootFieldTextNode ParseTextWithoutLogo(string text) => Parse(text, WithoutLogo);

        private static RootFieldTextNode Parse(string text, Regex tags)
        {
            var elements = new List<FieldTextNode>();
            int position = 0;
            foreach (Match match in tags.Matches(text))
            {
                AddCharacters(elements, text, position, match.Index);
                if (match.Groups["serial"].Success)
                {
                    elements.Add(new SerialFieldTextNode(match.Value));
                }
                else if (match.Groups["calendar"].Success)
                {
                    elements.Add(new CalendarFieldTextNode());
                }
                else
                {
                    elements.Add(new LogoFieldTextNode());
                }
                position = match.Index + match.Length;
            }
            AddCharacters(elements, text, position, text.Length);
            return new RootFieldTextNode(elements);
        }

        /// <summary>
        /// One node a printed character; a surrogate pair is one character.
        /// </summary>
        private static void AddCharacters(List<FieldTextNode> elements, string text, int start, int end)
        {
            for (int i = start; i < end; i++)
            {
                elements.Add(new CharacterFieldTextNode());
                if (i + 1 < end && char.IsSurrogatePair(text[i], text[i + 1]))
                {
                    i++;
                }
            }
        }
    }
}
