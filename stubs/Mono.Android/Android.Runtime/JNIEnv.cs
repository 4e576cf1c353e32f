// Stands in for Android.Runtime.JNIEnv of Mono.Android: the JNI calls of the binding, answered by an
// in-process Java side (JavaSide/). A handle names a Java object, class or array; FindClass and
// GetMethodID turn names into handles and method ids; Call*Method runs the method on the object.
using System;
using System.Collections.Generic;
using System.Reflection;
using JavaSide;

namespace Android.Runtime
{
	public static class JNIEnv
	{
		static readonly Dictionary<IntPtr, object> targets = new Dictionary<IntPtr, object>();
		static readonly Dictionary<object, IntPtr> handles = new Dictionary<object, IntPtr>(ReferenceEqualityComparer.Instance);
		static readonly List<(JavaClass Class, string Key)> methods = new List<(JavaClass Class, string Key)>();
		static long lastHandle;

		public static IntPtr FindClass(string classname, ref IntPtr cachedJniClassHandle)
		{
			if (cachedJniClassHandle == IntPtr.Zero)
				cachedJniClassHandle = FindClass(classname);
			return cachedJniClassHandle;
		}

		static IntPtr FindClass(string classname)
		{
			if (!ClassPath.Classes.TryGetValue(classname, out var cls))
				throw new InvalidOperationException("NoClassDefFoundError: " + classname);
			return Ref(cls);
		}

		public static IntPtr GetMethodID(IntPtr kls, string name, string signature)
		{
			var cls = Deref<JavaClass>(kls);
			var method = (cls, name + signature);
			if (cls.Find(method.Item2) == null)
				throw new InvalidOperationException("NoSuchMethodError: " + cls.Name + "." + name + signature);
			int index = methods.IndexOf(method);
			if (index < 0) {
				methods.Add(method);
				index = methods.Count - 1;
			}
			return new IntPtr(index + 1);
		}

		/// <summary>Allocates a Java object of the class; its constructor runs in FinishCreateInstance.</summary>
		public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
		{
			return Ref(Deref<JavaClass>(jclass).Allocate());
		}

		/// <summary>Allocates a Java object for a managed type: that of the nearest registered Java class.</summary>
		public static IntPtr StartCreateInstance(Type type, string jniCtorSignature, params JValue[] constructorParameters)
		{
			return StartCreateInstance(FindClass(GetJniName(type)), IntPtr.Zero, constructorParameters);
		}

		public static void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
		{
			CallNonvirtualVoidMethod(instance, jclass, constructorId, constructorParameters);
		}

		public static void FinishCreateInstance(IntPtr instance, string jniCtorSignature, params JValue[] constructorParameters)
		{
			IntPtr jclass = Ref(Deref<JavaObject>(instance).Class);
			FinishCreateInstance(instance, jclass, GetMethodID(jclass, "<init>", jniCtorSignature), constructorParameters);
		}

		public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			Call(jobject, jmethod, parms, true);
		}

		public static void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			Call(jobject, jmethod, parms, false);
		}

		public static int CallIntMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			return (int)Call(jobject, jmethod, parms, true);
		}

		public static int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return (int)Call(jobject, jmethod, parms, false);
		}

		public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			return Ref(Call(jobject, jmethod, parms, true));
		}

		public static IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			return Ref(Call(jobject, jmethod, parms, false));
		}

		/// <summary>Copies a managed array into a new Java array.</summary>
		public static IntPtr NewArray(float[] array)
		{
			return array == null ? IntPtr.Zero : Ref(array.Clone());
		}

		/// <summary>Copies a Java array into a new managed one, releasing the reference when it is handed over.</summary>
		public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
		{
			if (array_ptr == IntPtr.Zero)
				return null;
			var source = Deref<Array>(array_ptr);
			var copy = Array.CreateInstance(element_type, source.Length);
			Array.Copy(source, copy, source.Length);
			if (transfer != JniHandleOwnership.DoNotTransfer) {
				targets.Remove(array_ptr);
				handles.Remove(source);
			}
			return copy;
		}

		/// <summary>JNI name of the Java class that stands behind a managed type (its own or its nearest base's).</summary>
		public static string GetJniName(Type type)
		{
			for (; type != null; type = type.BaseType) {
				var register = type.GetCustomAttribute<RegisterAttribute>(false);
				if (register != null)
					return register.Name;
			}
			return null;
		}

		/// <summary>Creates a Java object of the named class with the constructor of that signature.</summary>
		internal static IntPtr CreateInstance(string classname, string signature, params JValue[] args)
		{
			IntPtr jclass = FindClass(classname);
			IntPtr ctor = GetMethodID(jclass, "<init>", signature);
			IntPtr instance = StartCreateInstance(jclass, ctor, args);
			FinishCreateInstance(instance, jclass, ctor, args);
			return instance;
		}

		/// <summary>The Java-side object a handle names.</summary>
		internal static T Deref<T>(IntPtr handle) where T : class
		{
			return handle == IntPtr.Zero ? null : (T)targets[handle];
		}

		static IntPtr Ref(object target)
		{
			if (target == null)
				return IntPtr.Zero;
			if (!handles.TryGetValue(target, out var handle)) {
				handle = new IntPtr(++lastHandle);
				handles[target] = handle;
				targets[handle] = target;
			}
			return handle;
		}

		// A virtual call runs the method the object's own class has; a nonvirtual one the method the id names.
		static object Call(IntPtr jobject, IntPtr jmethod, JValue[] args, bool virtually)
		{
			var self = Deref<JavaObject>(jobject);
			var (cls, key) = methods[(int)jmethod - 1];
			return (virtually ? self.Class : cls).Find(key)(self, args);
		}
	}
}
