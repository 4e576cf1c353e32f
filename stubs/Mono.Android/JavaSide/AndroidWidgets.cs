// Stands in for android.view.View, android.widget.RadioGroup and android.widget.RadioButton inside
// the Java VM: the state the segmented group reads and sets on itself and its children.
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Android.Widget;

namespace JavaSide
{
	internal class JavaView : JavaObject
	{
		Drawable checkedBackground, background;

		/// <summary>The view's checked state (only a checkable view sets it).</summary>
		public bool Checked { get; set; }

		/// <summary>The background drawn while the view is checked or not, as a state list gives it.</summary>
		public Drawable CurrentBackground
		{
			get { return Checked ? checkedBackground : background; }
		}

		public void SetBackground(Drawable whenChecked, Drawable otherwise)
		{
			checkedBackground = whenChecked;
			background = otherwise;
		}
	}

	internal class JavaRadioGroup : JavaView
	{
		public List<JavaView> Children { get; } = new List<JavaView>();

		public Orientation Orientation { get; set; } = Orientation.Vertical;
	}

	internal sealed class JavaRadioButton : JavaView
	{
		// The theme's text colour until the button is given others.
		const int DefaultTextColor = unchecked((int)0xFF000000);

		int checkedTextColor = DefaultTextColor, textColor = DefaultTextColor;

		public int CurrentTextColor
		{
			get { return Checked ? checkedTextColor : textColor; }
		}

		public void SetTextColors(int whenChecked, int otherwise)
		{
			checkedTextColor = whenChecked;
			textColor = otherwise;
		}
	}
}
