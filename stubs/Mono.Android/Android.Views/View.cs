// Stands in for Android.Views.View of Mono.Android: a view, with the background it was given.
using System;
using Android.Graphics.Drawables;
using Android.Runtime;
using JavaSide;

namespace Android.Views
{
	public class View : Java.Lang.Object
	{
		protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>The background drawable for the view's current (checked or not) state; null until one is set.</summary>
		public Drawable Background
		{
			get { return JNIEnv.Deref<JavaView>(Handle).CurrentBackground; }
		}
	}
}
