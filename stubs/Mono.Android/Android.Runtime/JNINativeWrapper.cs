// Stands in for Android.Runtime.JNINativeWrapper of Mono.Android: wraps a managed method Java calls
// back. Nothing marshals exceptions across a JNI boundary here, so the delegate is used as it is.
using System;

namespace Android.Runtime
{
	public static class JNINativeWrapper
	{
		public static Delegate CreateDelegate(Delegate dlg)
		{
			return dlg;
		}
	}
}
