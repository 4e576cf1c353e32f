// Stands in for Android.Runtime.IJavaObject of Mono.Android: a managed object that names a Java one.
using System;

namespace Android.Runtime
{
	public interface IJavaObject
	{
		/// <summary>JNI reference to the Java object.</summary>
		IntPtr Handle { get; }
	}
}
