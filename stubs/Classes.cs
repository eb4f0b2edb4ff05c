// Stand-ins for the Java classes and interfaces that the binding names, as Java.Lang.Object
// subclasses registered under their Java names. A Task is made with the detection result.
using System;
using Android.Runtime;

namespace AndroidX.Lifecycle {

	public interface ILifecycleObserver {
	}
}

namespace Java.IO {

	[Register ("java/io/Closeable")]
	public interface ICloseable {

		[Register ("close", "()V", "GetCloseHandler:Java.IO.ICloseableInvoker, Android")]
		void Close ();
	}

	// Holds the handler through which Java's close reaches a C# implementation.
	static class ICloseableInvoker {

		static Delegate GetCloseHandler ()
		{
			return JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
		}

		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			Java.Lang.Object.GetObject<ICloseable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Close ();
		}
	}
}

namespace Java.Nio {

	[Register ("java/nio/ByteBuffer")]
	public class ByteBuffer : Java.Lang.Object {
	}
}

namespace Android.Graphics {

	[Register ("android/graphics/Bitmap")]
	public class Bitmap : Java.Lang.Object {
	}

	[Register ("android/graphics/Matrix")]
	public class Matrix : Java.Lang.Object {
	}
}

namespace Android.Media {

	[Register ("android/media/Image")]
	public class Image : Java.Lang.Object {
	}
}

namespace Android.Gms.Tasks {

	[Register ("com/google/android/gms/tasks/Task")]
	public class Task : Java.Lang.Object {

		public Task (object? result)
		{
			Result = result;
		}

		public object? Result { get; }
	}
}
