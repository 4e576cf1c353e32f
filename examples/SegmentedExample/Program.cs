/*
 * Builds a horizontal SegmentedGroup of three radio buttons with the middle one checked and tints
 * it from optional hex colours on the command line. For each button it then prints the corner
 * radii a LayoutSelector built with Radius gives it, plus its background fill, stroke and text
 * colours. A colour that fails to parse ends the program with exit code 2 before anything is
 * built.
 */
using System;
using System.Globalization;
using Android.Content;
using Android.Widget;
using Info.Jaldalin.Android.Segmented;

namespace SegmentedExample
{
    public static class Program
    {
        const float Radius = 12f;

        public static int Main(string[] args)
        {
            // These are the defaults when an argument is absent. The unchecked casts are needed
            // because these hex literals are above int.MaxValue.
            int color = unchecked((int)0xFF3F51B5), checkedTextColor = unchecked((int)0xFFFFFFFF);
            // Each colour argument is parsed only when present, so zero, one or two arguments all
            // work; a third and later arguments are ignored.
            if ((args.Length > 0 && !TryParseColor(args[0], out color)) || (args.Length > 1 && !TryParseColor(args[1], out checkedTextColor)))
            {
                Console.Error.WriteLine("usage: SegmentedExample [tint colour] [checked text colour]   (hex RRGGBB or AARRGGBB)");
                return 2;
            }

            var context = new Context();
            var group = new SegmentedGroup(context) { Orientation = Orientation.Horizontal };
            var buttons = new RadioButton[3];
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i] = new RadioButton(context);
                group.AddView(buttons[i]);
            }
            buttons[1].Checked = true;
            group.SetTintColor(color, checkedTextColor);

            var selector = new SegmentedGroup.LayoutSelector(group, Radius);
            for (int i = 0; i < buttons.Length; i++)
            {
                var child = buttons[i];
                Console.WriteLine($"child {i} ({(child.Checked ? "checked" : "unchecked")}): radii [{string.Join(", ", selector.GetChildRadii(child))}], " +
                    $"background fill #{child.Background.Color:X8} stroke #{child.Background.StrokeColor:X8}, text #{child.CurrentTextColor:X8}");
            }
            return 0;
        }

        static bool TryParseColor(string text, out int color)
        {
            // Every leading '#' is removed, so "#3F51B5" and "3F51B5" parse the same.
            text = text.TrimStart('#');
            color = 0;
            // Only 6 or 8 hex digits pass: "3F51B5" gives 0x003F51B5, which is made opaque below
            // as 0xFF3F51B5, while "803F51B5" keeps its own alpha 0x80. Seven digits or any
            // non-hex character fails.
            if ((text.Length != 6 && text.Length != 8) || !uint.TryParse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var argb))
                return false;
            color = unchecked((int)(text.Length == 6 ? argb | 0xFF000000 : argb));
            return true;
        }
    }
}
