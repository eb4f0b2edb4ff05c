// Stand-in for Java.Interop's peer members: the Java class that a binding type is registered for,
// as a reference to the .NET type that stands for it in the Java bridge's stand-in (JNIEnv.cs).
using System;
using System.Linq;
using System.Reflection;
using Android.Runtime;

namespace Java.Interop {

	public class JniPeerMembers {

		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
		{
			Type peer = managedPeerType.GetInterfaces ().FirstOrDefault (t => t.GetCustomAttribute<RegisterAttribute> ()?.Name == jniPeerTypeName) ?? managedPeerType;
			JniPeerType = new JniType (new JniObjectReference (JNIEnv.NewRef (peer)));
			ManagedPeerType = managedPeerType;
		}

		public JniType JniPeerType { get; }
		public Type ManagedPeerType { get; }
	}

	public class JniType {

		public JniType (JniObjectReference peerReference)
		{
			PeerReference = peerReference;
		}

		public JniObjectReference PeerReference { get; }
	}

	public readonly struct JniObjectReference {

		public JniObjectReference (IntPtr handle)
		{
			Handle = handle;
		}

		public IntPtr Handle { get; }
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface)]
	public sealed class JavaTypeParametersAttribute : Attribute {

		public JavaTypeParametersAttribute (string [] typeParameters)
		{
			TypeParameters = typeParameters;
		}

		public string [] TypeParameters { get; }
	}
}
