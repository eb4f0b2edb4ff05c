using System;
using Android.Graphics;
using Android.Media;
using Android.Runtime;
using Java.Nio;
using Xamarin.Google.MLKit.Vision.Interfaces;
using Xunit;

public class DetectorTests {

	readonly Bitmap bitmap = new Bitmap ();
	readonly Image image = new Image ();
	readonly Matrix matrix = new Matrix ();
	readonly ByteBuffer buffer = new ByteBuffer ();

	/// <summary>
	/// A JavaDetector is no Java.Lang.Object peer, so GetObject builds the wrapper that IDetector's
	/// Register names; TransferLocalRef hands it the fresh reference from NewRef.
	/// </summary>
	static IDetector Wrap (object detector)
	{
		return Java.Lang.Object.GetObject<IDetector> (JNIEnv.NewRef (detector), JniHandleOwnership.TransferLocalRef)!;
	}

	[Fact]
	public void JavaDetectorIsUsedFromCSharp ()
	{
		JavaDetector java = new JavaDetector ();
		IDetector detector = Wrap (java);

		Assert.Equal (1, detector.DetectorType);
		Assert.Equal (new object? [] { bitmap, 90 }, detector.Process (bitmap, 90)!.Result);
		Assert.Equal (new object? [] { image, 180 }, detector.Process (image, 180)!.Result);
		Assert.Equal (new object? [] { image, 270, matrix }, detector.Process (image, 270, matrix)!.Result);
		Assert.Equal (new object? [] { buffer, 640, 480, 90, 17 }, detector.Process (buffer, 640, 480, 90, 17)!.Result);
		detector.Close ();
		Assert.True (java.Closed);
	}

	[Fact]
	public void OtherJavaObjectIsRefusedAsDetector ()
	{
		// A Bitmap is a peer but not an IDetector, so GetObject goes on to build the wrapper; the
		// test expects that to throw.
		InvalidCastException e = Assert.Throws<InvalidCastException> (() => Java.Lang.Object.GetObject<IDetector> (bitmap.Handle, JniHandleOwnership.DoNotTransfer));

		Assert.Contains ("'android.graphics.Bitmap'", e.Message);
		Assert.Contains ("'com.google.mlkit.vision.interfaces.Detector'", e.Message);
	}

	[Fact]
	public void WrapperIsReleasedOnce ()
	{
		Java.Lang.Object wrapper = (Java.Lang.Object) Wrap (new JavaDetector ());

		// The first Dispose zeroes Handle, so the second skips DeleteGlobalRef, which would throw
		// on a reference no longer in the table.
		wrapper.Dispose ();
		wrapper.Dispose ();

		Assert.Equal (IntPtr.Zero, wrapper.Handle);
	}

	[Fact]
	public void JavaCallsCSharpDetector ()
	{
		CSharpDetector detector = new CSharpDetector ();

		// CSharpDetector is a Java.Lang.Object, so each call runs through the handler that its
		// Register connector names rather than being invoked directly.
		Assert.Equal (2, Host.GetDetectorType (detector));
		Assert.Equal (new object? [] { bitmap, 90 }, Host.Process (detector, Host.ProcessBitmap, new JValue (bitmap), new JValue (90)));
		Assert.Equal (new object? [] { image, 180 }, Host.Process (detector, Host.ProcessImage, new JValue (image), new JValue (180)));
		Assert.Equal (new object? [] { image, 270, matrix }, Host.Process (detector, Host.ProcessImageMatrix, new JValue (image), new JValue (270), new JValue (matrix)));
		Assert.Equal (new object? [] { buffer, 640, 480, 90, 17 }, Host.Process (detector, Host.ProcessBuffer, new JValue (buffer), new JValue (640), new JValue (480), new JValue (90), new JValue (17)));
		Host.Close (detector);
		Assert.True (detector.Closed);
	}

	[Fact]
	public void NullArgumentsAndReferenceOwnership ()
	{
		// A null JValue carries reference zero, which arrives as null in the result.
		Assert.Equal (new object? [] { image, 270, null }, Host.Process (new CSharpDetector (), Host.ProcessImageMatrix, new JValue (image), new JValue (270), new JValue (null)));
		Assert.Equal (new object? [] { null, 90 }, Wrap (new JavaDetector ()).Process ((Bitmap?) null, 90)!.Result);

		// TransferLocalRef consumes the reference, so deleting it again throws.
		IntPtr transferred = JNIEnv.NewRef (new JavaDetector ());
		Java.Lang.Object.GetObject<IDetector> (transferred, JniHandleOwnership.TransferLocalRef);
		Assert.Throws<InvalidOperationException> (() => JNIEnv.DeleteLocalRef (transferred));

		// DoNotTransfer leaves the reference with the caller, so this delete still finds it.
		IntPtr kept = JNIEnv.NewRef (new JavaDetector ());
		Java.Lang.Object.GetObject<IDetector> (kept, JniHandleOwnership.DoNotTransfer);
		JNIEnv.DeleteLocalRef (kept);
	}
}
