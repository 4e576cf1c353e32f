using System.Collections.Generic;
using System.Linq;

namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    /// <summary>
    /// A parsed field text (see <see cref="FieldTextParser"/>): its elements in order.
    /// </summary>
    public sealed class RootFieldTextNode
    {
        public IReadOnlyList<FieldTextNode> Elements { get; }

        /// <summary>
        /// The serial tags, in the order they appear.
        /// </summary>
        public IReadOnlyList<SerialFieldTextNode> SerialNodeList { get; }

        public bool HasSerial => SerialNodeList.Count > 0;

        public bool HasCalendar => Elements.OfType<CalendarFieldTextNode>().Any();

        public RootFieldTextNode(IReadOnlyList<FieldTextNode> elements)
        {
            Elements = elements;
            SerialNodeList = elements.OfType<SerialFieldTextNode>().ToList();
        }

        /// <summary>
        /// How many characters the text prints: each tag counts as wide as it prints.
        /// </summary>
        public int ElementCount() => Elements.Sum(element => element.Width);
    }

    /// <summary>
    /// One element of a field text.
    /// </summary>
    public abstract class FieldTextNode
    {
        /// <summary>
        /// How many characters the element prints.
        /// </summary>
        public abstract int Width { get; }
    }

    /// <summary>
    /// A character printed as written.
    /// </summary>
    public sealed class CharacterFieldTextNode : FieldTextNode
    {
        public override int Width => 1;
    }

    /// <summary>
    /// A serial tag such as @S[0000-2]: prints the counter as wide as the part before the '-'.
    /// </summary>
    public sealed class SerialFieldTextNode : FieldTextNode
    {
        private readonly int width;

        public SerialFieldTextNode(string source)
        {
            int dash = source.LastIndexOf('-');
            width = dash - "@S[".Length;
            var number = source.Substring(dash + 1, source.Length - dash - 2);
            if (int.TryParse(number, out int index) && 1 <= index && index <= Serial.Consts.NumOfSerial)
            {
                SerialIndexOrNull = index;
            }
        }

        public override int Width => width;

        /// <summary>
        /// The serial index after the '-', or null when it is not in 1..Consts.NumOfSerial.
        /// </summary>
        public int? SerialIndexOrNull { get; }

        public bool SerialNumberIsValid => SerialIndexOrNull.HasValue;
    }

    /// <summary>
    /// A calendar tag such as @C[Y]: prints one code character of the date or shift.
    /// </summary>
    public sealed class CalendarFieldTextNode : FieldTextNode
    {
        public override int Width => 1;
    }

    /// <summary>
    /// A logo tag such as @L[3]: prints the logo in one character cell.
    /// </summary>
    public sealed class LogoFieldTextNode : FieldTextNode
    {
        public override int Width => 1;
    }
}
