using System;
using Android.Runtime;

namespace TortaDor.Cloud.Model
{

	// Metadata.xml XPath class reference: path="/api/package[@name='com.dravovia.sdk.cloud.model']/class[@name='BeaconInfoSettings']"
	[global::Android.Runtime.Register ("com/dravovia/sdk/cloud/model/BeaconInfoSettings", DoNotGenerateAcw=true)]
	public partial class BeaconInfoSettings : global::Java.Lang.Object, global::Android.OS.IParcelable {
		/// <summary>
		/// Cached JNI field ID for the static CREATOR field. It stays IntPtr.Zero until the first
		/// read of Creator resolves it.
		/// </summary>
		static IntPtr CREATOR_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dravovia.sdk.cloud.model']/class[@name='BeaconInfoSettings']/field[@name='CREATOR']"
		[global::Android.Runtime.Register ("CREATOR")]
		public static global::Android.OS.IParcelableCreator Creator {
			// Android requires a Parcelable class to expose a static CREATOR. This wraps the Java
			// one, so records coming back from a Parcel are built by the Java class.
			get {
				// The field ID is resolved on first use only and then reused, because a field ID
				// stays valid for as long as the class stays loaded.
				if (CREATOR_jfieldId == IntPtr.Zero)
					CREATOR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CREATOR", "Landroid/os/Parcelable$Creator;");
				// A static field is read against the class reference, not an instance handle. The
				// call returns a new local reference.
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CREATOR_jfieldId);
				// TransferLocalRef hands the local reference to the wrapper, so it is not deleted
				// here. Deleting it as well would release it twice.
				return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr id_ctor_Ljava_lang_Integer_Ljava_lang_String_Ljava_lang_String_Lcom_tortador_cloud_model_BroadcastingPower_Ljava_lang_Integer_Ljava_lang_Boolean_Ljava_lang_Boolean_Lcom_tortador_cloud_model_ConditionalBroadcasting_Lcom_tortador_cloud_model_BroadcastingScheme_Ljava_lang_Boolean_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Boolean_;

		static IntPtr id_ctor_Landroid_os_Parcel_;

		/// <summary>
		/// Used by the runtime to wrap an existing Java object. The transfer value says whether the
		/// wrapper takes over the passed reference or leaves it with the caller.
		/// </summary>
		protected BeaconInfoSettings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dravovia.sdk.cloud.model']/class[@name='BeaconInfoSettings']/field[@name='advertisingIntervalMillis']"
		[Register ("advertisingIntervalMillis")]
		public Java.Lang.Integer AdvertisingIntervalMillis {
			// The property is a boxed Integer, so a Java null comes back as a null wrapper rather
			// than zero. Callers must check for null before unboxing.
			get {
				// Each field ID is looked up once per class and cached in its static slot.
				// IntPtr.Zero means it has not been resolved yet.
				if (advertisingIntervalMillis_jfieldId == IntPtr.Zero)
					advertisingIntervalMillis_jfieldId = JNIEnv.GetFieldID (class_ref, "advertisingIntervalMillis", "Ljava/lang/Integer;");
				// GetObjectField yields a fresh local reference, or IntPtr.Zero when the Java
				// field is null.
				IntPtr __ret = JNIEnv.GetObjectField (Handle, advertisingIntervalMillis_jfieldId);
				// Ownership of the local reference passes to the wrapper, so no DeleteLocalRef
				// follows.
				return global::Java.Lang.Object.GetObject<Java.Lang.Integer> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Assigning null stores a Java null, which leaves the interval unset on the Java side.
			set {
				if (advertisingIntervalMillis_jfieldId == IntPtr.Zero)
					advertisingIntervalMillis_jfieldId = JNIEnv.GetFieldID (class_ref, "advertisingIntervalMillis", "Ljava/lang/Integer;");
				// ToLocalJniHandle creates a new local reference that this setter owns and must
				// release.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				// The try/finally releases the local reference even if SetField throws. Each
				// setter call would otherwise leave one entry in the thread's local reference
				// table.
				try {
					JNIEnv.SetField (Handle, advertisingIntervalMillis_jfieldId, native_value);
				} finally {
					// Only the local reference is dropped. The Java field keeps its own strong
					// reference to the stored object.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr advertisingIntervalMillis_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dravovia.sdk.cloud.model']/class[@name='BeaconInfoSettings']/field[@name='basicPowerMode']"
		[Register ("basicPowerMode")]
		public global::Java.Lang.Boolean BasicPowerMode {
			// The getter returns null when the Java Boolean field is null, so null, true and false
			// are three distinct states.
			get {
				if (basicPowerMode_jfieldId == IntPtr.Zero)
					basicPowerMode_jfieldId = JNIEnv.GetFieldID (class_ref, "basicPowerMode", "Ljava/lang/Boolean;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, basicPowerMode_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// A null value clears the Java field to null rather than storing false.
			set {
				if (basicPowerMode_jfieldId == IntPtr.Zero)
					basicPowerMode_jfieldId = JNIEnv.GetFieldID (class_ref, "basicPowerMode", "Ljava/lang/Boolean;");
				// The new local reference is owned here and freed in the finally below.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, basicPowerMode_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr basicPowerMode_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dravovia.sdk.cloud.model']/class[@name='BeaconInfoSettings']/field[@name='batteryLevel']"
		[Register ("batteryLevel")]
		public global::Java.Lang.Integer BatteryLevel {
			// The getter returns null when the Java field holds no level. Null and zero are
			// different values.
			get {
				if (batteryLevel_jfieldId == IntPtr.Zero)
					batteryLevel_jfieldId = JNIEnv.GetFieldID (class_ref, "batteryLevel", "Ljava/lang/Integer;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, batteryLevel_jfieldId);
				return global::Java.Lang.Object.GetObject<Java.Lang.Integer> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Same pattern as the other boxed setters: make a local reference, store it, release
			// it in finally.
			set {
				if (batteryLevel_jfieldId == IntPtr.Zero)
					batteryLevel_jfieldId = JNIEnv.GetFieldID (class_ref, "batteryLevel", "Ljava/lang/Integer;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, batteryLevel_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr batteryLevel_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dravovia.sdk.cloud.model']/class[@name='BeaconInfoSettings']/field[@name='broadcastingPower']"
		[Register ("broadcastingPower")]
		public global::TortaDor.Cloud.Model.BroadcastingPower BroadcastingPower {
			// BroadcastingPower is a Java-side type. The getter returns its managed wrapper, or
			// null when the field is null.
			get {
				if (broadcastingPower_jfieldId == IntPtr.Zero)
					broadcastingPower_jfieldId = JNIEnv.GetFieldID (class_ref, "broadcastingPower", "Lcom/dravovia/sdk/cloud/model/BroadcastingPower;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, broadcastingPower_jfieldId);
				return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BroadcastingPower> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// The setter stores the Java object behind the given wrapper. Null clears the field.
			set {
				if (broadcastingPower_jfieldId == IntPtr.Zero)
					broadcastingPower_jfieldId = JNIEnv.GetFieldID (class_ref, "broadcastingPower", "Lcom/dravovia/sdk/cloud/model/BroadcastingPower;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, broadcastingPower_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr broadcastingPower_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dravovia.sdk.cloud.model']/class[@name='BeaconInfoSettings']/field[@name='broadcastingScheme']"
		[Register ("broadcastingScheme")]
		public global::TortaDor.Cloud.Model.BroadcastingScheme BroadcastingScheme {
			// Returns the wrapper for the Java BroadcastingScheme object held in this record, or
			// null.
			get {
				if (broadcastingScheme_jfieldId == IntPtr.Zero)
					broadcastingScheme_jfieldId = JNIEnv.GetFieldID (class_ref, "broadcastingScheme", "Lcom/dravovia/sdk/cloud/model/BroadcastingScheme;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, broadcastingScheme_jfieldId);
				return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BroadcastingScheme> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Stores the Java object behind the wrapper. The local reference is freed afterwards
			// and the Java field keeps its own reference.
			set {
				if (broadcastingScheme_jfieldId == IntPtr.Zero)
					broadcastingScheme_jfieldId = JNIEnv.GetFieldID (class_ref, "broadcastingScheme", "Lcom/dravovia/sdk/cloud/model/BroadcastingScheme;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, broadcastingScheme_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr broadcastingScheme_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dravovia.sdk.cloud.model']/class[@name='BeaconInfoSettings']/field[@name='conditionalBroadcasting']"
		[Register ("conditionalBroadcasting")]
		public global::TortaDor.Cloud.Model.ConditionalBroadcasting ConditionalBroadcasting {
			// Returns the ConditionalBroadcasting wrapper, or null when the Java field is unset.
			get {
				if (conditionalBroadcasting_jfieldId == IntPtr.Zero)
					conditionalBroadcasting_jfieldId = JNIEnv.GetFieldID (class_ref, "conditionalBroadcasting", "Lcom/dravovia/sdk/cloud/model/ConditionalBroadcasting;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, conditionalBroadcasting_jfieldId);
				return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.ConditionalBroadcasting> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// The local reference made for the value is deleted in finally whether or not SetField
			// succeeds.
			set {
				if (conditionalBroadcasting_jfieldId == IntPtr.Zero)
					conditionalBroadcasting_jfieldId = JNIEnv.GetFieldID (class_ref, "conditionalBroadcasting", "Lcom/dravovia/sdk/cloud/model/ConditionalBroadcasting;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, conditionalBroadcasting_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr conditionalBroadcasting_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dravovia.sdk.cloud.model']/class[@name='BeaconInfoSettings']/field[@name='eddystoneInstance']"
		[Register ("eddystoneInstance")]
		public string EddystoneInstance {
			// String fields are copied into a managed string. Later changes to the Java field do
			// not affect a string already returned.
			get {
				if (eddystoneInstance_jfieldId == IntPtr.Zero)
					eddystoneInstance_jfieldId = JNIEnv.GetFieldID (class_ref, "eddystoneInstance", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, eddystoneInstance_jfieldId);
				// GetString converts the Java string and, with TransferLocalRef, releases the
				// local reference. A null field yields a null managed string.
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// NewString copies the managed text into a new Java string, so later use of the
			// managed string does not touch the stored value.
			set {
				if (eddystoneInstance_jfieldId == IntPtr.Zero)
					eddystoneInstance_jfieldId = JNIEnv.GetFieldID (class_ref, "eddystoneInstance", "Ljava/lang/String;");
				// The Java string created here is a local reference. It is deleted below once the
				// field holds it.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, eddystoneInstance_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr eddystoneInstance_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dravovia.sdk.cloud.model']/class[@name='BeaconInfoSettings']/field[@name='eddystoneNamespace']"
		[Register ("eddystoneNamespace")]
		public string EddystoneNamespace {
			// Returns a managed copy of the Java string, or null when the field is unset.
			get {
				if (eddystoneNamespace_jfieldId == IntPtr.Zero)
					eddystoneNamespace_jfieldId = JNIEnv.GetFieldID (class_ref, "eddystoneNamespace", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, eddystoneNamespace_jfieldId);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Setting null stores a Java null. Any other value is copied into a new Java string
			// first.
			set {
				if (eddystoneNamespace_jfieldId == IntPtr.Zero)
					eddystoneNamespace_jfieldId = JNIEnv.GetFieldID (class_ref, "eddystoneNamespace", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, eddystoneNamespace_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr eddystoneNamespace_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dravovia.sdk.cloud.model']/class[@name='BeaconInfoSettings']/field[@name='eddystoneUrl']"
		[Register ("eddystoneUrl")]
		public string EddystoneUrl {
			// Returns a managed copy of the stored string, or null.
			get {
				if (eddystoneUrl_jfieldId == IntPtr.Zero)
					eddystoneUrl_jfieldId = JNIEnv.GetFieldID (class_ref, "eddystoneUrl", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, eddystoneUrl_jfieldId);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Copies the value into a new Java string and stores it. The temporary local reference
			// is freed in finally.
			set {
				if (eddystoneUrl_jfieldId == IntPtr.Zero)
					eddystoneUrl_jfieldId = JNIEnv.GetFieldID (class_ref, "eddystoneUrl", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, eddystoneUrl_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr eddystoneUrl_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dravovia.sdk.cloud.model']/class[@name='BeaconInfoSettings']/field[@name='firmware']"
		[Register ("firmware")]
		public string Firmware {
			// Returns a managed copy of the stored string, or null.
			get {
				if (firmware_jfieldId == IntPtr.Zero)
					firmware_jfieldId = JNIEnv.GetFieldID (class_ref, "firmware", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, firmware_jfieldId);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Copies the value into a Java string. A null value stores a Java null.
			set {
				if (firmware_jfieldId == IntPtr.Zero)
					firmware_jfieldId = JNIEnv.GetFieldID (class_ref, "firmware", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, firmware_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr firmware_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dravovia.sdk.cloud.model']/class[@name='BeaconInfoSettings']/field[@name='hardware']"
		[Register ("hardware")]
		public string Hardware {
			// Returns a managed copy of the stored string, or null.
			get {
				if (hardware_jfieldId == IntPtr.Zero)
					hardware_jfieldId = JNIEnv.GetFieldID (class_ref, "hardware", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, hardware_jfieldId);
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Same string pattern: copy in, store, then delete the temporary local reference.
			set {
				if (hardware_jfieldId == IntPtr.Zero)
					hardware_jfieldId = JNIEnv.GetFieldID (class_ref, "hardware", "Ljava/lang/String;");
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, hardware_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr hardware_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dravovia.sdk.cloud.model']/class[@name='BeaconInfoSettings']/field[@name='isFirmwareUpToDate']"
		[Register ("isFirmwareUpToDate")]
		public global::Java.Lang.Boolean IsFirmwareUpToDate {
			// The getter can return null as well as true or false.
			get {
				if (isFirmwareUpToDate_jfieldId == IntPtr.Zero)
					isFirmwareUpToDate_jfieldId = JNIEnv.GetFieldID (class_ref, "isFirmwareUpToDate", "Ljava/lang/Boolean;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, isFirmwareUpToDate_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// A null value clears the Java field.
			set {
				if (isFirmwareUpToDate_jfieldId == IntPtr.Zero)
					isFirmwareUpToDate_jfieldId = JNIEnv.GetFieldID (class_ref, "isFirmwareUpToDate", "Ljava/lang/Boolean;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, isFirmwareUpToDate_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr isFirmwareUpToDate_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dravovia.sdk.cloud.model']/class[@name='BeaconInfoSettings']/field[@name='secure']"
		[Register ("secure")]
		public global::Java.Lang.Boolean Secure {
			// Returns null, true or false, matching the boxed Java Boolean field.
			get {
				if (secure_jfieldId == IntPtr.Zero)
					secure_jfieldId = JNIEnv.GetFieldID (class_ref, "secure", "Ljava/lang/Boolean;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, secure_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// A null value clears the Java field instead of storing false.
			set {
				if (secure_jfieldId == IntPtr.Zero)
					secure_jfieldId = JNIEnv.GetFieldID (class_ref, "secure", "Ljava/lang/Boolean;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, secure_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr secure_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.dravovia.sdk.cloud.model']/class[@name='BeaconInfoSettings']/field[@name='smartPowerMode']"
		[Register ("smartPowerMode")]
		public global::Java.Lang.Boolean SmartPowerMode {
			// Returns null when the Java field is unset.
			get {
				if (smartPowerMode_jfieldId == IntPtr.Zero)
					smartPowerMode_jfieldId = JNIEnv.GetFieldID (class_ref, "smartPowerMode", "Ljava/lang/Boolean;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, smartPowerMode_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// A null value clears the Java field.
			set {
				if (smartPowerMode_jfieldId == IntPtr.Zero)
					smartPowerMode_jfieldId = JNIEnv.GetFieldID (class_ref, "smartPowerMode", "Ljava/lang/Boolean;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, smartPowerMode_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr smartPowerMode_jfieldId;

		/// <summary>
		/// Holds the global class reference that FindClass creates on first use and reuses
		/// afterwards.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Every field and method ID in this class is resolved against this class reference. Field
		/// IDs are valid only for the class they were looked up on.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				// FindClass fills java_class_handle on the first call and returns the cached
				// handle after that.
				return JNIEnv.FindClass ("com/dravovia/sdk/cloud/model/BeaconInfoSettings", ref java_class_handle);
			}
		}

		/// <summary>
		/// Used together with ThresholdType to tell whether the managed object is exactly this type
		/// or a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// When GetType() differs from this type, calls go through the non-virtual path below.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (BeaconInfoSettings); }
		}

		/// <summary>
		/// Cached delegate for the native callback. It is created once, so repeated registrations
		/// reuse the same delegate.
		/// </summary>
		static Delegate cb_builder;
		#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of InvokeBuilder. The runtime calls it to get the
		/// callback that lets Java reach a managed override.
		/// </summary>
		static Delegate GetInvokeBuilderHandler ()
		{
			if (cb_builder == null)
				cb_builder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_InvokeBuilder);
			return cb_builder;
		}

		/// <summary>
		/// Entry point used when Java calls builder() on an object whose managed type overrides
		/// InvokeBuilder.
		/// </summary>
		static IntPtr n_InvokeBuilder (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer: the JNI caller owns native__this for the length of the callback, so
			// the wrapper must not take or free it.
			global::TortaDor.Cloud.Model.BeaconInfoSettings __this = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfoSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The result goes back to Java as a new local reference, which the JNI caller then
			// owns. A null builder becomes IntPtr.Zero.
			return JNIEnv.ToLocalJniHandle (__this.InvokeBuilder ());
		}
#pragma warning restore 0169

		static IntPtr id_builder;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.cloud.model']/class[@name='BeaconInfoSettings']/method[@name='builder' and count(parameter)=0]"
		[Register ("builder", "()Lcom/dravovia/sdk/cloud/model/BeaconInfoSettings$Builder;", "GetInvokeBuilderHandler")]
		public virtual unsafe global::TortaDor.Cloud.Model.BeaconInfoSettings.Builder InvokeBuilder ()
		{
			// The method ID for the virtual call is resolved once and cached.
			if (id_builder == IntPtr.Zero)
				id_builder = JNIEnv.GetMethodID (class_ref, "builder", "()Lcom/dravovia/sdk/cloud/model/BeaconInfoSettings$Builder;");
			try {

				// For exactly this type, a normal virtual call reaches the Java implementation.
				// For a managed subclass, that call would dispatch back into the managed override
				// and recurse, so the non-virtual branch calls the Java method on ThresholdClass
				// directly.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfoSettings.Builder> (JNIEnv.CallObjectMethod (Handle, id_builder), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfoSettings.Builder> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "builder", "()Lcom/dravovia/sdk/cloud/model/BeaconInfoSettings$Builder;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the describeContents callback.
		/// </summary>
		static Delegate cb_describeContents;
		#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of DescribeContents. It returns the callback used when a
		/// managed subclass overrides it.
		/// </summary>
		static Delegate GetDescribeContentsHandler ()
		{
			if (cb_describeContents == null)
				cb_describeContents = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_DescribeContents);
			return cb_describeContents;
		}

		/// <summary>
		/// Java calls this when a managed override of DescribeContents exists. The int result is
		/// returned unchanged.
		/// </summary>
		static int n_DescribeContents (IntPtr jnienv, IntPtr native__this)
		{
			// The JNI caller keeps ownership of native__this.
			global::TortaDor.Cloud.Model.BeaconInfoSettings __this = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfoSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DescribeContents ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for the virtual describeContents call.
		/// </summary>
		static IntPtr id_describeContents;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.cloud.model']/class[@name='BeaconInfoSettings']/method[@name='describeContents' and count(parameter)=0]"
		[Register ("describeContents", "()I", "GetDescribeContentsHandler")]
		public virtual unsafe int DescribeContents ()
		{
			// Resolved once and reused for later calls.
			if (id_describeContents == IntPtr.Zero)
				id_describeContents = JNIEnv.GetMethodID (class_ref, "describeContents", "()I");
			try {

				// A virtual call is made only for the exact type. Subclasses go non-virtual to
				// avoid re-entering their own override.
				if (GetType () == ThresholdType)
					return JNIEnv.CallIntMethod (Handle, id_describeContents);
				else
					return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "describeContents", "()I"));
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the writeToParcel callback.
		/// </summary>
		static Delegate cb_writeToParcel_Landroid_os_Parcel_I;
		#pragma warning disable 0169
		/// <summary>
		/// Returns the callback the runtime registers so Java can reach a managed WriteToParcel
		/// override.
		/// </summary>
		static Delegate GetWriteToParcel_Landroid_os_Parcel_IHandler ()
		{
			if (cb_writeToParcel_Landroid_os_Parcel_I == null)
				cb_writeToParcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_WriteToParcel_Landroid_os_Parcel_I);
			return cb_writeToParcel_Landroid_os_Parcel_I;
		}

		/// <summary>
		/// Java calls this while parcelling the record. Both the record and the Parcel are borrowed
		/// for the duration of the call.
		/// </summary>
		static void n_WriteToParcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, IntPtr native_dest, int native_flags)
		{
			global::TortaDor.Cloud.Model.BeaconInfoSettings __this = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfoSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Parcel is wrapped with DoNotTransfer because the caller still owns it and writes
			// to it after this returns.
			global::Android.OS.Parcel dest = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native_dest, JniHandleOwnership.DoNotTransfer);
			// The raw int flags are cast to the managed flag enum without being checked, so
			// unknown bits pass through unchanged.
			global::Android.OS.ParcelableWriteFlags flags = (global::Android.OS.ParcelableWriteFlags) native_flags;
			__this.WriteToParcel (dest, flags);
		}
#pragma warning restore 0169

		static IntPtr id_writeToParcel_Landroid_os_Parcel_I;

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dravovia.sdk.cloud.model']/class[@name='BeaconInfoSettings.Builder']"
		[global::Android.Runtime.Register ("com/dravovia/sdk/cloud/model/BeaconInfoSettings$Builder", DoNotGenerateAcw=true)]
		public partial class Builder : global::Java.Lang.Object {
			static IntPtr id_ctor;

			/// <summary>
			/// Wraps an existing Java builder. The transfer value decides who owns the passed
			/// reference.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[Register (".ctor", "()V", "")]
			public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A handle already exists when Java itself created this object and the runtime is
				// building its managed peer. Creating a second Java object would orphan the first.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// A managed subclass needs a Java object of its generated subclass type so
					// Java calls reach its overrides. That object is created from the managed type
					// rather than from class_ref.
					if (GetType () != typeof (Builder)) {
						SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
						// The Java constructor is run only after SetHandle, so callbacks made
						// during construction can already find this managed peer.
						JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					// The constructor ID is resolved once and cached for the exact-type path.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					// The two steps split object allocation from constructor execution. SetHandle
					// must come between them for the same reason as above.
					SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			/// <summary>
			/// Builder keeps its own field ID cache because IDs from BeaconInfoSettings are not
			/// valid on the Builder class.
			/// </summary>
			static IntPtr advertisingIntervalMillis_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.dravovia.sdk.cloud.model']/class[@name='BeaconInfoSettings.Builder']/field[@name='advertisingIntervalMillis']"
			[Register ("advertisingIntervalMillis")]
			public Java.Lang.Integer AdvertisingIntervalMillis {
				// Returns the builder's pending value, or null when it has not been set.
				get {
					if (advertisingIntervalMillis_jfieldId == IntPtr.Zero)
						advertisingIntervalMillis_jfieldId = JNIEnv.GetFieldID (class_ref, "advertisingIntervalMillis", "Ljava/lang/Integer;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, advertisingIntervalMillis_jfieldId);
					return global::Java.Lang.Object.GetObject<Java.Lang.Integer> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Writes straight to the Java builder's field. Null clears it.
				set {
					if (advertisingIntervalMillis_jfieldId == IntPtr.Zero)
						advertisingIntervalMillis_jfieldId = JNIEnv.GetFieldID (class_ref, "advertisingIntervalMillis", "Ljava/lang/Integer;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, advertisingIntervalMillis_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr basicPowerMode_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.dravovia.sdk.cloud.model']/class[@name='BeaconInfoSettings.Builder']/field[@name='basicPowerMode']"
			[Register ("basicPowerMode")]
			public global::Java.Lang.Boolean BasicPowerMode {
				// Returns the builder's pending value, which may be null.
				get {
					if (basicPowerMode_jfieldId == IntPtr.Zero)
						basicPowerMode_jfieldId = JNIEnv.GetFieldID (class_ref, "basicPowerMode", "Ljava/lang/Boolean;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, basicPowerMode_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// A null value clears the pending value on the builder.
				set {
					if (basicPowerMode_jfieldId == IntPtr.Zero)
						basicPowerMode_jfieldId = JNIEnv.GetFieldID (class_ref, "basicPowerMode", "Ljava/lang/Boolean;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, basicPowerMode_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr batteryLevel_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.dravovia.sdk.cloud.model']/class[@name='BeaconInfoSettings.Builder']/field[@name='batteryLevel']"
			[Register ("batteryLevel")]
			public global::Java.Lang.Integer BatteryLevel {
				// Returns the builder's pending level, or null.
				get {
					if (batteryLevel_jfieldId == IntPtr.Zero)
						batteryLevel_jfieldId = JNIEnv.GetFieldID (class_ref, "batteryLevel", "Ljava/lang/Integer;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, batteryLevel_jfieldId);
					return global::Java.Lang.Object.GetObject<Java.Lang.Integer> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Stores the boxed level on the builder. The temporary local reference is released
				// in finally.
				set {
					if (batteryLevel_jfieldId == IntPtr.Zero)
						batteryLevel_jfieldId = JNIEnv.GetFieldID (class_ref, "batteryLevel", "Ljava/lang/Integer;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, batteryLevel_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr broadcastingPower_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.dravovia.sdk.cloud.model']/class[@name='BeaconInfoSettings.Builder']/field[@name='broadcastingPower']"
			[Register ("broadcastingPower")]
			public global::TortaDor.Cloud.Model.BroadcastingPower BroadcastingPower {
				// Returns the wrapper of the pending BroadcastingPower, or null.
				get {
					if (broadcastingPower_jfieldId == IntPtr.Zero)
						broadcastingPower_jfieldId = JNIEnv.GetFieldID (class_ref, "broadcastingPower", "Lcom/dravovia/sdk/cloud/model/BroadcastingPower;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, broadcastingPower_jfieldId);
					return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BroadcastingPower> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Stores the Java object behind the wrapper. Null clears it.
				set {
					if (broadcastingPower_jfieldId == IntPtr.Zero)
						broadcastingPower_jfieldId = JNIEnv.GetFieldID (class_ref, "broadcastingPower", "Lcom/dravovia/sdk/cloud/model/BroadcastingPower;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, broadcastingPower_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr broadcastingScheme_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.dravovia.sdk.cloud.model']/class[@name='BeaconInfoSettings.Builder']/field[@name='broadcastingScheme']"
			[Register ("broadcastingScheme")]
			public global::TortaDor.Cloud.Model.BroadcastingScheme BroadcastingScheme {
				// Returns the wrapper of the pending BroadcastingScheme, or null.
				get {
					if (broadcastingScheme_jfieldId == IntPtr.Zero)
						broadcastingScheme_jfieldId = JNIEnv.GetFieldID (class_ref, "broadcastingScheme", "Lcom/dravovia/sdk/cloud/model/BroadcastingScheme;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, broadcastingScheme_jfieldId);
					return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BroadcastingScheme> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Stores the Java object behind the wrapper. Null clears it.
				set {
					if (broadcastingScheme_jfieldId == IntPtr.Zero)
						broadcastingScheme_jfieldId = JNIEnv.GetFieldID (class_ref, "broadcastingScheme", "Lcom/dravovia/sdk/cloud/model/BroadcastingScheme;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, broadcastingScheme_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr conditionalBroadcasting_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.dravovia.sdk.cloud.model']/class[@name='BeaconInfoSettings.Builder']/field[@name='conditionalBroadcasting']"
			[Register ("conditionalBroadcasting")]
			public global::TortaDor.Cloud.Model.ConditionalBroadcasting ConditionalBroadcasting {
				// Returns the wrapper of the pending ConditionalBroadcasting, or null.
				get {
					if (conditionalBroadcasting_jfieldId == IntPtr.Zero)
						conditionalBroadcasting_jfieldId = JNIEnv.GetFieldID (class_ref, "conditionalBroadcasting", "Lcom/dravovia/sdk/cloud/model/ConditionalBroadcasting;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, conditionalBroadcasting_jfieldId);
					return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.ConditionalBroadcasting> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Stores the Java object behind the wrapper. Null clears it.
				set {
					if (conditionalBroadcasting_jfieldId == IntPtr.Zero)
						conditionalBroadcasting_jfieldId = JNIEnv.GetFieldID (class_ref, "conditionalBroadcasting", "Lcom/dravovia/sdk/cloud/model/ConditionalBroadcasting;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, conditionalBroadcasting_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr eddystoneInstance_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.dravovia.sdk.cloud.model']/class[@name='BeaconInfoSettings.Builder']/field[@name='eddystoneInstance']"
			[Register ("eddystoneInstance")]
			public string EddystoneInstance {
				// Returns a managed copy of the pending string, or null.
				get {
					if (eddystoneInstance_jfieldId == IntPtr.Zero)
						eddystoneInstance_jfieldId = JNIEnv.GetFieldID (class_ref, "eddystoneInstance", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, eddystoneInstance_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Copies the value into a new Java string before storing it.
				set {
					if (eddystoneInstance_jfieldId == IntPtr.Zero)
						eddystoneInstance_jfieldId = JNIEnv.GetFieldID (class_ref, "eddystoneInstance", "Ljava/lang/String;");
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, eddystoneInstance_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr eddystoneNamespace_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.dravovia.sdk.cloud.model']/class[@name='BeaconInfoSettings.Builder']/field[@name='eddystoneNamespace']"
			[Register ("eddystoneNamespace")]
			public string EddystoneNamespace {
				// Returns a managed copy of the pending string, or null.
				get {
					if (eddystoneNamespace_jfieldId == IntPtr.Zero)
						eddystoneNamespace_jfieldId = JNIEnv.GetFieldID (class_ref, "eddystoneNamespace", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, eddystoneNamespace_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Copies the value into a new Java string before storing it. Null clears the
				// field.
				set {
					if (eddystoneNamespace_jfieldId == IntPtr.Zero)
						eddystoneNamespace_jfieldId = JNIEnv.GetFieldID (class_ref, "eddystoneNamespace", "Ljava/lang/String;");
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, eddystoneNamespace_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr eddystoneUrl_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.dravovia.sdk.cloud.model']/class[@name='BeaconInfoSettings.Builder']/field[@name='eddystoneUrl']"
			[Register ("eddystoneUrl")]
			public string EddystoneUrl {
				// Returns a managed copy of the pending string, or null.
				get {
					if (eddystoneUrl_jfieldId == IntPtr.Zero)
						eddystoneUrl_jfieldId = JNIEnv.GetFieldID (class_ref, "eddystoneUrl", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, eddystoneUrl_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Copies the value into a new Java string before storing it.
				set {
					if (eddystoneUrl_jfieldId == IntPtr.Zero)
						eddystoneUrl_jfieldId = JNIEnv.GetFieldID (class_ref, "eddystoneUrl", "Ljava/lang/String;");
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, eddystoneUrl_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr firmware_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.dravovia.sdk.cloud.model']/class[@name='BeaconInfoSettings.Builder']/field[@name='firmware']"
			[Register ("firmware")]
			public string Firmware {
				// Returns a managed copy of the pending string, or null.
				get {
					if (firmware_jfieldId == IntPtr.Zero)
						firmware_jfieldId = JNIEnv.GetFieldID (class_ref, "firmware", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, firmware_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Copies the value into a new Java string before storing it.
				set {
					if (firmware_jfieldId == IntPtr.Zero)
						firmware_jfieldId = JNIEnv.GetFieldID (class_ref, "firmware", "Ljava/lang/String;");
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, firmware_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr hardware_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.dravovia.sdk.cloud.model']/class[@name='BeaconInfoSettings.Builder']/field[@name='hardware']"
			[Register ("hardware")]
			public string Hardware {
				// Returns a managed copy of the pending string, or null.
				get {
					if (hardware_jfieldId == IntPtr.Zero)
						hardware_jfieldId = JNIEnv.GetFieldID (class_ref, "hardware", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, hardware_jfieldId);
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// Copies the value into a new Java string before storing it.
				set {
					if (hardware_jfieldId == IntPtr.Zero)
						hardware_jfieldId = JNIEnv.GetFieldID (class_ref, "hardware", "Ljava/lang/String;");
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, hardware_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// On the builder the Java field is named isUpToDate, whereas on BeaconInfoSettings it
			/// is isFirmwareUpToDate. The lookup string must match the builder's own field name.
			/// </summary>
			static IntPtr isUpToDate_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.dravovia.sdk.cloud.model']/class[@name='BeaconInfoSettings.Builder']/field[@name='isUpToDate']"
			[Register ("isUpToDate")]
			public global::Java.Lang.Boolean IsUpToDate {
				// Returns null, true or false from the builder's isUpToDate field.
				get {
					if (isUpToDate_jfieldId == IntPtr.Zero)
						isUpToDate_jfieldId = JNIEnv.GetFieldID (class_ref, "isUpToDate", "Ljava/lang/Boolean;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, isUpToDate_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// A null value clears the builder's isUpToDate field.
				set {
					if (isUpToDate_jfieldId == IntPtr.Zero)
						isUpToDate_jfieldId = JNIEnv.GetFieldID (class_ref, "isUpToDate", "Ljava/lang/Boolean;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, isUpToDate_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr secure_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.dravovia.sdk.cloud.model']/class[@name='BeaconInfoSettings.Builder']/field[@name='secure']"
			[Register ("secure")]
			public global::Java.Lang.Boolean Secure {
				// Returns the builder's pending value, or null.
				get {
					if (secure_jfieldId == IntPtr.Zero)
						secure_jfieldId = JNIEnv.GetFieldID (class_ref, "secure", "Ljava/lang/Boolean;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, secure_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// A null value clears the pending value.
				set {
					if (secure_jfieldId == IntPtr.Zero)
						secure_jfieldId = JNIEnv.GetFieldID (class_ref, "secure", "Ljava/lang/Boolean;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, secure_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static IntPtr smartPowerMode_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.dravovia.sdk.cloud.model']/class[@name='BeaconInfoSettings.Builder']/field[@name='smartPowerMode']"
			[Register ("smartPowerMode")]
			public global::Java.Lang.Boolean SmartPowerMode {
				// Returns the builder's pending value, or null.
				get {
					if (smartPowerMode_jfieldId == IntPtr.Zero)
						smartPowerMode_jfieldId = JNIEnv.GetFieldID (class_ref, "smartPowerMode", "Ljava/lang/Boolean;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, smartPowerMode_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				// A null value clears the pending value.
				set {
					if (smartPowerMode_jfieldId == IntPtr.Zero)
						smartPowerMode_jfieldId = JNIEnv.GetFieldID (class_ref, "smartPowerMode", "Ljava/lang/Boolean;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, smartPowerMode_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Global class reference for the Builder class, filled on first use by FindClass.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					// The nested class is named with a $ separator, the JNI form of a Java inner
					// class name.
					return JNIEnv.FindClass ("com/dravovia/sdk/cloud/model/BeaconInfoSettings$Builder", ref java_class_handle);
				}
			}

			/// <summary>
			/// Used with ThresholdType to choose between virtual and non-virtual calls to the Java
			/// builder methods.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Builder); }
			}

			/// <summary>
			/// Cached delegate for the build callback.
			/// </summary>
			static Delegate cb_build;
			#pragma warning disable 0169
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Java calls this when a managed subclass overrides Build. The new record goes back to
			/// Java as a local reference owned by the caller.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				global::TortaDor.Cloud.Model.BeaconInfoSettings.Builder __this = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfoSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}
#pragma warning restore 0169

			static IntPtr id_build;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.cloud.model']/class[@name='BeaconInfoSettings.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/dravovia/sdk/cloud/model/BeaconInfoSettings;", "GetBuildHandler")]
			public virtual unsafe global::TortaDor.Cloud.Model.BeaconInfoSettings Build ()
			{
				// The build method ID is resolved once and cached.
				if (id_build == IntPtr.Zero)
					id_build = JNIEnv.GetMethodID (class_ref, "build", "()Lcom/dravovia/sdk/cloud/model/BeaconInfoSettings;");
				try {

					// The exact type calls build virtually. A subclass calls the Java
					// implementation non-virtually so its own override is not re-entered, looking
					// up the method ID on each call.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfoSettings> (JNIEnv.CallObjectMethod (Handle, id_build), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfoSettings> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "build", "()Lcom/dravovia/sdk/cloud/model/BeaconInfoSettings;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Delegate and method ID caches for the setAdvertisingIntervalMillis callback.
			/// </summary>
			static Delegate cb_setAdvertisingIntervalMillis_Ljava_lang_Integer_;
			static IntPtr id_setAdvertisingIntervalMillis_Ljava_lang_Integer_;
#pragma warning disable 0169
			static Delegate GetSetAdvertisingIntervalMillis_Ljava_lang_Integer_Handler ()
			{
				if (cb_setAdvertisingIntervalMillis_Ljava_lang_Integer_ == null)
					cb_setAdvertisingIntervalMillis_Ljava_lang_Integer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetAdvertisingIntervalMillis_Ljava_lang_Integer_);
				return cb_setAdvertisingIntervalMillis_Ljava_lang_Integer_;
			}

			/// <summary>
			/// The callbacks below share one pattern. The Java caller keeps ownership of this and
			/// of the argument, hence DoNotTransfer. The returned builder, usually the same object
			/// for chaining, is passed back as a new local reference.
			/// </summary>
			static IntPtr n_SetAdvertisingIntervalMillis_Ljava_lang_Integer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_advertisingIntervalMillis)
			{
				global::TortaDor.Cloud.Model.BeaconInfoSettings.Builder __this = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfoSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// A Java null argument becomes a null wrapper and is passed on as null.
				Java.Lang.Integer advertisingIntervalMillis = global::Java.Lang.Object.GetObject<Java.Lang.Integer> (native_advertisingIntervalMillis, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetAdvertisingIntervalMillis (advertisingIntervalMillis));
				return __ret;
			}
#pragma warning restore 0169

			static Delegate cb_setBasicPowerMode_Ljava_lang_Boolean_;
			static IntPtr id_setBasicPowerMode_Ljava_lang_Boolean_;
#pragma warning disable 0169
			static Delegate GetSetBasicPowerMode_Ljava_lang_Boolean_Handler ()
			{
				if (cb_setBasicPowerMode_Ljava_lang_Boolean_ == null)
					cb_setBasicPowerMode_Ljava_lang_Boolean_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetBasicPowerMode_Ljava_lang_Boolean_);
				return cb_setBasicPowerMode_Ljava_lang_Boolean_;
			}

			/// <summary>
			/// Callback for setBasicPowerMode. A null Boolean is passed to the managed method
			/// unchanged.
			/// </summary>
			static IntPtr n_SetBasicPowerMode_Ljava_lang_Boolean_ (IntPtr jnienv, IntPtr native__this, IntPtr native_basicPowerMode)
			{
				global::TortaDor.Cloud.Model.BeaconInfoSettings.Builder __this = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfoSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.Boolean basicPowerMode = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native_basicPowerMode, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetBasicPowerMode (basicPowerMode));
				return __ret;
			}
#pragma warning restore 0169

			static Delegate cb_setBatteryLevel_Ljava_lang_Integer_;
			static IntPtr id_setBatteryLevel_Ljava_lang_Integer_;
#pragma warning disable 0169
			static Delegate GetSetBatteryLevel_Ljava_lang_Integer_Handler ()
			{
				if (cb_setBatteryLevel_Ljava_lang_Integer_ == null)
					cb_setBatteryLevel_Ljava_lang_Integer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetBatteryLevel_Ljava_lang_Integer_);
				return cb_setBatteryLevel_Ljava_lang_Integer_;
			}

			/// <summary>
			/// Callback for setBatteryLevel. A null Integer is passed to the managed method
			/// unchanged.
			/// </summary>
			static IntPtr n_SetBatteryLevel_Ljava_lang_Integer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_batteryLevel)
			{
				global::TortaDor.Cloud.Model.BeaconInfoSettings.Builder __this = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfoSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				Java.Lang.Integer batteryLevel = global::Java.Lang.Object.GetObject<Java.Lang.Integer> (native_batteryLevel, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetBatteryLevel (batteryLevel));
				return __ret;
			}
#pragma warning restore 0169

			static Delegate cb_setBroadcastingPower_Lcom_tortador_cloud_model_BroadcastingPower_;
			static IntPtr id_setBroadcastingPower_Lcom_tortador_cloud_model_BroadcastingPower_;
#pragma warning disable 0169
			static Delegate GetSetBroadcastingPower_Lcom_tortador_cloud_model_BroadcastingPower_Handler ()
			{
				if (cb_setBroadcastingPower_Lcom_tortador_cloud_model_BroadcastingPower_ == null)
					cb_setBroadcastingPower_Lcom_tortador_cloud_model_BroadcastingPower_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetBroadcastingPower_Lcom_tortador_cloud_model_BroadcastingPower_);
				return cb_setBroadcastingPower_Lcom_tortador_cloud_model_BroadcastingPower_;
			}

			/// <summary>
			/// Callback for setBroadcastingPower. The argument is borrowed from the Java caller.
			/// </summary>
			static IntPtr n_SetBroadcastingPower_Lcom_tortador_cloud_model_BroadcastingPower_ (IntPtr jnienv, IntPtr native__this, IntPtr native_broadcastingPower)
			{
				global::TortaDor.Cloud.Model.BeaconInfoSettings.Builder __this = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfoSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::TortaDor.Cloud.Model.BroadcastingPower broadcastingPower = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BroadcastingPower> (native_broadcastingPower, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetBroadcastingPower (broadcastingPower));
				return __ret;
			}
#pragma warning restore 0169

			static Delegate cb_setBroadcastingScheme_Lcom_tortador_cloud_model_BroadcastingScheme_;
			static IntPtr id_setBroadcastingScheme_Lcom_tortador_cloud_model_BroadcastingScheme_;
#pragma warning disable 0169
			static Delegate GetSetBroadcastingScheme_Lcom_tortador_cloud_model_BroadcastingScheme_Handler ()
			{
				if (cb_setBroadcastingScheme_Lcom_tortador_cloud_model_BroadcastingScheme_ == null)
					cb_setBroadcastingScheme_Lcom_tortador_cloud_model_BroadcastingScheme_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetBroadcastingScheme_Lcom_tortador_cloud_model_BroadcastingScheme_);
				return cb_setBroadcastingScheme_Lcom_tortador_cloud_model_BroadcastingScheme_;
			}

			/// <summary>
			/// Callback for setBroadcastingScheme. The argument is borrowed from the Java caller.
			/// </summary>
			static IntPtr n_SetBroadcastingScheme_Lcom_tortador_cloud_model_BroadcastingScheme_ (IntPtr jnienv, IntPtr native__this, IntPtr native_broadcastingScheme)
			{
				global::TortaDor.Cloud.Model.BeaconInfoSettings.Builder __this = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfoSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::TortaDor.Cloud.Model.BroadcastingScheme broadcastingScheme = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BroadcastingScheme> (native_broadcastingScheme, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetBroadcastingScheme (broadcastingScheme));
				return __ret;
			}
#pragma warning restore 0169

			static Delegate cb_setConditionalBroadcasting_Lcom_tortador_cloud_model_ConditionalBroadcasting_;
			static IntPtr id_setConditionalBroadcasting_Lcom_tortador_cloud_model_ConditionalBroadcasting_;
#pragma warning disable 0169
			static Delegate GetSetConditionalBroadcasting_Lcom_tortador_cloud_model_ConditionalBroadcasting_Handler ()
			{
				if (cb_setConditionalBroadcasting_Lcom_tortador_cloud_model_ConditionalBroadcasting_ == null)
					cb_setConditionalBroadcasting_Lcom_tortador_cloud_model_ConditionalBroadcasting_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetConditionalBroadcasting_Lcom_tortador_cloud_model_ConditionalBroadcasting_);
				return cb_setConditionalBroadcasting_Lcom_tortador_cloud_model_ConditionalBroadcasting_;
			}

			/// <summary>
			/// Callback for setConditionalBroadcasting. The argument is borrowed from the Java
			/// caller.
			/// </summary>
			static IntPtr n_SetConditionalBroadcasting_Lcom_tortador_cloud_model_ConditionalBroadcasting_ (IntPtr jnienv, IntPtr native__this, IntPtr native_conditionalBroadcasting)
			{
				global::TortaDor.Cloud.Model.BeaconInfoSettings.Builder __this = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfoSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::TortaDor.Cloud.Model.ConditionalBroadcasting conditionalBroadcasting = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.ConditionalBroadcasting> (native_conditionalBroadcasting, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetConditionalBroadcasting (conditionalBroadcasting));
				return __ret;
			}
#pragma warning restore 0169

			static Delegate cb_setEddystoneInstance_Ljava_lang_String_;
			static IntPtr id_setEddystoneInstance_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetSetEddystoneInstance_Ljava_lang_String_Handler ()
			{
				if (cb_setEddystoneInstance_Ljava_lang_String_ == null)
					cb_setEddystoneInstance_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetEddystoneInstance_Ljava_lang_String_);
				return cb_setEddystoneInstance_Ljava_lang_String_;
			}

			/// <summary>
			/// Callback for setEddystoneInstance. The Java string is copied to a managed string
			/// without releasing the caller's reference.
			/// </summary>
			static IntPtr n_SetEddystoneInstance_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_instanceId)
			{
				global::TortaDor.Cloud.Model.BeaconInfoSettings.Builder __this = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfoSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string instanceId = JNIEnv.GetString (native_instanceId, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetEddystoneInstance (instanceId));
				return __ret;
			}
#pragma warning restore 0169

			static Delegate cb_setEddystoneNamespace_Ljava_lang_String_;
			static IntPtr id_setEddystoneNamespace_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetSetEddystoneNamespace_Ljava_lang_String_Handler ()
			{
				if (cb_setEddystoneNamespace_Ljava_lang_String_ == null)
					cb_setEddystoneNamespace_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetEddystoneNamespace_Ljava_lang_String_);
				return cb_setEddystoneNamespace_Ljava_lang_String_;
			}

			/// <summary>
			/// Callback for setEddystoneNamespace. The string is copied and the caller keeps its
			/// reference.
			/// </summary>
			static IntPtr n_SetEddystoneNamespace_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_namespaceId)
			{
				global::TortaDor.Cloud.Model.BeaconInfoSettings.Builder __this = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfoSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string namespaceId = JNIEnv.GetString (native_namespaceId, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetEddystoneNamespace (namespaceId));
				return __ret;
			}
#pragma warning restore 0169

			static Delegate cb_setEddystoneUrl_Ljava_lang_String_;
			static IntPtr id_setEddystoneUrl_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetSetEddystoneUrl_Ljava_lang_String_Handler ()
			{
				if (cb_setEddystoneUrl_Ljava_lang_String_ == null)
					cb_setEddystoneUrl_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetEddystoneUrl_Ljava_lang_String_);
				return cb_setEddystoneUrl_Ljava_lang_String_;
			}

			/// <summary>
			/// Callback for setEddystoneUrl. The string is copied and the caller keeps its
			/// reference.
			/// </summary>
			static IntPtr n_SetEddystoneUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_url)
			{
				global::TortaDor.Cloud.Model.BeaconInfoSettings.Builder __this = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfoSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string url = JNIEnv.GetString (native_url, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetEddystoneUrl (url));
				return __ret;
			}
#pragma warning restore 0169

			static Delegate cb_setFirmware_Ljava_lang_String_;
			static IntPtr id_setFirmware_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetSetFirmware_Ljava_lang_String_Handler ()
			{
				if (cb_setFirmware_Ljava_lang_String_ == null)
					cb_setFirmware_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetFirmware_Ljava_lang_String_);
				return cb_setFirmware_Ljava_lang_String_;
			}

			/// <summary>
			/// Callback for setFirmware. The string is copied and the caller keeps its reference.
			/// </summary>
			static IntPtr n_SetFirmware_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_firmware)
			{
				global::TortaDor.Cloud.Model.BeaconInfoSettings.Builder __this = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfoSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string firmware = JNIEnv.GetString (native_firmware, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetFirmware (firmware));
				return __ret;
			}
#pragma warning restore 0169

			static Delegate cb_setHardware_Ljava_lang_String_;
			static IntPtr id_setHardware_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetSetHardware_Ljava_lang_String_Handler ()
			{
				if (cb_setHardware_Ljava_lang_String_ == null)
					cb_setHardware_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetHardware_Ljava_lang_String_);
				return cb_setHardware_Ljava_lang_String_;
			}

			/// <summary>
			/// Callback for setHardware. The string is copied and the caller keeps its reference.
			/// </summary>
			static IntPtr n_SetHardware_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_hardware)
			{
				global::TortaDor.Cloud.Model.BeaconInfoSettings.Builder __this = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfoSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string hardware = JNIEnv.GetString (native_hardware, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetHardware (hardware));
				return __ret;
			}
#pragma warning restore 0169

			static Delegate cb_setIsFirmwareUpToDate_Ljava_lang_Boolean_;
			static IntPtr id_setIsFirmwareUpToDate_Ljava_lang_Boolean_;
#pragma warning disable 0169
			static Delegate GetSetIsFirmwareUpToDate_Ljava_lang_Boolean_Handler ()
			{
				if (cb_setIsFirmwareUpToDate_Ljava_lang_Boolean_ == null)
					cb_setIsFirmwareUpToDate_Ljava_lang_Boolean_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetIsFirmwareUpToDate_Ljava_lang_Boolean_);
				return cb_setIsFirmwareUpToDate_Ljava_lang_Boolean_;
			}

			/// <summary>
			/// Callback for setIsFirmwareUpToDate. The Java method name keeps the Firmware part
			/// even though the builder's field is isUpToDate.
			/// </summary>
			static IntPtr n_SetIsFirmwareUpToDate_Ljava_lang_Boolean_ (IntPtr jnienv, IntPtr native__this, IntPtr native_isFirmwareUpToDate)
			{
				global::TortaDor.Cloud.Model.BeaconInfoSettings.Builder __this = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfoSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				Java.Lang.Boolean isFirmwareUpToDate = global::Java.Lang.Object.GetObject<Java.Lang.Boolean> (native_isFirmwareUpToDate, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetIsFirmwareUpToDate (isFirmwareUpToDate));
				return __ret;
			}
#pragma warning restore 0169

			static Delegate cb_setSecure_Ljava_lang_Boolean_;
			static IntPtr id_setSecure_Ljava_lang_Boolean_;
#pragma warning disable 0169
			static Delegate GetSetSecure_Ljava_lang_Boolean_Handler ()
			{
				if (cb_setSecure_Ljava_lang_Boolean_ == null)
					cb_setSecure_Ljava_lang_Boolean_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetSecure_Ljava_lang_Boolean_);
				return cb_setSecure_Ljava_lang_Boolean_;
			}

			/// <summary>
			/// Callback for setSecure. A null Boolean is passed on as null.
			/// </summary>
			static IntPtr n_SetSecure_Ljava_lang_Boolean_ (IntPtr jnienv, IntPtr native__this, IntPtr native_secure)
			{
				global::TortaDor.Cloud.Model.BeaconInfoSettings.Builder __this = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfoSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.Boolean secure = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native_secure, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetSecure (secure));
				return __ret;
			}
#pragma warning restore 0169

			static Delegate cb_setSmartPowerMode_Ljava_lang_Boolean_;
			static IntPtr id_setSmartPowerMode_Ljava_lang_Boolean_;
#pragma warning disable 0169
			static Delegate GetSetSmartPowerMode_Ljava_lang_Boolean_Handler ()
			{
				if (cb_setSmartPowerMode_Ljava_lang_Boolean_ == null)
					cb_setSmartPowerMode_Ljava_lang_Boolean_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetSmartPowerMode_Ljava_lang_Boolean_);
				return cb_setSmartPowerMode_Ljava_lang_Boolean_;
			}

			/// <summary>
			/// Callback for setSmartPowerMode. A null Boolean is passed on as null.
			/// </summary>
			static IntPtr n_SetSmartPowerMode_Ljava_lang_Boolean_ (IntPtr jnienv, IntPtr native__this, IntPtr native_smartPowerMode)
			{
				global::TortaDor.Cloud.Model.BeaconInfoSettings.Builder __this = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfoSettings.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.Boolean smartPowerMode = global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (native_smartPowerMode, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetSmartPowerMode (smartPowerMode));
				return __ret;
			}
#pragma warning restore 0169

		}
	}
}
