using System;
using Android.Runtime;

namespace TortaDor.Cloud
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.estimote.sdk.cloud']/class[@name='EstimoteCloud']"
	[global::Android.Runtime.RegisterAttribute ("com/estimote/sdk/cloud/EstimoteCloud", DoNotGenerateAcw = true)]
	public partial class EstimoteCloud : global::Java.Lang.Object {
		/// <summary>
		/// Cached JNI class handle for EstimoteCloud, shared by every instance and by the static
		/// Instance property.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/estimote/sdk/cloud/EstimoteCloud", ref java_class_handle);
			}
		}

		/// <summary>
		/// Protected so only the runtime or subclasses wrap existing Java objects; managed code
		/// reaches the shared object through Instance.
		/// </summary>
		protected EstimoteCloud (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (EstimoteCloud); }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.estimote.sdk.cloud']/class[@name='EstimoteCloud']/method[@name='getInstance' and count(parameter)=0]"
		static IntPtr id_getInstance;
		/// <summary>
		/// Each read calls the Java static getInstance and wraps the returned reference.
		/// </summary>
		public static unsafe EstimoteCloud Instance {
			[Register ("getInstance", "()Lcom/estimote/sdk/cloud/EstimoteCloud;", "GetGetInstanceHandler")]
			get {
				// The static method ID is resolved on first access and cached afterwards.
				if (id_getInstance == IntPtr.Zero)
					id_getInstance = JNIEnv.GetStaticMethodID (class_ref, "getInstance", "()Lcom/estimote/sdk/cloud/EstimoteCloud;");
				try {
					// TransferLocalRef lets the wrapper take the local reference from the call, so
					// nothing is left for the caller to release.
					return global::Java.Lang.Object.GetObject<TortaDor.Cloud.EstimoteCloud> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getInstance), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}


		/// <summary>
		/// Cached delegate that lets Java call the managed FetchBeaconDetails; kept in a static
		/// field so the GC does not collect it while Java can still call it.
		/// </summary>
		static Delegate cb_fetchBeaconDetails_Lcom_tortador_MacAddress_Lcom_tortador_cloud_CloudCallback_;
		#pragma warning disable 0169
		/// <summary>
		/// Looked up by name through the Register attribute while Java natives are bound; it builds
		/// the delegate only once.
		/// </summary>
		static Delegate GetFetchBeaconDetails_Lcom_tortador_MacAddress_Lcom_tortador_cloud_CloudCallback_Handler ()
		{
			if (cb_fetchBeaconDetails_Lcom_tortador_MacAddress_Lcom_tortador_cloud_CloudCallback_ == null)
				cb_fetchBeaconDetails_Lcom_tortador_MacAddress_Lcom_tortador_cloud_CloudCallback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_FetchBeaconDetails_Lcom_tortador_MacAddress_Lcom_tortador_cloud_CloudCallback_);
			return cb_fetchBeaconDetails_Lcom_tortador_MacAddress_Lcom_tortador_cloud_CloudCallback_;
		}

		/// <summary>
		/// Entry point from Java: the JNI arguments are turned into managed objects before the
		/// managed method is called.
		/// </summary>
		static void n_FetchBeaconDetails_Lcom_tortador_MacAddress_Lcom_tortador_cloud_CloudCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_macAddress, IntPtr native_callback)
		{
			// DoNotTransfer is used because these references belong to the Java caller and stay
			// valid only for this call.
			global::TortaDor.Cloud.EstimoteCloud __this = global::Java.Lang.Object.GetObject<TortaDor.Cloud.EstimoteCloud> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::TortaDor.MacAddress macAddress = global::Java.Lang.Object.GetObject<global::TortaDor.MacAddress> (native_macAddress, JniHandleOwnership.DoNotTransfer);
			global::TortaDor.Cloud.ICloudCallback callback = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.ICloudCallback> (native_callback, JniHandleOwnership.DoNotTransfer);
			__this.FetchBeaconDetails (macAddress, callback);
		}
		#pragma warning restore 0169

		static IntPtr id_fetchBeaconDetails_Lcom_tortador_MacAddress_Lcom_tortador_cloud_CloudCallback_;

		static Delegate cb_fetchNearableDetails_Ljava_lang_String_Lcom_tortador_cloud_CloudCallback_;
		#pragma warning disable 0169
		static Delegate GetFetchNearableDetails_Ljava_lang_String_Lcom_tortador_cloud_CloudCallback_Handler ()
		{
			if (cb_fetchNearableDetails_Ljava_lang_String_Lcom_tortador_cloud_CloudCallback_ == null)
				cb_fetchNearableDetails_Ljava_lang_String_Lcom_tortador_cloud_CloudCallback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_FetchNearableDetails_Ljava_lang_String_Lcom_tortador_cloud_CloudCallback_);
			return cb_fetchNearableDetails_Ljava_lang_String_Lcom_tortador_cloud_CloudCallback_;
		}

		/// <summary>
		/// Same bridge as for beacons, except the identifier arrives as a Java string and is copied
		/// into a managed string.
		/// </summary>
		static void n_FetchNearableDetails_Ljava_lang_String_Lcom_tortador_cloud_CloudCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_identifier, IntPtr native_callback)
		{
			global::TortaDor.Cloud.EstimoteCloud __this = global::Java.Lang.Object.GetObject<TortaDor.Cloud.EstimoteCloud> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string identifier = Android.Runtime.JNIEnv.GetString (native_identifier, JniHandleOwnership.DoNotTransfer);
			global::TortaDor.Cloud.ICloudCallback callback = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.ICloudCallback> (native_callback, JniHandleOwnership.DoNotTransfer);
			__this.FetchNearableDetails (identifier, callback);
		}
		#pragma warning restore 0169

		static IntPtr id_fetchNearableDetails_Ljava_lang_String_Lcom_tortador_cloud_CloudCallback_;

	}
}
