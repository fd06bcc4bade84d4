using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;


namespace TortaDor.Cloud.Model
{
	/// <summary>
	/// Managed binding for the Java enum of broadcasting packet schemes. There is no Java callable
	/// wrapper, so the bound library must supply the class.
	/// </summary>
	[global::Android.Runtime.Register ("com/dravovia/sdk/cloud/model/BroadcastingScheme", DoNotGenerateAcw=true)]
	public sealed class BroadcastingScheme : global::Java.Lang.Enum
	{
		static IntPtr EDDYSTONE_UID_jfieldId;

		[Register ("EDDYSTONE_UID")]
		public static global::TortaDor.Cloud.Model.BroadcastingScheme EddystoneUid {
			get {
				// The field ID is resolved lazily and cached, so the JNI lookup cost is paid only
				// on first access.
				if (EDDYSTONE_UID_jfieldId == IntPtr.Zero)
					EDDYSTONE_UID_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EDDYSTONE_UID", "Lcom/dravovia/sdk/cloud/model/BroadcastingScheme;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, EDDYSTONE_UID_jfieldId);
				// Each access wraps the Java constant, and ownership of the local reference passes
				// to GetObject.
				return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BroadcastingScheme> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr EDDYSTONE_URL_jfieldId;

		[Register ("EDDYSTONE_URL")]
		public static global::TortaDor.Cloud.Model.BroadcastingScheme EddystoneUrl {
			get {
				if (EDDYSTONE_URL_jfieldId == IntPtr.Zero)
					EDDYSTONE_URL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EDDYSTONE_URL", "Lcom/dravovia/sdk/cloud/model/BroadcastingScheme;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, EDDYSTONE_URL_jfieldId);
				return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BroadcastingScheme> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr DRAVOVIA_DEFAULT_jfieldId;

		[Register ("DRAVOVIA_DEFAULT")]
		public static global::TortaDor.Cloud.Model.BroadcastingScheme DravoviaDefault {
			get {
				if (DRAVOVIA_DEFAULT_jfieldId == IntPtr.Zero)
					DRAVOVIA_DEFAULT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DRAVOVIA_DEFAULT", "Lcom/dravovia/sdk/cloud/model/BroadcastingScheme;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, DRAVOVIA_DEFAULT_jfieldId);
				return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BroadcastingScheme> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}


		internal static IntPtr java_class_handle;
		/// <summary>
		/// The class handle is found once and reused by every member of this type.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/dravovia/sdk/cloud/model/BroadcastingScheme", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BroadcastingScheme); }
		}

		/// <summary>
		/// Runtime-only constructor that wraps a Java reference. Instances come from the Java
		/// constants, never from new in managed code.
		/// </summary>
		internal BroadcastingScheme (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		static IntPtr id_valueOf_Ljava_lang_String_;
		static IntPtr id_values;
		[Register ("values", "()[Lcom/dravovia/sdk/cloud/model/BroadcastingScheme;", "")]
		public static unsafe global::TortaDor.Cloud.Model.BroadcastingScheme[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/dravovia/sdk/cloud/model/BroadcastingScheme;");
			try {
				// Returns a managed copy of the constants in Java declaration order.
				return (global::TortaDor.Cloud.Model.BroadcastingScheme[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::TortaDor.Cloud.Model.BroadcastingScheme));
			} finally {
			}
		}

	}
}
