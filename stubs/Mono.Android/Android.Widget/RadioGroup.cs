// Stands in for Android.Widget.RadioGroup of Mono.Android: a group of views in a row or a column.
using System;
using Android.Runtime;
using Android.Views;
using JavaSide;

namespace Android.Widget
{
	public class RadioGroup : View
	{
		protected RadioGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>Row (horizontal) or column (vertical, Android's default for a RadioGroup).</summary>
		public Orientation Orientation
		{
			get { return Group.Orientation; }
			set { Group.Orientation = value; }
		}

		/// <summary>Adds the view as the group's last child.</summary>
		public void AddView(View child)
		{
			Group.Children.Add(JNIEnv.Deref<JavaView>(child.Handle));
		}

		JavaRadioGroup Group
		{
			get { return JNIEnv.Deref<JavaRadioGroup>(Handle); }
		}
	}
}
