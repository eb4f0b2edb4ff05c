/*
 * Exposes a Java ML Kit detector interface to C# and carries calls both ways over JNI. IDetector
 * declares an int detector type and four Process overloads, each returning a Task: one for a
 * Bitmap, one for an Image, one for an Image with a Matrix, and one for a ByteBuffer with four
 * ints. It also inherits Close from ICloseable. IDetectorInvoker wraps a Java object that
 * implements the interface. Its constructor checks the handle and keeps a global reference to the
 * object's runtime class. Each managed member looks up a method ID on that class the first time it
 * is used, caches it, and then calls into Java. The static n_ methods and their cached delegates
 * handle the other direction: they turn a Java-side call on a peer into a call on the managed
 * IDetector.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using Android.Runtime;
using Java.Interop;

namespace Xamarin.Google.MLKit.Vision.Interfaces {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.mlkit.vision.interfaces']/interface[@name='Detector']"
	[Register ("com/google/mlkit/vision/interfaces/Detector", "", "Xamarin.Google.MLKit.Vision.Interfaces.IDetectorInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"DetectionResultT"})]
	public interface IDetector : global::AndroidX.Lifecycle.ILifecycleObserver, global::Java.IO.ICloseable {

		// Read-only property bound to getDetectorType with JNI signature ()I, so the value is a
		// plain Java int passed through without conversion.
		int DetectorType {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.mlkit.vision.interfaces']/interface[@name='Detector']/method[@name='getDetectorType' and count(parameter)=0]"
			[Register ("getDetectorType", "()I", "GetGetDetectorTypeHandler:Xamarin.Google.MLKit.Vision.Interfaces.IDetectorInvoker, Xamarin.Google.MLKit.Vision.Interfaces")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.mlkit.vision.interfaces']/interface[@name='Detector']/method[@name='process' and count(parameter)=2 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='int']]"
		[Register ("process", "(Landroid/graphics/Bitmap;I)Lcom/google/android/gms/tasks/Task;", "GetProcess_Landroid_graphics_Bitmap_IHandler:Xamarin.Google.MLKit.Vision.Interfaces.IDetectorInvoker, Xamarin.Google.MLKit.Vision.Interfaces")]
		global::Android.Gms.Tasks.Task? Process (global::Android.Graphics.Bitmap? p0, int p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.mlkit.vision.interfaces']/interface[@name='Detector']/method[@name='process' and count(parameter)=2 and parameter[1][@type='android.media.Image'] and parameter[2][@type='int']]"
		[Register ("process", "(Landroid/media/Image;I)Lcom/google/android/gms/tasks/Task;", "GetProcess_Landroid_media_Image_IHandler:Xamarin.Google.MLKit.Vision.Interfaces.IDetectorInvoker, Xamarin.Google.MLKit.Vision.Interfaces")]
		global::Android.Gms.Tasks.Task? Process (global::Android.Media.Image? p0, int p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.mlkit.vision.interfaces']/interface[@name='Detector']/method[@name='process' and count(parameter)=3 and parameter[1][@type='android.media.Image'] and parameter[2][@type='int'] and parameter[3][@type='android.graphics.Matrix']]"
		[Register ("process", "(Landroid/media/Image;ILandroid/graphics/Matrix;)Lcom/google/android/gms/tasks/Task;", "GetProcess_Landroid_media_Image_ILandroid_graphics_Matrix_Handler:Xamarin.Google.MLKit.Vision.Interfaces.IDetectorInvoker, Xamarin.Google.MLKit.Vision.Interfaces")]
		global::Android.Gms.Tasks.Task? Process (global::Android.Media.Image? p0, int p1, global::Android.Graphics.Matrix? p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.mlkit.vision.interfaces']/interface[@name='Detector']/method[@name='process' and count(parameter)=5 and parameter[1][@type='java.nio.ByteBuffer'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int']]"
		[Register ("process", "(Ljava/nio/ByteBuffer;IIII)Lcom/google/android/gms/tasks/Task;", "GetProcess_Ljava_nio_ByteBuffer_IIIIHandler:Xamarin.Google.MLKit.Vision.Interfaces.IDetectorInvoker, Xamarin.Google.MLKit.Vision.Interfaces")]
		global::Android.Gms.Tasks.Task? Process (global::Java.Nio.ByteBuffer? p0, int p1, int p2, int p3, int p4);

	}

	/// <summary>
	/// Registered against the same Java interface with DoNotGenerateAcw, so no Java class is
	/// emitted for it; it only wraps Java objects that already implement Detector.
	/// </summary>
	[global::Android.Runtime.Register ("com/google/mlkit/vision/interfaces/Detector", DoNotGenerateAcw=true)]
	internal class IDetectorInvoker : global::Java.Lang.Object, global::Xamarin.Google.MLKit.Vision.Interfaces.IDetector {

		/// <summary>
		/// Peer information shared by every instance of this type; java_class_ref below is read
		/// from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/mlkit/vision/interfaces/Detector", typeof (IDetectorInvoker));

		/// <summary>
		/// Refers to the Detector interface class itself and is used only for the instance check in
		/// Validate, unlike class_ref, which is the wrapped object's concrete class.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the concrete runtime class captured in the constructor rather than the interface
		/// class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference owned by this instance: it is created in the constructor, every
		/// GetMethodID lookup below resolves against it, and Dispose releases it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Wraps a raw handle as IDetector; the transfer value decides whether the resulting peer
		/// takes over the caller's reference.
		/// </summary>
		public static global::Xamarin.Google.MLKit.Vision.Interfaces.IDetector GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Xamarin.Google.MLKit.Vision.Interfaces.IDetector> (handle, transfer)!;
		}

		/// <summary>
		/// Runs inside the base constructor call, so a handle to an object that does not implement
		/// Detector throws InvalidCastException before any wrapper state exists; the message names
		/// the object's real Java class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.google.mlkit.vision.interfaces.Detector"));
			return handle;
		}

		/// <summary>
		/// Deletes the class reference at most once, because it is zeroed after deletion and a
		/// second Dispose skips the delete; base.Dispose then handles the object handle itself.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IDetectorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference, which is only valid within the current JNI
			// frame.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			// Promoting the reference to global keeps it valid for later calls from any thread;
			// the cached method IDs depend on it.
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			// The local reference is no longer needed once the global one exists, so it is freed
			// here instead of occupying a local-reference slot.
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Created on first request and then reused for every later request; the Register attribute
		/// on the interface names GetGetDetectorTypeHandler as the way to obtain it.
		/// </summary>
		static Delegate? cb_getDetectorType;
		static Delegate GetGetDetectorTypeHandler ()
		{
			if (cb_getDetectorType == null)
				cb_getDetectorType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetDetectorType);
			return cb_getDetectorType;
		}

		/// <summary>
		/// Entry point for Java calling getDetectorType on a managed implementation: it looks up
		/// the managed object for native__this without taking ownership of the handle and returns
		/// its property value.
		/// </summary>
		static int n_GetDetectorType (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Google.MLKit.Vision.Interfaces.IDetector __this = global::Java.Lang.Object.GetObject<global::Xamarin.Google.MLKit.Vision.Interfaces.IDetector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.DetectorType;
		}

		/// <summary>
		/// Per-instance method ID cache; zero means the lookup has not happened yet.
		/// </summary>
		IntPtr id_getDetectorType;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.mlkit.vision.interfaces']/interface[@name='Detector']/method[@name='getDetectorType' and count(parameter)=0]"
		public int DetectorType {
			get {
				// The lookup happens once per wrapper on first access, and every later read reuses
				// the cached ID.
				if (id_getDetectorType == IntPtr.Zero)
					id_getDetectorType = JNIEnv.GetMethodID (class_ref, "getDetectorType", "()I");
				return JNIEnv.CallIntMethod (Handle, id_getDetectorType);
			}
		}
#pragma warning disable 0169
		/// <summary>
		/// Delegate for the Bitmap overload, kept in the same lazy cache pattern as
		/// cb_getDetectorType.
		/// </summary>
		static Delegate? cb_process_Landroid_graphics_Bitmap_I;
		static Delegate GetProcess_Landroid_graphics_Bitmap_IHandler ()
		{
			if (cb_process_Landroid_graphics_Bitmap_I == null)
				cb_process_Landroid_graphics_Bitmap_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_Process_Landroid_graphics_Bitmap_I);
			return cb_process_Landroid_graphics_Bitmap_I;
		}

		/// <summary>
		/// Converts both handles to managed objects without taking ownership, calls the managed
		/// Process, and returns the resulting Task to Java as a local JNI handle.
		/// </summary>
		static IntPtr n_Process_Landroid_graphics_Bitmap_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Xamarin.Google.MLKit.Vision.Interfaces.IDetector __this = global::Java.Lang.Object.GetObject<global::Xamarin.Google.MLKit.Vision.Interfaces.IDetector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Graphics.Bitmap? p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Process (p0, p1));
		}
#pragma warning restore 0169

		IntPtr id_process_Landroid_graphics_Bitmap_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.mlkit.vision.interfaces']/interface[@name='Detector']/method[@name='process' and count(parameter)=2 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='int']]"
		public unsafe global::Android.Gms.Tasks.Task? Process (global::Android.Graphics.Bitmap? p0, int p1)
		{
			if (id_process_Landroid_graphics_Bitmap_I == IntPtr.Zero)
				id_process_Landroid_graphics_Bitmap_I = JNIEnv.GetMethodID (class_ref, "process", "(Landroid/graphics/Bitmap;I)Lcom/google/android/gms/tasks/Task;");
			// Argument slots must follow the order of the JNI signature: the Bitmap object first,
			// then the int. The block lives only on this call's stack.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// TransferLocalRef makes the returned Task wrapper the owner of the local reference
			// produced by CallObjectMethod, so that reference is neither leaked nor freed twice.
			return global::Java.Lang.Object.GetObject<global::Android.Gms.Tasks.Task> (JNIEnv.CallObjectMethod (Handle, id_process_Landroid_graphics_Bitmap_I, __args), JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable 0169
		/// <summary>
		/// Callback cache for the two-argument Image overload; it shares the _JniMarshal_PPLI_L
		/// shape with the Bitmap overload because both take an object and an int.
		/// </summary>
		static Delegate? cb_process_Landroid_media_Image_I;
		static Delegate GetProcess_Landroid_media_Image_IHandler ()
		{
			if (cb_process_Landroid_media_Image_I == null)
				cb_process_Landroid_media_Image_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_L) n_Process_Landroid_media_Image_I);
			return cb_process_Landroid_media_Image_I;
		}

		/// <summary>
		/// Identical to the Bitmap callback, except that the first argument is resolved as an
		/// Android Image.
		/// </summary>
		static IntPtr n_Process_Landroid_media_Image_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Xamarin.Google.MLKit.Vision.Interfaces.IDetector __this = global::Java.Lang.Object.GetObject<global::Xamarin.Google.MLKit.Vision.Interfaces.IDetector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Media.Image? p0 = global::Java.Lang.Object.GetObject<global::Android.Media.Image> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Process (p0, p1));
		}
#pragma warning restore 0169

		/// <summary>
		/// This ID is cached separately from the Bitmap overload's because the JNI signatures
		/// differ even though the Java name is the same.
		/// </summary>
		IntPtr id_process_Landroid_media_Image_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.mlkit.vision.interfaces']/interface[@name='Detector']/method[@name='process' and count(parameter)=2 and parameter[1][@type='android.media.Image'] and parameter[2][@type='int']]"
		public unsafe global::Android.Gms.Tasks.Task? Process (global::Android.Media.Image? p0, int p1)
		{
			if (id_process_Landroid_media_Image_I == IntPtr.Zero)
				id_process_Landroid_media_Image_I = JNIEnv.GetMethodID (class_ref, "process", "(Landroid/media/Image;I)Lcom/google/android/gms/tasks/Task;");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			return global::Java.Lang.Object.GetObject<global::Android.Gms.Tasks.Task> (JNIEnv.CallObjectMethod (Handle, id_process_Landroid_media_Image_I, __args), JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable 0169
		/// <summary>
		/// Uses _JniMarshal_PPLIL_L because this overload carries a second object argument, the
		/// Matrix, after the int.
		/// </summary>
		static Delegate? cb_process_Landroid_media_Image_ILandroid_graphics_Matrix_;
		static Delegate GetProcess_Landroid_media_Image_ILandroid_graphics_Matrix_Handler ()
		{
			if (cb_process_Landroid_media_Image_ILandroid_graphics_Matrix_ == null)
				cb_process_Landroid_media_Image_ILandroid_graphics_Matrix_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIL_L) n_Process_Landroid_media_Image_ILandroid_graphics_Matrix_);
			return cb_process_Landroid_media_Image_ILandroid_graphics_Matrix_;
		}

		/// <summary>
		/// Both the Image and the Matrix handles are resolved without taking ownership, because
		/// Java still owns those references for the duration of the call.
		/// </summary>
		static IntPtr n_Process_Landroid_media_Image_ILandroid_graphics_Matrix_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
		{
			global::Xamarin.Google.MLKit.Vision.Interfaces.IDetector __this = global::Java.Lang.Object.GetObject<global::Xamarin.Google.MLKit.Vision.Interfaces.IDetector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Media.Image? p0 = global::Java.Lang.Object.GetObject<global::Android.Media.Image> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Matrix? p2 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Matrix> (native_p2, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Process (p0, p1, p2));
		}
#pragma warning restore 0169

		IntPtr id_process_Landroid_media_Image_ILandroid_graphics_Matrix_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.mlkit.vision.interfaces']/interface[@name='Detector']/method[@name='process' and count(parameter)=3 and parameter[1][@type='android.media.Image'] and parameter[2][@type='int'] and parameter[3][@type='android.graphics.Matrix']]"
		public unsafe global::Android.Gms.Tasks.Task? Process (global::Android.Media.Image? p0, int p1, global::Android.Graphics.Matrix? p2)
		{
			if (id_process_Landroid_media_Image_ILandroid_graphics_Matrix_ == IntPtr.Zero)
				id_process_Landroid_media_Image_ILandroid_graphics_Matrix_ = JNIEnv.GetMethodID (class_ref, "process", "(Landroid/media/Image;ILandroid/graphics/Matrix;)Lcom/google/android/gms/tasks/Task;");
			// Three slots in signature order: Image, int, then Matrix.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			return global::Java.Lang.Object.GetObject<global::Android.Gms.Tasks.Task> (JNIEnv.CallObjectMethod (Handle, id_process_Landroid_media_Image_ILandroid_graphics_Matrix_, __args), JniHandleOwnership.TransferLocalRef);
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate for the ByteBuffer overload, whose marshal shape has one object and four ints.
		/// </summary>
		static Delegate? cb_process_Ljava_nio_ByteBuffer_IIII;
		static Delegate GetProcess_Ljava_nio_ByteBuffer_IIIIHandler ()
		{
			if (cb_process_Ljava_nio_ByteBuffer_IIII == null)
				cb_process_Ljava_nio_ByteBuffer_IIII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIIII_L) n_Process_Ljava_nio_ByteBuffer_IIII);
			return cb_process_Ljava_nio_ByteBuffer_IIII;
		}

		/// <summary>
		/// The four ints are passed to the managed Process unchanged and in the same order; nothing
		/// here interprets them.
		/// </summary>
		static IntPtr n_Process_Ljava_nio_ByteBuffer_IIII (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, int p3, int p4)
		{
			global::Xamarin.Google.MLKit.Vision.Interfaces.IDetector __this = global::Java.Lang.Object.GetObject<global::Xamarin.Google.MLKit.Vision.Interfaces.IDetector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Nio.ByteBuffer? p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Process (p0, p1, p2, p3, p4));
		}
#pragma warning restore 0169

		IntPtr id_process_Ljava_nio_ByteBuffer_IIII;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.mlkit.vision.interfaces']/interface[@name='Detector']/method[@name='process' and count(parameter)=5 and parameter[1][@type='java.nio.ByteBuffer'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int']]"
		public unsafe global::Android.Gms.Tasks.Task? Process (global::Java.Nio.ByteBuffer? p0, int p1, int p2, int p3, int p4)
		{
			if (id_process_Ljava_nio_ByteBuffer_IIII == IntPtr.Zero)
				id_process_Ljava_nio_ByteBuffer_IIII = JNIEnv.GetMethodID (class_ref, "process", "(Ljava/nio/ByteBuffer;IIII)Lcom/google/android/gms/tasks/Task;");
			// Five slots in signature order: the buffer handle, then p1 through p4.
			JValue* __args = stackalloc JValue [5];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			__args [3] = new JValue (p3);
			__args [4] = new JValue (p4);
			return global::Java.Lang.Object.GetObject<global::Android.Gms.Tasks.Task> (JNIEnv.CallObjectMethod (Handle, id_process_Ljava_nio_ByteBuffer_IIII, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached delegate through which Java close calls reach a managed implementation's Close.
		/// </summary>
		static Delegate? cb_close;
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Close);
			return cb_close;
		}

		/// <summary>
		/// Resolves the managed peer for native__this and runs its Close, without touching the
		/// peer's handle ownership.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Xamarin.Google.MLKit.Vision.Interfaces.IDetector __this = global::Java.Lang.Object.GetObject<global::Xamarin.Google.MLKit.Vision.Interfaces.IDetector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Close ();
		}

		/// <summary>
		/// Method ID for close, cached per instance in the same way as the others.
		/// </summary>
		IntPtr id_close;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.mlkit.vision.interfaces']/interface[@name='Detector']/method[@name='close' and count(parameter)=0]"
		public void Close ()
		{
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			// Invokes the Java close on the wrapped object only; it neither disposes this wrapper
			// nor releases class_ref, which still happens through Dispose.
			JNIEnv.CallVoidMethod (Handle, id_close);
		}

	}
}
