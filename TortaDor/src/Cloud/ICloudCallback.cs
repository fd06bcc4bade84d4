using System;
using Android.Runtime;

namespace TortaDor.Cloud
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.estimote.sdk.cloud']/interface[@name='CloudCallback']"
	[global::Android.Runtime.Register ("com/estimote/sdk/cloud/CloudCallback", DoNotGenerateAcw=true)]
	public interface ICloudCallback : global::Java.Lang.IObject
	{
		// Metadata.xml XPath method reference: path="/api/package[@name='com.estimote.sdk.cloud']/interface[@name='CloudCallback']/method[@name='failure' and count(parameter)=1 and parameter[1][@type='com.estimote.sdk.exception.EstimoteServerException']]"
		[global::Android.Runtime.Register ("failure", "(Lcom/estimote/sdk/exception/EstimoteServerException;)V", "GetFailure_Lcom_tortador_exception_EstimoteServerException_Handler:TortaDor.Cloud.ICloudCallbackInvoker, Xamarin.Estimote.Android")]
		void Failure (global::TortaDor.Exception.EstimoteServerException exception);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.estimote.sdk.cloud']/interface[@name='CloudCallback']/method[@name='success' and count(parameter)=1 and parameter[1][@type='T']]"
		[global::Android.Runtime.Register ("success", "(Ljava/lang/Object;)V", "GetSuccess_Ljava_lang_Object_Handler:TortaDor.Cloud.ICloudCallbackInvoker, Xamarin.Estimote.Android")]
		void Success (global::Java.Lang.Object x0);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.estimote.sdk.cloud']/interface[@name='CloudCallback']"
	[global::Android.Runtime.Register ("com/estimote/sdk/cloud/CloudCallback", DoNotGenerateAcw=true)]
	internal partial class ICloudCallbackInvoker : global::Java.Lang.Object, ICloudCallback {

		/// <summary>
		/// Global reference to the concrete Java class of the wrapped object, so ThresholdClass
		/// follows the real runtime type and not the interface.
		/// </summary>
		IntPtr class_ref;

		public static ICloudCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<TortaDor.Cloud.ICloudCallback> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor, so a handle that does not implement CloudCallback
		/// fails with InvalidCastException before a wrapper exists.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.estimote.sdk.cloud.CloudCallback"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The global class reference is released on dispose and then zeroed, so a second
			// Dispose does not delete it twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// The class reference must be made global, because a local reference would become invalid
		/// once this JNI frame returns.
		/// </summary>
		public ICloudCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			// The local reference is freed straight away, so repeated wrapping does not fill the
			// JNI local reference table.
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Resolved once when the type is first used; Validate checks every incoming handle against
		/// this class.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/estimote/sdk/cloud/CloudCallback");

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ICloudCallbackInvoker); }
		}

		/// <summary>
		/// Static so the marshalling delegate for Failure lives as long as Java may call back into
		/// it.
		/// </summary>
		static Delegate cb_failure_Lcom_tortador_exception_EstimoteServerException_;
#pragma warning disable 0169
		static Delegate GetFailure_Lcom_tortador_exception_EstimoteServerException_Handler ()
		{
			if (cb_failure_Lcom_tortador_exception_EstimoteServerException_ == null)
				cb_failure_Lcom_tortador_exception_EstimoteServerException_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Failure_Lcom_tortador_exception_EstimoteServerException_);
			return cb_failure_Lcom_tortador_exception_EstimoteServerException_;
		}

		/// <summary>
		/// Called from Java when a cloud request fails; it resolves the managed callback and passes
		/// on the server exception.
		/// </summary>
		static void n_Failure_Lcom_tortador_exception_EstimoteServerException_ (IntPtr jnienv, IntPtr native__this, IntPtr native_exception)
		{
			global::TortaDor.Cloud.ICloudCallback __this = global::Java.Lang.Object.GetObject<TortaDor.Cloud.ICloudCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::TortaDor.Exception.EstimoteServerException exception = global::Java.Lang.Object.GetObject<global::TortaDor.Exception.EstimoteServerException> (native_exception, JniHandleOwnership.DoNotTransfer);
			__this.Failure (exception);
		}
#pragma warning restore 0169
		IntPtr id_failure_Lcom_tortador_exception_EstimoteServerException_;
		static Delegate cb_success_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetSuccess_Ljava_lang_Object_Handler ()
		{
			if (cb_success_Ljava_lang_Object_ == null)
				cb_success_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Success_Ljava_lang_Object_);
			return cb_success_Ljava_lang_Object_;
		}

		/// <summary>
		/// Called from Java when a request succeeds; the result comes through untyped as
		/// Java.Lang.Object, and callers cast it to the type they expect.
		/// </summary>
		static void n_Success_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_x0)
		{
			global::TortaDor.Cloud.ICloudCallback __this = global::Java.Lang.Object.GetObject<TortaDor.Cloud.ICloudCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object x0 = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_x0, JniHandleOwnership.DoNotTransfer);
			__this.Success (x0);
		}
#pragma warning restore 0169
		IntPtr id_success_Ljava_lang_Object_;
	}

}
