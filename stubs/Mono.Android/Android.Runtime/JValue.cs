// Stands in for Android.Runtime.JValue of Mono.Android: one argument of a JNI call.
using System;

namespace Android.Runtime
{
	public struct JValue
	{
		internal readonly int I;
		internal readonly float F;
		internal readonly IntPtr L;

		public JValue(int value) : this()
		{
			I = value;
		}

		public JValue(float value) : this()
		{
			F = value;
		}

		public JValue(IJavaObject value) : this()
		{
			L = value == null ? IntPtr.Zero : value.Handle;
		}
	}
}
