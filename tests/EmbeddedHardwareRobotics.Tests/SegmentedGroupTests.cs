/*
 * Tests SegmentedGroup against the in-process Java side. Each test builds a group on a fresh
 * Context and adds RadioButtons in order. It then sets a tint or calls UpdateBackground and reads
 * back each button's background drawable, text colour and corner radii. A button's Background and
 * CurrentTextColor follow its Checked value at the moment they are read.
 */
using System.Linq;
using Android.Content;
using Android.Widget;
using Info.Jaldalin.Android.Segmented;
using Xunit;

namespace EmbeddedHardwareRobotics.Tests
{
    public class SegmentedGroupTests
    {
        /// <summary>
        /// Opaque ARGB colours that differ from each other and from the group's own default tint,
        /// so each assertion can tell which one was applied.
        /// </summary>
        const int Tint = unchecked((int)0xFF3F51B5);
        const int TextOnTint = unchecked((int)0xFFFFEB3B);

        /// <summary>
        /// Buttons are added in array order, so buttons[i] is the group's child at index i, which
        /// GetChildRadii uses to pick rounded corners.
        /// </summary>
        static RadioButton[] AddButtons(SegmentedGroup group, Context context, int count)
        {
            var buttons = new RadioButton[count];
            for (int i = 0; i < count; i++)
            {
                buttons[i] = new RadioButton(context);
                group.AddView(buttons[i]);
            }
            return buttons;
        }

        /// <summary>
        /// withAttrs picks the constructor taking an attribute set, passed as null. The orientation
        /// is set before any child is added. It defaults to a row here, although a RadioGroup
        /// starts vertical.
        /// </summary>
        static SegmentedGroup NewGroup(int count, out RadioButton[] buttons, Orientation orientation = Orientation.Horizontal, bool withAttrs = false)
        {
            var context = new Context();
            var group = withAttrs ? new SegmentedGroup(context, null) : new SegmentedGroup(context);
            group.Orientation = orientation;
            buttons = AddButtons(group, context, count);
            return group;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void SetTintColorBuildsEveryChildsBackgroundFromTheColour(bool withAttrs)
        {
            var group = NewGroup(3, out var buttons, withAttrs: withAttrs);
            // Only the middle button is checked, so it gets the filled drawable and the others get
            // the outlined one.
            buttons[1].Checked = true;

            group.SetTintColor(Tint);

            Assert.Equal(Tint, buttons[1].Background.Color);
            foreach (var other in new[] { buttons[0], buttons[2] })
            {
                Assert.Equal(Tint, other.Background.StrokeColor);
                // Unchecked segments are outlined with the tint but filled with another colour,
                // which is transparent on this Java side.
                Assert.NotEqual(Tint, other.Background.Color);
                // Without an explicit checked text colour, unchecked buttons still take the tint
                // as their text colour.
                Assert.Equal(Tint, other.CurrentTextColor);
            }
        }

        [Fact]
        public void SetTintColorWithCheckedTextColourGivesTheCheckedChildThatTextColour()
        {
            var group = NewGroup(3, out var buttons);
            buttons[1].Checked = true;

            group.SetTintColor(Tint, TextOnTint);

            Assert.Equal(TextOnTint, buttons[1].CurrentTextColor);
            // The two-argument overload changes only the checked colour; unchecked text still uses
            // the tint.
            Assert.Equal(Tint, buttons[0].CurrentTextColor);
        }

        [Fact]
        public void UpdateBackgroundDrawsAChildAddedLater()
        {
            var context = new Context();
            var group = new SegmentedGroup(context) { Orientation = Orientation.Horizontal };
            var before = AddButtons(group, context, 2);
            group.SetTintColor(Tint);
            var added = AddButtons(group, context, 1)[0];
            // A child added after tinting has no drawable until the group's backgrounds are
            // rebuilt.
            Assert.Null(added.Background);

            group.UpdateBackground();

            Assert.Equal(Tint, added.Background.StrokeColor);
            // Index 2 is the top-right x radius, which is rounded for the last segment of a row.
            Assert.True(added.Background.GetCornerRadii()[2] > 0);
            // When tinted, before[1] was the last of two children; after the update it sits in the
            // middle of three, so all eight radii drop to 0. This shows every child is recomputed.
            Assert.All(before[1].Background.GetCornerRadii(), r => Assert.Equal(0f, r));
        }

        [Fact]
        public void LayoutSelectorGivesTheRadiiAndDrawablesTheChildrenAreDrawnWith()
        {
            var group = NewGroup(3, out var buttons);
            buttons[1].Checked = true;
            group.SetTintColor(Tint);
            // The first child of a row has rounded outer corners, so its largest radius is the
            // group's corner radius.
            float radius = buttons[0].Background.GetCornerRadii().Max();

            var selector = new SegmentedGroup.LayoutSelector(group, radius);

            Assert.True(radius > 0);
            foreach (var child in buttons)
                Assert.Equal(child.Background.GetCornerRadii(), selector.GetChildRadii(child));
            // Drawables are compared by the resource id they were made from.
            Assert.Equal(selector.Selected, buttons[1].Background.Id);
            Assert.Equal(selector.Unselected, buttons[0].Background.Id);
            Assert.NotEqual(selector.Selected, selector.Unselected);
        }

        // corners: top-left, top-right, bottom-right, bottom-left; 1 = rounded.
        [Theory]
        [InlineData(Orientation.Horizontal, 3, 0, "1001")]
        [InlineData(Orientation.Horizontal, 3, 1, "0000")]
        [InlineData(Orientation.Horizontal, 3, 2, "0110")]
        [InlineData(Orientation.Horizontal, 1, 0, "1111")]
        [InlineData(Orientation.Vertical, 3, 0, "1100")]
        [InlineData(Orientation.Vertical, 3, 1, "0000")]
        [InlineData(Orientation.Vertical, 3, 2, "0011")]
        [InlineData(Orientation.Vertical, 1, 0, "1111")]
        public void GetChildRadiiRoundsOnlyTheGroupsOuterCorners(Orientation orientation, int count, int index, string corners)
        {
            var group = NewGroup(count, out var buttons, orientation);
            // Each digit gives an x and a y radius, e.g. "1001" becomes 7,7,0,0,0,0,7,7. A lone
            // child is both first and last, so all four of its corners are rounded.
            var expected = corners.SelectMany(c => c == '1' ? new[] { 7f, 7f } : new[] { 0f, 0f });

            var radii = new SegmentedGroup.LayoutSelector(group, 7f).GetChildRadii(buttons[index]);

            Assert.Equal(expected, radii);
        }
    }
}
