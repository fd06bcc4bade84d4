using System;
using Android.Runtime;

#pragma warning disable 109


namespace TortaDor.Connection {
	[global::Android.Runtime.Register ("com/estimote/sdk/connection/BeaconAuthentication", DoNotGenerateAcw=true)]
	public partial class BeaconAuthentication : global::Java.Lang.Object {
		internal new static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// The found class handle is cached in java_class_handle, so the lookup runs only
				// on first access.
				return JNIEnv.FindClass ("com/estimote/sdk/connection/BeaconAuthentication", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BeaconAuthentication); }
		}

		protected BeaconAuthentication (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_start_Lcom_tortador_connection_BeaconAuthentication_Callback_;
		static Delegate GetStart_Lcom_tortador_connection_BeaconAuthentication_Callback_Handler ()
		{
			// The delegate is created once and kept in a static field, so the native side keeps a
			// live target and later lookups reuse it.
			if (cb_start_Lcom_tortador_connection_BeaconAuthentication_Callback_ == null)
				cb_start_Lcom_tortador_connection_BeaconAuthentication_Callback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Start_Lcom_tortador_connection_BeaconAuthentication_Callback_);
			return cb_start_Lcom_tortador_connection_BeaconAuthentication_Callback_;
		}

		static void n_Start_Lcom_tortador_connection_BeaconAuthentication_Callback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_callback)
		{
			// DoNotTransfer because both handles belong to the calling JNI frame. The managed
			// wrappers must not take ownership of or free them.
			global::TortaDor.Connection.BeaconAuthentication __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconAuthentication> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::TortaDor.Connection.BeaconAuthentication.ICallback callback = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconAuthentication.ICallback> (native_callback, JniHandleOwnership.DoNotTransfer);
			__this.Start (callback);
		}

		static IntPtr id_start_Lcom_tortador_connection_BeaconAuthentication_Callback_;

		[global::Android.Runtime.Register ("com/estimote/sdk/connection/BeaconAuthentication$Callback", DoNotGenerateAcw=true)]
		internal class ICallbackInvoker : global::Java.Lang.Object, global::TortaDor.Connection.BeaconAuthentication.ICallback {
			/// <summary>
			/// The interface class is resolved once per process and is used only for the type check
			/// in Validate.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/estimote/sdk/connection/BeaconAuthentication$Callback");
			IntPtr class_ref;

			public ICallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// Hold a global ref to the runtime class of this instance, so method IDs resolve
				// against the Java object's actual class. The local ref from GetObjectClass is
				// freed at once, since local refs are only valid within the current JNI frame.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}
			
			public static TortaDor.Connection.BeaconAuthentication.ICallback GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<TortaDor.Connection.BeaconAuthentication.ICallback> (handle, transfer);
			}
			
			/// <summary>
			/// Runs before the base constructor takes the handle, so an object not implementing the
			/// Java Callback interface is rejected with InvalidCastException instead of being
			/// wrapped.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.estimote.sdk.connection.BeaconAuthentication.Callback"));
				return handle;
			}
			
			protected override void Dispose (bool disposing)
			{
				// Zeroing after the delete makes a second Dispose skip DeleteGlobalRef, so the
				// same global ref is never freed twice.
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}
			
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ICallbackInvoker); }
			}


			static Delegate cb_onAuthenticated;
			static Delegate GetOnAuthenticatedHandler ()
			{
				if (cb_onAuthenticated == null)
					cb_onAuthenticated = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnAuthenticated);
				return cb_onAuthenticated;
			}

			static void n_OnAuthenticated (IntPtr jnienv, IntPtr native__this)
			{
				// Java calls this when authentication succeeds. The wrapper for native__this is
				// looked up so the app's own ICallback implementation receives the call.
				global::TortaDor.Connection.BeaconAuthentication.ICallback __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconAuthentication.ICallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnAuthenticated ();
			}

			IntPtr id_onAuthenticated;
			public unsafe void OnAuthenticated ()
			{
				// The method ID is looked up once per invoker and reused. It is resolved against
				// class_ref, so class_ref must still be live, which holds until Dispose.
				if (id_onAuthenticated == IntPtr.Zero)
					id_onAuthenticated = JNIEnv.GetMethodID (class_ref, "onAuthenticated", "()V");
				JNIEnv.CallVoidMethod (Handle, id_onAuthenticated);
			}

			static Delegate cb_onAuthenticationFailed_Lcom_tortador_exception_EstimoteException_;
			static Delegate GetOnAuthenticationFailed_Lcom_tortador_exception_EstimoteException_Handler ()
			{
				if (cb_onAuthenticationFailed_Lcom_tortador_exception_EstimoteException_ == null)
					cb_onAuthenticationFailed_Lcom_tortador_exception_EstimoteException_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnAuthenticationFailed_Lcom_tortador_exception_EstimoteException_);
				return cb_onAuthenticationFailed_Lcom_tortador_exception_EstimoteException_;
			}

			static void n_OnAuthenticationFailed_Lcom_tortador_exception_EstimoteException_ (IntPtr jnienv, IntPtr native__this, IntPtr native_exception)
			{
				global::TortaDor.Connection.BeaconAuthentication.ICallback __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconAuthentication.ICallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The native exception ref is borrowed, not owned, the same as native__this.
				global::TortaDor.Exception.EstimoteException exception = global::Java.Lang.Object.GetObject<global::TortaDor.Exception.EstimoteException> (native_exception, JniHandleOwnership.DoNotTransfer);
				__this.OnAuthenticationFailed (exception);
			}

			IntPtr id_onAuthenticationFailed_Lcom_tortador_exception_EstimoteException_;
			public unsafe void OnAuthenticationFailed (TortaDor.Exception.EstimoteException exception)
			{
				if (id_onAuthenticationFailed_Lcom_tortador_exception_EstimoteException_ == IntPtr.Zero)
					id_onAuthenticationFailed_Lcom_tortador_exception_EstimoteException_ = JNIEnv.GetMethodID (class_ref, "onAuthenticationFailed", "(Lcom/estimote/sdk/exception/EstimoteException;)V");
				JNIEnv.CallVoidMethod (Handle, id_onAuthenticationFailed_Lcom_tortador_exception_EstimoteException_, new JValue (exception));
			}

		}


		[global::Android.Runtime.Register ("com/estimote/sdk/connection/BeaconAuthentication$Callback", "", "TortaDor.Connection.BeaconAuthentication/ICallbackInvoker")]
		public partial interface ICallback : global::Android.Runtime.IJavaObject {

			/// <summary>
			/// The third string names the handler getter and the assembly that holds it. Renaming
			/// GetOnAuthenticatedHandler, the invoker class or the assembly breaks how Java finds
			/// the managed method.
			/// </summary>
			[global::Android.Runtime.Register ("onAuthenticated", "()V", "GetOnAuthenticatedHandler:TortaDor.Connection.BeaconAuthentication/ICallbackInvoker, Xamarin.Estimote.Android")]
			void OnAuthenticated ();

			/// <summary>
			/// The JNI signature must match the Java method exactly, with the exception type given
			/// in full, or the method cannot be bound.
			/// </summary>
			[global::Android.Runtime.Register ("onAuthenticationFailed", "(Lcom/estimote/sdk/exception/EstimoteException;)V", "GetOnAuthenticationFailed_Lcom_tortador_exception_EstimoteException_Handler:TortaDor.Connection.BeaconAuthentication/ICallbackInvoker, Xamarin.Estimote.Android")]
			void OnAuthenticationFailed (global::TortaDor.Exception.EstimoteException exception);

		}

	}
}
