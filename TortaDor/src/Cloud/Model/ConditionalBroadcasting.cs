using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;


namespace TortaDor.Cloud.Model
{
	/// <summary>
	/// Managed binding for the Java enum of conditional broadcasting modes. There is no Java
	/// callable wrapper, so the bound library must provide the class.
	/// </summary>
	[global::Android.Runtime.Register ("com/dravovia/sdk/cloud/model/ConditionalBroadcasting", DoNotGenerateAcw=true)]
	public sealed class ConditionalBroadcasting : global::Java.Lang.Enum
	{
		static IntPtr FLIP_TO_SLEEP_jfieldId;

		[Register ("FLIP_TO_SLEEP")]
		public static global::TortaDor.Cloud.Model.ConditionalBroadcasting FlipToSleep {
			get {
				// The field ID is resolved once and cached in a static, so the lookup runs only on
				// first access.
				if (FLIP_TO_SLEEP_jfieldId == IntPtr.Zero)
					FLIP_TO_SLEEP_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "FLIP_TO_SLEEP", "Lcom/dravovia/sdk/cloud/model/ConditionalBroadcasting;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, FLIP_TO_SLEEP_jfieldId);
				// The local reference is transferred to GetObject, so it must not be deleted again
				// here.
				return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.ConditionalBroadcasting> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr OFF_jfieldId;

		[Register ("OFF")]
		public static global::TortaDor.Cloud.Model.ConditionalBroadcasting Off {
			get {
				if (OFF_jfieldId == IntPtr.Zero)
					OFF_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "OFF", "Lcom/dravovia/sdk/cloud/model/ConditionalBroadcasting;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, OFF_jfieldId);
				return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.ConditionalBroadcasting> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}


		internal static IntPtr java_class_handle;
		/// <summary>
		/// The class handle is found once and reused by every member of this type.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/dravovia/sdk/cloud/model/ConditionalBroadcasting", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ConditionalBroadcasting); }
		}

		/// <summary>
		/// Internal constructor used by the runtime to wrap Java references. Callers get instances
		/// from the static properties or Values.
		/// </summary>
		internal ConditionalBroadcasting (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		static IntPtr id_valueOf_Ljava_lang_String_;
		static IntPtr id_values;
		[Register ("values", "()[Lcom/dravovia/sdk/cloud/model/ConditionalBroadcasting;", "")]
		public static unsafe global::TortaDor.Cloud.Model.ConditionalBroadcasting[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/dravovia/sdk/cloud/model/ConditionalBroadcasting;");
			try {
				// Copies the Java values() array into a managed array, in declaration order.
				return (global::TortaDor.Cloud.Model.ConditionalBroadcasting[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::TortaDor.Cloud.Model.ConditionalBroadcasting));
			} finally {
			}
		}

	}
}
