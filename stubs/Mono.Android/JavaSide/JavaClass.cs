// Stands in for a class and an object inside the Java VM: a class has a name, a superclass and
// methods keyed by JNI name + signature, each run in process on the object it is called on.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace JavaSide
{
	internal delegate object JavaMethod(JavaObject self, JValue[] args);

	internal sealed class JavaClass
	{
		readonly Dictionary<string, JavaMethod> methods = new Dictionary<string, JavaMethod>();
		readonly Func<JavaObject> allocate;

		public JavaClass(string name, JavaClass super, Func<JavaObject> allocate)
		{
			Name = name;
			Super = super;
			this.allocate = allocate;
		}

		public string Name { get; }

		public JavaClass Super { get; }

		public JavaClass Method(string name, string signature, JavaMethod body)
		{
			methods[name + signature] = body;
			return this;
		}

		/// <summary>The method for name + signature, the class's own or inherited; null if none.</summary>
		public JavaMethod Find(string key)
		{
			return methods.TryGetValue(key, out var method) ? method : Super?.Find(key);
		}

		/// <summary>A new object of this class, its constructor not yet run.</summary>
		public JavaObject Allocate()
		{
			var instance = allocate();
			instance.Class = this;
			return instance;
		}
	}

	/// <summary>Stands in for java.lang.Object inside the Java VM.</summary>
	internal class JavaObject
	{
		public JavaClass Class { get; set; }
	}
}
