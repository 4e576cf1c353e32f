// Stands in for Java.Lang.Object of Mono.Android: the managed peer of a Java object, which it names
// by its JNI handle.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Java.Lang
{
	public class Object : IJavaObject
	{
		static readonly Dictionary<IntPtr, Object> peers = new Dictionary<IntPtr, Object>();
		static IntPtr java_class_handle;

		public Object(IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle != IntPtr.Zero)
				SetHandle(handle, transfer);
		}

		public IntPtr Handle { get; private set; }

		protected virtual IntPtr ThresholdClass
		{
			get { return JNIEnv.FindClass("java/lang/Object", ref java_class_handle); }
		}

		protected virtual Type ThresholdType
		{
			get { return typeof(Object); }
		}

		/// <summary>Makes this the managed peer of the Java object the handle names.</summary>
		protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
		{
			Handle = value;
			peers[value] = this;
		}

		public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return GetObject<T>(handle, transfer);
		}

		/// <summary>The managed peer of the Java object the handle names, or null.</summary>
		public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return handle != IntPtr.Zero && peers.TryGetValue(handle, out var peer) ? (T)(object)peer : null;
		}
	}
}
