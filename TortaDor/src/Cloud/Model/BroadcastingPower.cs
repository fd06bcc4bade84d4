using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;


namespace TortaDor.Cloud.Model
{
	/// <summary>
	/// Managed binding for the Java enum of transmit power levels. DoNotGenerateAcw means no Java
	/// callable wrapper is emitted, so the Java class must already exist in the bound library at
	/// run time.
	/// </summary>
	[global::Android.Runtime.Register ("com/dravovia/sdk/cloud/model/BroadcastingPower", DoNotGenerateAcw=true)]
	public sealed class BroadcastingPower : global::Java.Lang.Enum
	{
		static IntPtr LEVEL_1_jfieldId;

		[Register ("LEVEL_1")]
		public static global::TortaDor.Cloud.Model.BroadcastingPower Level1 {
			get {
				// The field ID is looked up once and cached in a static. A zero handle means "not
				// yet resolved", so the lookup reruns until it succeeds.
				if (LEVEL_1_jfieldId == IntPtr.Zero)
					LEVEL_1_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LEVEL_1", "Lcom/dravovia/sdk/cloud/model/BroadcastingPower;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LEVEL_1_jfieldId);
				// GetStaticObjectField returns a local reference. TransferLocalRef hands it to
				// GetObject, which releases it, so the caller must not delete it again.
				return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BroadcastingPower> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr LEVEL_2_jfieldId;

		[Register ("LEVEL_2")]
		public static global::TortaDor.Cloud.Model.BroadcastingPower Level2 {
			get {
				if (LEVEL_2_jfieldId == IntPtr.Zero)
					LEVEL_2_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LEVEL_2", "Lcom/dravovia/sdk/cloud/model/BroadcastingPower;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LEVEL_2_jfieldId);
				return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BroadcastingPower> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr LEVEL_3_jfieldId;

		[Register ("LEVEL_3")]
		public static global::TortaDor.Cloud.Model.BroadcastingPower Level3 {
			get {
				if (LEVEL_3_jfieldId == IntPtr.Zero)
					LEVEL_3_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LEVEL_3", "Lcom/dravovia/sdk/cloud/model/BroadcastingPower;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LEVEL_3_jfieldId);
				return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BroadcastingPower> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr LEVEL_4_jfieldId;

		[Register ("LEVEL_4")]
		public static global::TortaDor.Cloud.Model.BroadcastingPower Level4 {
			get {
				if (LEVEL_4_jfieldId == IntPtr.Zero)
					LEVEL_4_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LEVEL_4", "Lcom/dravovia/sdk/cloud/model/BroadcastingPower;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LEVEL_4_jfieldId);
				return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BroadcastingPower> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr LEVEL_5_jfieldId;

		[Register ("LEVEL_5")]
		public static global::TortaDor.Cloud.Model.BroadcastingPower Level5 {
			get {
				if (LEVEL_5_jfieldId == IntPtr.Zero)
					LEVEL_5_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LEVEL_5", "Lcom/dravovia/sdk/cloud/model/BroadcastingPower;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LEVEL_5_jfieldId);
				return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BroadcastingPower> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr LEVEL_6_jfieldId;

		[Register ("LEVEL_6")]
		public static global::TortaDor.Cloud.Model.BroadcastingPower Level6 {
			get {
				if (LEVEL_6_jfieldId == IntPtr.Zero)
					LEVEL_6_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LEVEL_6", "Lcom/dravovia/sdk/cloud/model/BroadcastingPower;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LEVEL_6_jfieldId);
				return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BroadcastingPower> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr LEVEL_7_jfieldId;

		[Register ("LEVEL_7")]
		public static global::TortaDor.Cloud.Model.BroadcastingPower Level7 {
			get {
				if (LEVEL_7_jfieldId == IntPtr.Zero)
					LEVEL_7_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LEVEL_7", "Lcom/dravovia/sdk/cloud/model/BroadcastingPower;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LEVEL_7_jfieldId);
				return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BroadcastingPower> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr LEVEL_8_jfieldId;

		[Register ("LEVEL_8")]
		public static global::TortaDor.Cloud.Model.BroadcastingPower Level8 {
			get {
				if (LEVEL_8_jfieldId == IntPtr.Zero)
					LEVEL_8_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LEVEL_8", "Lcom/dravovia/sdk/cloud/model/BroadcastingPower;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LEVEL_8_jfieldId);
				return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BroadcastingPower> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached JNI field ID for the instance field powerInDbm. It is shared by the getter and
		/// setter, so both must use the same name and signature "I".
		/// </summary>
		static IntPtr powerInDbm_jfieldId;

		[Register ("powerInDbm")]
		public int PowerInDbm {
			get {
				if (powerInDbm_jfieldId == IntPtr.Zero)
					powerInDbm_jfieldId = JNIEnv.GetFieldID (class_ref, "powerInDbm", "I");
				// Reads the Java int straight from the enum instance on every call, so nothing is
				// cached on the managed side.
				return JNIEnv.GetIntField (Handle, powerInDbm_jfieldId);
			}
			// The setter writes into the Java enum constant itself. Because each constant is a
			// single shared instance, the change is seen by every holder of that level.
			set {
				if (powerInDbm_jfieldId == IntPtr.Zero)
					powerInDbm_jfieldId = JNIEnv.GetFieldID (class_ref, "powerInDbm", "I");
				try {
				JNIEnv.SetField (Handle, powerInDbm_jfieldId, value);
				} finally {
				}
			}
		}


		internal static IntPtr java_class_handle;
		/// <summary>
		/// FindClass resolves the Java class once and stores it in java_class_handle. Later calls
		/// return the cached handle.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/dravovia/sdk/cloud/model/BroadcastingPower", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the binding runtime which Java class and managed
		/// type this wrapper stands for when it dispatches calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BroadcastingPower); }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java reference. It is internal because constants
		/// come only from the static properties, FromDbm or Values.
		/// </summary>
		internal BroadcastingPower (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		static IntPtr id_fromDbm_I;
		/// <summary>
		/// Maps a dBm value to a level through the Java fromDbm method. Any lookup rules, and the
		/// result for a value that matches no level, are those of the Java side.
		/// </summary>
		[Register ("fromDbm", "(I)Lcom/dravovia/sdk/cloud/model/BroadcastingPower;", "")]
		public static unsafe global::TortaDor.Cloud.Model.BroadcastingPower FromDbm (int p0)
		{
			if (id_fromDbm_I == IntPtr.Zero)
				id_fromDbm_I = JNIEnv.GetStaticMethodID (class_ref, "fromDbm", "(I)Lcom/dravovia/sdk/cloud/model/BroadcastingPower;");
			try {
				// The single int argument is passed in a one-element JValue array allocated on the
				// stack. It needs no cleanup, unlike string arguments.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);
				IntPtr __ret = JNIEnv.CallStaticObjectMethod  (class_ref, id_fromDbm_I, __args);
				return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BroadcastingPower> (__ret, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static IntPtr id_valueOf_Ljava_lang_String_;
		static IntPtr id_values;
		[Register ("values", "()[Lcom/dravovia/sdk/cloud/model/BroadcastingPower;", "")]
		public static unsafe global::TortaDor.Cloud.Model.BroadcastingPower[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/dravovia/sdk/cloud/model/BroadcastingPower;");
			try {
				// Java values() returns a new array each call. GetArray copies it into a managed
				// array and takes over the local reference.
				return (global::TortaDor.Cloud.Model.BroadcastingPower[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::TortaDor.Cloud.Model.BroadcastingPower));
			} finally {
			}
		}

	}
}
