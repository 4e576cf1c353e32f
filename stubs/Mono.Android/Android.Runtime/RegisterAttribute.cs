// Stands in for Android.Runtime.RegisterAttribute of Mono.Android: names the Java class, method or
// field a managed member binds.
using System;

namespace Android.Runtime
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Field | AttributeTargets.Method | AttributeTargets.Property)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute(string name)
		{
			Name = name;
		}

		public RegisterAttribute(string name, string signature, string connector) : this(name)
		{
			Signature = signature;
			Connector = connector;
		}

		/// <summary>JNI name of the class, method or field.</summary>
		public string Name { get; }

		/// <summary>JNI signature of the method.</summary>
		public string Signature { get; }

		/// <summary>Name of the method that gives the Java-to-managed callback.</summary>
		public string Connector { get; }

		/// <summary>True when no Java wrapper class is to be generated for the type.</summary>
		public bool DoNotGenerateAcw { get; set; }
	}
}
