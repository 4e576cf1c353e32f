// Stands in for Android.Widget.RadioButton of Mono.Android: a checkable child of a RadioGroup, with
// the text colour for its current state.
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using JavaSide;

namespace Android.Widget
{
	public class RadioButton : View
	{
		public RadioButton(Context context) : base(JNIEnv.CreateInstance("android/widget/RadioButton", "(Landroid/content/Context;)V", new JValue(context)), JniHandleOwnership.TransferLocalRef)
		{
		}

		public bool Checked
		{
			get { return Button.Checked; }
			set { Button.Checked = value; }
		}

		/// <summary>The text colour for the button's current (checked or not) state.</summary>
		public int CurrentTextColor
		{
			get { return Button.CurrentTextColor; }
		}

		JavaRadioButton Button
		{
			get { return JNIEnv.Deref<JavaRadioButton>(Handle); }
		}
	}
}
