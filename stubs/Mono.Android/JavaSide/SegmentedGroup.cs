// Stands in for the Java classes info/jaldalin/android/segmented/SegmentedGroup and its
// SegmentedGroup$LayoutSelector: a RadioGroup that draws its children as one segmented control,
// each child filled (when checked) or outlined with the tint and rounded on the group's outer corners.
using Android.Graphics.Drawables;
using Android.Widget;

namespace JavaSide.Segmented
{
	/// <summary>The library's drawable resources: the shape of a checked and of an unchecked segment.</summary>
	internal static class R
	{
		public const int RadioChecked = 0x7f020000;
		public const int RadioUnchecked = 0x7f020001;
	}

	internal sealed class JavaSegmentedGroup : JavaRadioGroup
	{
		const int Transparent = 0;

		int tintColor = unchecked((int)0xFF33B5E5);
		int checkedTextColor = unchecked((int)0xFFFFFFFF);
		// Radius (px) of the group's outer corners.
		readonly float radius = 5f;

		public void SetTintColor(int color)
		{
			tintColor = color;
			UpdateBackground();
		}

		public void SetTintColor(int color, int checkedTextColor)
		{
			tintColor = color;
			this.checkedTextColor = checkedTextColor;
			UpdateBackground();
		}

		/// <summary>Gives every child its checked and unchecked background and text colour.</summary>
		public void UpdateBackground()
		{
			var selector = new JavaLayoutSelector { Owner = this, Radius = radius };
			foreach (var child in Children) {
				float[] radii = selector.GetChildRadii(child);
				child.SetBackground(new Drawable(selector.GetSelected(), tintColor, tintColor, radii),
					new Drawable(selector.GetUnselected(), Transparent, tintColor, radii));
				(child as JavaRadioButton)?.SetTextColors(checkedTextColor, tintColor);
			}
		}
	}

	internal sealed class JavaLayoutSelector : JavaObject
	{
		public JavaSegmentedGroup Owner { get; set; }

		public float Radius { get; set; }

		public int GetSelected()
		{
			return R.RadioChecked;
		}

		public int GetUnselected()
		{
			return R.RadioUnchecked;
		}

		/// <summary>x and y radius of the view's top-left, top-right, bottom-right and bottom-left corner:
		/// the radius where the corner is one of the group's outer corners, else 0.</summary>
		public float[] GetChildRadii(JavaView view)
		{
			int index = Owner.Children.IndexOf(view);
			bool first = index == 0, last = index >= 0 && index == Owner.Children.Count - 1;
			bool row = Owner.Orientation == Orientation.Horizontal;
			bool[] rounded = row ? new[] { first, last, last, first } : new[] { first, first, last, last };
			var radii = new float[8];
			for (int corner = 0; corner < 4; corner++)
				radii[2 * corner] = radii[2 * corner + 1] = rounded[corner] ? Radius : 0f;
			return radii;
		}
	}
}
