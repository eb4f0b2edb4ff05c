// The library's one short example: the host's part (Java, and a detector written in Java) and the
// caller's part (a detector written in C#), on the stand-in in stubs/.
using System;
using Android.Gms.Tasks;
using Android.Graphics;
using Android.Media;
using Android.Runtime;
using Java.Nio;
using Xamarin.Google.MLKit.Vision.Interfaces;

Bitmap bitmap = new Bitmap ();
Image image = new Image ();
Matrix matrix = new Matrix ();
ByteBuffer buffer = new ByteBuffer ();

// A Java detector used from C#, through the wrapper that the binding builds.
JavaDetector java = new JavaDetector ();
IDetector detector = Java.Lang.Object.GetObject<IDetector> (JNIEnv.NewRef (java), JniHandleOwnership.TransferLocalRef)!;
Console.WriteLine ($"Java detector type: {detector.DetectorType}");
Print ("process (bitmap, rotation)", detector.Process (bitmap, 90)?.Result);
Print ("process (image, rotation)", detector.Process (image, 180)?.Result);
Print ("process (image, rotation, matrix)", detector.Process (image, 270, matrix)?.Result);
Print ("process (buffer, width, height, rotation, format)", detector.Process (buffer, 640, 480, 90, 17)?.Result);
detector.Close ();
Console.WriteLine ($"close reached the Java detector: {java.Closed}");

try {
	Java.Lang.Object.GetObject<IDetector> (bitmap.Handle, JniHandleOwnership.DoNotTransfer);
} catch (InvalidCastException e) {
	Console.WriteLine ($"a Bitmap as a Detector: {e.Message}");
}

Java.Lang.Object wrapper = (Java.Lang.Object) detector;
wrapper.Dispose ();
wrapper.Dispose ();
Console.WriteLine ($"a second Dispose is harmless; the wrapper's handle is {wrapper.Handle}");

// A detector written in C#, called from Java.
CSharpDetector csharp = new CSharpDetector ();
Console.WriteLine ($"C# detector type, from Java: {Host.GetDetectorType (csharp)}");
Print ("process (bitmap, rotation), from Java", Host.Process (csharp, Host.ProcessBitmap, new JValue (bitmap), new JValue (90)));
Print ("process (image, rotation), from Java", Host.Process (csharp, Host.ProcessImage, new JValue (image), new JValue (180)));
Print ("process (image, rotation, matrix), from Java", Host.Process (csharp, Host.ProcessImageMatrix, new JValue (image), new JValue (270), new JValue (matrix)));
Print ("process (buffer, width, height, rotation, format), from Java", Host.Process (csharp, Host.ProcessBuffer, new JValue (buffer), new JValue (640), new JValue (480), new JValue (90), new JValue (17)));
Host.Close (csharp);
Console.WriteLine ($"close reached the C# detector: {csharp.Closed}");

static void Print (string call, object? result)
{
	Console.WriteLine ($"{call}: {string.Join (", ", (object? []) result!)}");
}

// The host's part: Java calling a detector through the bridge, as Java code does.
public static class Host {

	public const string ProcessBitmap = "(Landroid/graphics/Bitmap;I)Lcom/google/android/gms/tasks/Task;";
	public const string ProcessImage = "(Landroid/media/Image;I)Lcom/google/android/gms/tasks/Task;";
	public const string ProcessImageMatrix = "(Landroid/media/Image;ILandroid/graphics/Matrix;)Lcom/google/android/gms/tasks/Task;";
	public const string ProcessBuffer = "(Ljava/nio/ByteBuffer;IIII)Lcom/google/android/gms/tasks/Task;";

	public static int GetDetectorType (IJavaObject detector)
	{
		return JNIEnv.CallIntMethod (detector.Handle, GetMethodID (detector, "getDetectorType", "()I"));
	}

	// The detection result of the Task that process gives back.
	public static object? Process (IJavaObject detector, string signature, params JValue [] args)
	{
		IntPtr task = JNIEnv.CallObjectMethod (detector.Handle, GetMethodID (detector, "process", signature), args);
		return Java.Lang.Object.GetObject<Task> (task, JniHandleOwnership.TransferLocalRef)?.Result;
	}

	public static void Close (IJavaObject detector)
	{
		JNIEnv.CallVoidMethod (detector.Handle, GetMethodID (detector, "close", "()V"));
	}

	static IntPtr GetMethodID (IJavaObject detector, string name, string signature)
	{
		IntPtr klass = JNIEnv.GetObjectClass (detector.Handle);
		try {
			return JNIEnv.GetMethodID (klass, name, signature);
		} finally {
			JNIEnv.DeleteLocalRef (klass);
		}
	}
}

// Stands for a detector written in Java: plain Java code with no C# peer, whose result is the
// arguments that it was given, each in its place.
public class JavaDetector : IDetector {

	public bool Closed { get; private set; }

	public int DetectorType {
		get { return 1; }
	}

	public Task? Process (Bitmap? p0, int p1)
	{
		return new Task (new object? [] { p0, p1 });
	}

	public Task? Process (Image? p0, int p1)
	{
		return new Task (new object? [] { p0, p1 });
	}

	public Task? Process (Image? p0, int p1, Matrix? p2)
	{
		return new Task (new object? [] { p0, p1, p2 });
	}

	public Task? Process (ByteBuffer? p0, int p1, int p2, int p3, int p4)
	{
		return new Task (new object? [] { p0, p1, p2, p3, p4 });
	}

	public void Close ()
	{
		Closed = true;
	}
}

// A detector written in C#, which Java calls through the handlers that IDetector registers.
public class CSharpDetector : Java.Lang.Object, IDetector {

	public bool Closed { get; private set; }

	public int DetectorType {
		get { return 2; }
	}

	public Task? Process (Bitmap? p0, int p1)
	{
		return new Task (new object? [] { p0, p1 });
	}

	public Task? Process (Image? p0, int p1)
	{
		return new Task (new object? [] { p0, p1 });
	}

	public Task? Process (Image? p0, int p1, Matrix? p2)
	{
		return new Task (new object? [] { p0, p1, p2 });
	}

	public Task? Process (ByteBuffer? p0, int p1, int p2, int p3, int p4)
	{
		return new Task (new object? [] { p0, p1, p2, p3, p4 });
	}

	public void Close ()
	{
		Closed = true;
	}
}
