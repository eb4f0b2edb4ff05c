// Stand-in for the Android runtime's Java bridge (Android.Runtime), in one process with no Java VM:
// a table from reference to the .NET object that stands for the Java object, a class being the
// object's .NET type. A call on a Java.Lang.Object goes through the handler that its member's
// Register connector names, as a Java native method would; any other object stands for plain Java
// code and is called directly.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Android.Runtime {

	[AttributeUsage (AttributeTargets.All)]
	public sealed class RegisterAttribute : Attribute {

		public RegisterAttribute (string name)
		{
			Name = name;
		}

		public RegisterAttribute (string name, string signature, string connector) : this (name)
		{
			Signature = signature;
			Connector = connector;
		}

		public string Name { get; }
		public string? Signature { get; }
		public string? Connector { get; }
		public bool DoNotGenerateAcw { get; set; }
	}

	public enum JniHandleOwnership {
		DoNotTransfer = 0,
		TransferLocalRef = 1,
	}

	public interface IJavaObject {
		IntPtr Handle { get; }
	}

	public struct JValue {

		internal readonly int i;
		internal readonly IntPtr l;

		public JValue (int value)
		{
			i = value;
		}

		public JValue (IJavaObject? value)
		{
			l = value == null ? IntPtr.Zero : value.Handle;
		}
	}

	public static class JNINativeWrapper {

		public static Delegate CreateDelegate (Delegate dlg)
		{
			return dlg;
		}
	}

	public static class JNIEnv {

		static readonly Dictionary<IntPtr, object> refs = new Dictionary<IntPtr, object> ();
		static long last_ref;

		// The one member beyond the bridge's: a new reference to a new Java object.
		public static IntPtr NewRef (object value)
		{
			IntPtr handle = (IntPtr) (++last_ref);
			refs [handle] = value;
			return handle;
		}

		// What a reference stands for, null for zero; a reference not in the table throws.
		internal static object? GetTarget (IntPtr handle)
		{
			return handle == IntPtr.Zero ? null : refs [handle];
		}

		public static IntPtr NewGlobalRef (IntPtr jobject)
		{
			return NewRef (refs [jobject]);
		}

		public static IntPtr ToLocalJniHandle (IJavaObject? value)
		{
			return value == null ? IntPtr.Zero : NewGlobalRef (value.Handle);
		}

		public static void DeleteGlobalRef (IntPtr jobject)
		{
			if (!refs.Remove (jobject))
				throw new InvalidOperationException (string.Format ("Invalid reference 0x{0:x}.", jobject));
		}

		public static void DeleteLocalRef (IntPtr jobject)
		{
			DeleteGlobalRef (jobject);
		}

		public static IntPtr GetObjectClass (IntPtr jobject)
		{
			return NewRef (refs [jobject].GetType ());
		}

		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz)
		{
			return ((Type) refs [clazz]).IsInstanceOfType (refs [obj]);
		}

		public static string GetClassNameFromInstance (IntPtr jobject)
		{
			Type type = refs [jobject].GetType ();
			return type.GetCustomAttribute<RegisterAttribute> (false)?.Name.Replace ('/', '.') ?? type.FullName!;
		}

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature)
		{
			Type type = (Type) refs [kls];
			MethodInfo? method = type.GetInterfaces ().Prepend (type).SelectMany (t => t.GetMethods ())
				.FirstOrDefault (m => m.GetCustomAttribute<RegisterAttribute> () is RegisterAttribute r && r.Name == name && r.Signature == signature);
			if (method == null)
				throw new MissingMethodException (type.FullName, name + signature);
			return method.MethodHandle.Value;
		}

		public static unsafe int CallIntMethod (IntPtr jobject, IntPtr jmethod)
		{
			return (int) Call (jobject, jmethod, null)!;
		}

		public static unsafe void CallVoidMethod (IntPtr jobject, IntPtr jmethod)
		{
			Call (jobject, jmethod, null);
		}

		public static unsafe IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			return (IntPtr) Call (jobject, jmethod, parms)!;
		}

		public static unsafe IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms)
		{
			fixed (JValue* p = parms)
				return CallObjectMethod (jobject, jmethod, p);
		}

		// Gives an int, a reference (zero for null) or, for void, null.
		static unsafe object? Call (IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			MethodInfo method = (MethodInfo) MethodBase.GetMethodFromHandle (RuntimeMethodHandle.FromIntPtr (jmethod))!;
			ParameterInfo [] parameters = method.GetParameters ();
			object? target = refs [jobject];
			if (target is Java.Lang.Object) {
				string [] connector = method.GetCustomAttribute<RegisterAttribute> ()!.Connector!.Split (':', 2);
				Type type = Type.GetType (connector [1], true)!;
				Delegate handler = (Delegate) type.GetMethod (connector [0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)!.Invoke (null, null)!;
				object [] native = new object [parameters.Length + 2];
				native [0] = IntPtr.Zero;
				native [1] = jobject;
				for (int n = 0; n < parameters.Length; n++)
					native [n + 2] = parameters [n].ParameterType == typeof (int) ? (object) parms [n].i : parms [n].l;
				return handler.Method.Invoke (handler.Target, BindingFlags.DoNotWrapExceptions, null, native, null);
			}
			object? [] args = new object? [parameters.Length];
			for (int n = 0; n < parameters.Length; n++)
				args [n] = parameters [n].ParameterType == typeof (int) ? parms [n].i : GetTarget (parms [n].l);
			object? result = method.Invoke (target, BindingFlags.DoNotWrapExceptions, null, args, null);
			if (method.ReturnType.IsValueType)
				return result;
			return result == null ? IntPtr.Zero : NewRef (result);
		}
	}

	public class XAPeerMembers : Java.Interop.JniPeerMembers {

		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType) : base (jniPeerTypeName, managedPeerType)
		{
		}
	}
}
