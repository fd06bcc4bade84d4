using System;
using Android.Runtime;

namespace TortaDor
{
	[Register ("com/estimote/sdk/TortaDor", DoNotGenerateAcw = true)]
	public class Estimote : Java.Lang.Object
	{
		/// <summary>
		/// A compile-time constant copied into callers at build time, so changing it needs callers
		/// rebuilt.
		/// </summary>
		[Register ("VERSION")]
		public const string Version = "0.9.1";

		internal static IntPtr java_class_handle;
		/// <summary>
		/// Only the default constructor and the three static getters are wired up here; the other
		/// IDs are declared without use.
		/// </summary>
		static IntPtr id_ctor;
		static IntPtr id_getAppId;
		static IntPtr id_getAppToken;
		static IntPtr id_getApplicationContext;
		static IntPtr id_enableDebugLogging_Z;
		static IntPtr id_initialize_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_;

		protected Estimote (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public Estimote () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle already exists when the runtime built the wrapper around an existing Java
			// object; creating a second one would leak it.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass needs its own generated Java class, so the instance is
				// created from the managed type rather than the base constructor ID.
				if (GetType () != typeof (Estimote)) {
					// Creation is split into start and finish so the handle is bound before the
					// Java constructor runs and any callbacks can find this wrapper.
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V", new JValue [0]), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V", new JValue [0]);
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue [0]), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, new JValue [0]);
			} finally {
			}
		}

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/estimote/sdk/TortaDor", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (Estimote); }
		}

		/// <summary>
		/// Static property over a static Java method; returns null when the Java method returns
		/// null.
		/// </summary>
		public static string AppId {
			[Register ("getAppId", "()Ljava/lang/String;", "GetGetAppIdHandler")]
			get {
				if (id_getAppId == IntPtr.Zero)
					id_getAppId = JNIEnv.GetStaticMethodID (class_ref, "getAppId", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod (class_ref, id_getAppId), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public static string AppToken {
			[Register ("getAppToken", "()Ljava/lang/String;", "GetGetAppTokenHandler")]
			get {
				if (id_getAppToken == IntPtr.Zero)
					id_getAppToken = JNIEnv.GetStaticMethodID (class_ref, "getAppToken", "()Ljava/lang/String;");
				try {
					return JNIEnv.GetString (JNIEnv.CallStaticObjectMethod (class_ref, id_getAppToken), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		public static Android.Content.Context ApplicationContext {
			[Register ("getApplicationContext", "()Landroid/content/Context;", "GetGetApplicationContextHandler")]
			get {
				if (id_getApplicationContext == IntPtr.Zero)
					id_getApplicationContext = JNIEnv.GetStaticMethodID (class_ref, "getApplicationContext", "()Landroid/content/Context;");
				try {
					// The returned context wrapper takes over the local reference.
					return Java.Lang.Object.GetObject<Android.Content.Context> (JNIEnv.CallStaticObjectMethod (class_ref, id_getApplicationContext), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
	}
}
