// Stands in for Android.Content.Context of Mono.Android: the context views are made in; here the
// app makes one itself.
using System;
using Android.Runtime;

namespace Android.Content
{
	public class Context : Java.Lang.Object
	{
		public Context() : base(JNIEnv.CreateInstance("android/content/Context", "()V"), JniHandleOwnership.TransferLocalRef)
		{
		}
	}
}
