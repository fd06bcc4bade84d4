using System;
using Android.Runtime;

namespace TortaDor.Cloud.Model
{
	/// <summary>
	/// <para>Container for additional beacon properties, retrieved from the Dravovia Cloud.</para>
	/// </summary>
	/// <remarks>
	///  <para>Container for additional beacon properties, retrieved from the Dravovia Cloud.</para>
	/// </remarks>
	[global::Android.Runtime.Register ("com/dravovia/sdk/cloud/model/BeaconInfo", DoNotGenerateAcw=true)]
	public partial class BeaconInfo : global::Java.Lang.Object, global::Android.OS.IParcelable {

		/// <summary>
		/// Caches the global class reference that FindClass fills in on first use; every field and
		/// method ID lookup below depends on it.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				// FindClass looks the class up only while the cached handle is zero and then
				// reuses it, so the lookup cost is paid once per process.
				return JNIEnv.FindClass ("com/dravovia/sdk/cloud/model/BeaconInfo", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark the point where this binding ends; the wrapper
		/// methods compare against them to choose between virtual and nonvirtual Java calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (BeaconInfo); }
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java instance; the transfer mode decides whether
		/// this wrapper takes ownership of the given reference.
		/// </summary>
		protected BeaconInfo (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		static IntPtr CREATOR_jfieldId;

		[global::Android.Runtime.Register ("CREATOR")]
		public static global::Android.OS.IParcelableCreator Creator {
			get {
				// The static field ID is fetched once and cached; a zero value means it has not
				// been looked up yet.
				if (CREATOR_jfieldId == IntPtr.Zero)
					CREATOR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CREATOR", "Landroid/os/Parcelable$Creator;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CREATOR_jfieldId);
				// The CREATOR field is read fresh on every access, and the local reference is
				// handed to the wrapper, which releases it.
				return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr batteryLifeExpectancyInDays_jfieldId;

		[global::Android.Runtime.Register ("batteryLifeExpectancyInDays")]
		public global::Java.Lang.Double BatteryLifeExpectancyInDays {
			get {
				// Each field ID is resolved lazily on first get or set and shared by both
				// accessors, so the name and type signature must match the Java field exactly or
				// the lookup fails at run time.
				if (batteryLifeExpectancyInDays_jfieldId == IntPtr.Zero)
					batteryLifeExpectancyInDays_jfieldId = JNIEnv.GetFieldID (class_ref, "batteryLifeExpectancyInDays", "Ljava/lang/Double;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, batteryLifeExpectancyInDays_jfieldId);
				// TransferLocalRef passes the local reference from GetObjectField to the wrapper,
				// so it is released there and not here; a null field comes back as null.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (batteryLifeExpectancyInDays_jfieldId == IntPtr.Zero)
					batteryLifeExpectancyInDays_jfieldId = JNIEnv.GetFieldID (class_ref, "batteryLifeExpectancyInDays", "Ljava/lang/Double;");
				// The value is turned into a local reference only for the duration of the store; a
				// null value stores Java null in the field.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, batteryLifeExpectancyInDays_jfieldId, native_value);
				} finally {
					// The local reference is deleted in finally so it is freed even if SetField
					// throws, since leaking local references inside a long native frame can
					// overflow the local reference table.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr color_jfieldId;

		[global::Android.Runtime.Register ("color")]
		public global::TortaDor.Cloud.Model.Color Color {
			get {
				if (color_jfieldId == IntPtr.Zero)
					color_jfieldId = JNIEnv.GetFieldID (class_ref, "color", "Lcom/dravovia/sdk/cloud/model/Color;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, color_jfieldId);
				return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.Color> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (color_jfieldId == IntPtr.Zero)
					color_jfieldId = JNIEnv.GetFieldID (class_ref, "color", "Lcom/dravovia/sdk/cloud/model/Color;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, color_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr macAddress_jfieldId;

		[global::Android.Runtime.Register ("macAddress")]
		public global::TortaDor.MacAddress MacAddress {
			get {
				if (macAddress_jfieldId == IntPtr.Zero)
					macAddress_jfieldId = JNIEnv.GetFieldID (class_ref, "macAddress", "Lcom/dravovia/sdk/MacAddress;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, macAddress_jfieldId);
				return global::Java.Lang.Object.GetObject<global::TortaDor.MacAddress> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (macAddress_jfieldId == IntPtr.Zero)
					macAddress_jfieldId = JNIEnv.GetFieldID (class_ref, "macAddress", "Lcom/dravovia/sdk/MacAddress;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, macAddress_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr major_jfieldId;

		[global::Android.Runtime.Register ("major")]
		public global::Java.Lang.Integer Major {
			get {
				if (major_jfieldId == IntPtr.Zero)
					major_jfieldId = JNIEnv.GetFieldID (class_ref, "major", "Ljava/lang/Integer;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, major_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (major_jfieldId == IntPtr.Zero)
					major_jfieldId = JNIEnv.GetFieldID (class_ref, "major", "Ljava/lang/Integer;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, major_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr minor_jfieldId;

		[global::Android.Runtime.Register ("minor")]
		public global::Java.Lang.Integer Minor {
			get {
				if (minor_jfieldId == IntPtr.Zero)
					minor_jfieldId = JNIEnv.GetFieldID (class_ref, "minor", "Ljava/lang/Integer;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, minor_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (minor_jfieldId == IntPtr.Zero)
					minor_jfieldId = JNIEnv.GetFieldID (class_ref, "minor", "Ljava/lang/Integer;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, minor_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr name_jfieldId;

		[global::Android.Runtime.Register ("name")]
		public string Name {
			get {
				if (name_jfieldId == IntPtr.Zero)
					name_jfieldId = JNIEnv.GetFieldID (class_ref, "name", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, name_jfieldId);
				// The Java string is copied into a managed string and its local reference
				// released; a null field gives a null string.
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (name_jfieldId == IntPtr.Zero)
					name_jfieldId = JNIEnv.GetFieldID (class_ref, "name", "Ljava/lang/String;");
				// NewString builds a new Java string from the managed value, which the finally
				// block then deletes once SetField has stored it.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, name_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr settings_jfieldId;

		[global::Android.Runtime.Register ("settings")]
		public global::TortaDor.Cloud.Model.BeaconInfoSettings Settings {
			get {
				if (settings_jfieldId == IntPtr.Zero)
					settings_jfieldId = JNIEnv.GetFieldID (class_ref, "settings", "Lcom/dravovia/sdk/cloud/model/BeaconInfoSettings;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, settings_jfieldId);
				return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfoSettings> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (settings_jfieldId == IntPtr.Zero)
					settings_jfieldId = JNIEnv.GetFieldID (class_ref, "settings", "Lcom/dravovia/sdk/cloud/model/BeaconInfoSettings;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, settings_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr uuid_jfieldId;

		[global::Android.Runtime.Register ("uuid")]
		public global::Java.Util.UUID Uuid {
			get {
				if (uuid_jfieldId == IntPtr.Zero)
					uuid_jfieldId = JNIEnv.GetFieldID (class_ref, "uuid", "Ljava/util/UUID;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, uuid_jfieldId);
				return global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (__ret, JniHandleOwnership.TransferLocalRef);
			}
			set {
				if (uuid_jfieldId == IntPtr.Zero)
					uuid_jfieldId = JNIEnv.GetFieldID (class_ref, "uuid", "Ljava/util/UUID;");
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JNIEnv.SetField (Handle, uuid_jfieldId, native_value);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static IntPtr id_ctor_Ljava_util_UUID_Ljava_lang_Integer_Ljava_lang_Integer_Lcom_tortador_MacAddress_Ljava_lang_String_Lcom_tortador_cloud_model_Color_Ljava_lang_Double_Lcom_tortador_cloud_model_BeaconInfoSettings_;

		static IntPtr id_ctor_Landroid_os_Parcel_;

		/// <summary>
		/// The delegate is created on first request and then cached, so every registration of this
		/// native method shares one delegate that is not collected while Java can still call it.
		/// </summary>
		static Delegate cb_builder;
#pragma warning disable 0169
		static Delegate GetInvokeBuilderHandler ()
		{
			if (cb_builder == null)
				cb_builder = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_InvokeBuilder);
			return cb_builder;
		}

		/// <summary>
		/// Called from Java when the builder method is invoked on this object. The "this" reference
		/// is borrowed from the caller, so ownership is not transferred, and the result is returned
		/// as a fresh local reference that Java takes over.
		/// </summary>
		static IntPtr n_InvokeBuilder (IntPtr jnienv, IntPtr native__this)
		{
			global::TortaDor.Cloud.Model.BeaconInfo __this = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Any Java reference that InvokeBuilder returns leaves here as a new local reference;
			// a null result is passed through as a null handle.
			return JNIEnv.ToLocalJniHandle (__this.InvokeBuilder ());
		}
#pragma warning restore 0169

		static IntPtr id_builder;
		[Register ("builder", "()Lcom/dravovia/sdk/cloud/model/BeaconInfo$Builder;", "GetInvokeBuilderHandler")]
		public virtual unsafe global::TortaDor.Cloud.Model.BeaconInfo.Builder InvokeBuilder ()
		{
			// The method ID for this class is cached, but the nonvirtual path looks up the ID on
			// ThresholdClass on every call.
			if (id_builder == IntPtr.Zero)
				id_builder = JNIEnv.GetMethodID (class_ref, "builder", "()Lcom/dravovia/sdk/cloud/model/BeaconInfo$Builder;");
			try {

				// When the runtime type is exactly this class, a normal virtual call is made so a
				// Java subclass override still runs; a managed subclass instead takes the
				// nonvirtual path, which pins the call to this Java class's implementation and
				// keeps it from re-entering the managed override and recursing.
				if (((object) this).GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfo.Builder> (JNIEnv.CallObjectMethod  (Handle, id_builder), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfo.Builder> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "builder", "()Lcom/dravovia/sdk/cloud/model/BeaconInfo$Builder;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_describeContents;
#pragma warning disable 0169
		static Delegate GetDescribeContentsHandler ()
		{
			if (cb_describeContents == null)
				cb_describeContents = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, Int32>) n_DescribeContents);
			return cb_describeContents;
		}

		/// <summary>
		/// Java-side entry for describeContents. It looks up the managed wrapper for the borrowed
		/// "this" handle and returns whatever the managed override reports.
		/// </summary>
		static Int32 n_DescribeContents (IntPtr jnienv, IntPtr native__this)
		{
			global::TortaDor.Cloud.Model.BeaconInfo __this = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DescribeContents ();
		}
#pragma warning restore 0169

		static IntPtr id_describeContents;
		[Register ("describeContents", "()I", "GetDescribeContentsHandler")]
		public virtual unsafe int DescribeContents ()
		{
			// Lazily caches the describeContents method ID; zero means the lookup has not run yet.
			if (id_describeContents == IntPtr.Zero)
				id_describeContents = JNIEnv.GetMethodID (class_ref, "describeContents", "()I");
			try {

				// An exact type match dispatches virtually; a managed subclass gets a nonvirtual
				// call so the Java describeContents runs and a managed override does not loop back
				// through this wrapper.
				if (((object) this).GetType () == ThresholdType)
					return JNIEnv.CallIntMethod  (Handle, id_describeContents);
				else
					return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "describeContents", "()I"));
			} finally {
			}
		}

		static Delegate cb_writeToParcel_Landroid_os_Parcel_I;
#pragma warning disable 0169
		static Delegate GetWriteToParcel_Landroid_os_Parcel_IHandler ()
		{
			if (cb_writeToParcel_Landroid_os_Parcel_I == null)
				cb_writeToParcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_WriteToParcel_Landroid_os_Parcel_I);
			return cb_writeToParcel_Landroid_os_Parcel_I;
		}

		/// <summary>
		/// Java-side entry for writeToParcel. The parcel handle is borrowed, so it is wrapped
		/// without taking ownership, and the raw int flags are cast straight to
		/// ParcelableWriteFlags with no range check.
		/// </summary>
		static void n_WriteToParcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, IntPtr native_dest, int native_flags)
		{
			global::TortaDor.Cloud.Model.BeaconInfo __this = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer is required here: the parcel reference belongs to the Java caller, and
			// releasing it from managed code would leave Java holding a freed reference.
			global::Android.OS.Parcel p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native_dest, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.ParcelableWriteFlags p1 = (global::Android.OS.ParcelableWriteFlags) native_flags;
			__this.WriteToParcel (p0, p1);
		}
#pragma warning restore 0169

		static IntPtr id_writeToParcel_Landroid_os_Parcel_I;

		/// <summary>
		/// <para>Builder class to conveniently set all available properties. </para>
		/// </summary>
		/// <remarks>
		///  <para>Builder class to conveniently set all available properties. </para>
		/// </remarks>
		[global::Android.Runtime.Register ("com/dravovia/sdk/cloud/model/BeaconInfo$Builder", DoNotGenerateAcw=true)]
		public partial class Builder : global::Java.Lang.Object {

			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/dravovia/sdk/cloud/model/BeaconInfo$Builder", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Builder); }
			}

			/// <summary>
			/// Used by the runtime when it wraps an existing Java builder instance instead of
			/// creating a new one.
			/// </summary>
			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : 
					base (javaReference, transfer)
			{
			}

			static IntPtr id_ctor;
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.dravovia.sdk.cloud.model']/class[@name='BeaconInfo.Builder']/constructor[@name='BeaconInfo.Builder' and count(parameter)=0]"
			[Register (".ctor", "()V", "")]
			public Builder ()
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A nonzero handle means the object is already bound to an existing Java instance,
				// for example when the runtime wraps a reference it received, so no second Java
				// object may be created here.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// A managed subclass needs a Java peer of its own generated type, so creation
					// goes through the managed type and its "()V" constructor instead of the
					// cached constructor ID for this class, which would build a plain Builder with
					// no link back to the subclass.
					if (GetType () != typeof (Builder)) {
						SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
						global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
						return;
					}

					// The constructor ID is looked up once and reused; a zero ID means no lookup
					// has happened yet.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					// Creation is split into two steps: the handle is set first so the managed
					// wrapper is registered with its Java object before the Java constructor body
					// runs and can call back into managed code.
					SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
				} finally {
				}
			}

			static Delegate cb_build;
#pragma warning disable 0169
			static Delegate GetBuildHandler ()
			{
				if (cb_build == null)
					cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
				return cb_build;
			}

			/// <summary>
			/// Java-side entry for build; "this" is borrowed, and the built BeaconInfo goes back to
			/// Java as a new local reference.
			/// </summary>
			static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
			{
				global::TortaDor.Cloud.Model.BeaconInfo.Builder __this = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfo.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Build ());
			}
#pragma warning restore 0169

			static IntPtr id_build;
			[Register ("build", "()Lcom/dravovia/sdk/cloud/model/BeaconInfo;", "GetBuildHandler")]
			public virtual unsafe global::TortaDor.Cloud.Model.BeaconInfo Build ()
			{
				// The build method ID is resolved once and cached for later calls.
				if (id_build == IntPtr.Zero)
					id_build = JNIEnv.GetMethodID (class_ref, "build", "()Lcom/dravovia/sdk/cloud/model/BeaconInfo;");
				try {

					// Same dispatch rule as the other wrapper methods: an exact type match calls
					// virtually, while a managed subclass calls Build nonvirtually on this Java
					// class so the Java build logic runs rather than a managed override calling
					// back into itself.
					if (((object) this).GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfo> (JNIEnv.CallObjectMethod  (Handle, id_build), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfo> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "build", "()Lcom/dravovia/sdk/cloud/model/BeaconInfo;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			static IntPtr batteryLifeExpectancy_jfieldId;

			/// <summary>
			/// This builder field is named batteryLifeExpectancy, while the built object uses
			/// batteryLifeExpectancyInDays; each lookup has to use its own class's field name.
			/// </summary>
			[global::Android.Runtime.Register ("batteryLifeExpectancy")]
			public global::Java.Lang.Double BatteryLifeExpectancy {
				get {
					// Field IDs here are resolved against the builder class, never against
					// BeaconInfo, so they are cached in separate static fields from the outer
					// class's IDs.
					if (batteryLifeExpectancy_jfieldId == IntPtr.Zero)
						batteryLifeExpectancy_jfieldId = JNIEnv.GetFieldID (class_ref, "batteryLifeExpectancy", "Ljava/lang/Double;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, batteryLifeExpectancy_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (batteryLifeExpectancy_jfieldId == IntPtr.Zero)
						batteryLifeExpectancy_jfieldId = JNIEnv.GetFieldID (class_ref, "batteryLifeExpectancy", "Ljava/lang/Double;");
					// Null values are allowed and clear the builder field; the local reference is
					// freed in finally whether or not the store succeeds.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, batteryLifeExpectancy_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static Delegate cb_setBatteryLifeExpectancy_Ljava_lang_Double_;
#pragma warning disable 0169
			static Delegate GetSetBatteryLifeExpectancy_Ljava_lang_Double_Handler ()
			{
				if (cb_setBatteryLifeExpectancy_Ljava_lang_Double_ == null)
					cb_setBatteryLifeExpectancy_Ljava_lang_Double_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetBatteryLifeExpectancy_Ljava_lang_Double_);
				return cb_setBatteryLifeExpectancy_Ljava_lang_Double_;
			}

			/// <summary>
			/// Java-side entry for the chained setter. The argument is borrowed from Java, and the
			/// returned builder is handed back as a new local reference so calls can keep chaining.
			/// </summary>
			static IntPtr n_SetBatteryLifeExpectancy_Ljava_lang_Double_ (IntPtr jnienv, IntPtr native__this, IntPtr native_batteryLifeExpectancy)
			{
				global::TortaDor.Cloud.Model.BeaconInfo.Builder __this = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfo.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.Double p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (native_batteryLifeExpectancy, JniHandleOwnership.DoNotTransfer);
				global::TortaDor.Cloud.Model.BeaconInfo.Builder __ret = __this.SetBatteryLifeExpectancy (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			static IntPtr id_setBatteryLifeExpectancy_Ljava_lang_Double_;

			static IntPtr color_jfieldId;

			[global::Android.Runtime.Register ("color")]
			public global::TortaDor.Cloud.Model.Color Color {
				get {
					if (color_jfieldId == IntPtr.Zero)
						color_jfieldId = JNIEnv.GetFieldID (class_ref, "color", "Lcom/dravovia/sdk/cloud/model/Color;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, color_jfieldId);
					return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.Color> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (color_jfieldId == IntPtr.Zero)
						color_jfieldId = JNIEnv.GetFieldID (class_ref, "color", "Lcom/dravovia/sdk/cloud/model/Color;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, color_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static Delegate cb_setColor_Lcom_tortador_cloud_model_Color_;
#pragma warning disable 0169
			static Delegate GetSetColor_Lcom_tortador_cloud_model_Color_Handler ()
			{
				if (cb_setColor_Lcom_tortador_cloud_model_Color_ == null)
					cb_setColor_Lcom_tortador_cloud_model_Color_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetColor_Lcom_tortador_cloud_model_Color_);
				return cb_setColor_Lcom_tortador_cloud_model_Color_;
			}

			static IntPtr n_SetColor_Lcom_tortador_cloud_model_Color_ (IntPtr jnienv, IntPtr native__this, IntPtr native_color)
			{
				global::TortaDor.Cloud.Model.BeaconInfo.Builder __this = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfo.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::TortaDor.Cloud.Model.Color p0 = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.Color> (native_color, JniHandleOwnership.DoNotTransfer);
				global::TortaDor.Cloud.Model.BeaconInfo.Builder __ret = __this.SetColor (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			static IntPtr id_setColor_Lcom_tortador_cloud_model_Color_;

			static IntPtr macAddress_jfieldId;

			[global::Android.Runtime.Register ("macAddress")]
			public global::TortaDor.MacAddress MacAddress {
				get {
					if (macAddress_jfieldId == IntPtr.Zero)
						macAddress_jfieldId = JNIEnv.GetFieldID (class_ref, "macAddress", "Lcom/dravovia/sdk/MacAddress;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, macAddress_jfieldId);
					return global::Java.Lang.Object.GetObject<global::TortaDor.MacAddress> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (macAddress_jfieldId == IntPtr.Zero)
						macAddress_jfieldId = JNIEnv.GetFieldID (class_ref, "macAddress", "Lcom/dravovia/sdk/MacAddress;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, macAddress_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static Delegate cb_setMacAddress_Lcom_tortador_MacAddress_;
#pragma warning disable 0169
			static Delegate GetSetMacAddress_Lcom_tortador_MacAddress_Handler ()
			{
				if (cb_setMacAddress_Lcom_tortador_MacAddress_ == null)
					cb_setMacAddress_Lcom_tortador_MacAddress_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetMacAddress_Lcom_tortador_MacAddress_);
				return cb_setMacAddress_Lcom_tortador_MacAddress_;
			}

			static IntPtr n_SetMacAddress_Lcom_tortador_MacAddress_ (IntPtr jnienv, IntPtr native__this, IntPtr native_macAddress)
			{
				global::TortaDor.Cloud.Model.BeaconInfo.Builder __this = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfo.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::TortaDor.MacAddress p0 = global::Java.Lang.Object.GetObject<global::TortaDor.MacAddress> (native_macAddress, JniHandleOwnership.DoNotTransfer);
				global::TortaDor.Cloud.Model.BeaconInfo.Builder __ret = __this.SetMacAddress (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			static IntPtr id_setMacAddress_Lcom_tortador_MacAddress_;

			static IntPtr major_jfieldId;

			[global::Android.Runtime.Register ("major")]
			public global::Java.Lang.Integer Major {
				get {
					if (major_jfieldId == IntPtr.Zero)
						major_jfieldId = JNIEnv.GetFieldID (class_ref, "major", "Ljava/lang/Integer;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, major_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (major_jfieldId == IntPtr.Zero)
						major_jfieldId = JNIEnv.GetFieldID (class_ref, "major", "Ljava/lang/Integer;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, major_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static Delegate cb_setMajor_Ljava_lang_Integer_;
#pragma warning disable 0169
			static Delegate GetSetMajor_Ljava_lang_Integer_Handler ()
			{
				if (cb_setMajor_Ljava_lang_Integer_ == null)
					cb_setMajor_Ljava_lang_Integer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetMajor_Ljava_lang_Integer_);
				return cb_setMajor_Ljava_lang_Integer_;
			}

			static IntPtr n_SetMajor_Ljava_lang_Integer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_major)
			{
				global::TortaDor.Cloud.Model.BeaconInfo.Builder __this = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfo.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.Integer p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (native_major, JniHandleOwnership.DoNotTransfer);
				global::TortaDor.Cloud.Model.BeaconInfo.Builder __ret = __this.SetMajor (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			static IntPtr id_setMajor_Ljava_lang_Integer_;

			static IntPtr minor_jfieldId;

			[global::Android.Runtime.Register ("minor")]
			public global::Java.Lang.Integer Minor {
				get {
					if (minor_jfieldId == IntPtr.Zero)
						minor_jfieldId = JNIEnv.GetFieldID (class_ref, "minor", "Ljava/lang/Integer;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, minor_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (minor_jfieldId == IntPtr.Zero)
						minor_jfieldId = JNIEnv.GetFieldID (class_ref, "minor", "Ljava/lang/Integer;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, minor_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static Delegate cb_setMinor_Ljava_lang_Integer_;
#pragma warning disable 0169
			static Delegate GetSetMinor_Ljava_lang_Integer_Handler ()
			{
				if (cb_setMinor_Ljava_lang_Integer_ == null)
					cb_setMinor_Ljava_lang_Integer_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetMinor_Ljava_lang_Integer_);
				return cb_setMinor_Ljava_lang_Integer_;
			}

			static IntPtr n_SetMinor_Ljava_lang_Integer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_minor)
			{
				global::TortaDor.Cloud.Model.BeaconInfo.Builder __this = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfo.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.Integer p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (native_minor, JniHandleOwnership.DoNotTransfer);
				global::TortaDor.Cloud.Model.BeaconInfo.Builder __ret = __this.SetMinor (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			static IntPtr id_setMinor_Ljava_lang_Integer_;

			static IntPtr name_jfieldId;

			[global::Android.Runtime.Register ("name")]
			public string Name {
				get {
					if (name_jfieldId == IntPtr.Zero)
						name_jfieldId = JNIEnv.GetFieldID (class_ref, "name", "Ljava/lang/String;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, name_jfieldId);
					// A null name field comes back as a null managed string.
					return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (name_jfieldId == IntPtr.Zero)
						name_jfieldId = JNIEnv.GetFieldID (class_ref, "name", "Ljava/lang/String;");
					// NewString makes a new Java string that lives only until the finally block
					// deletes it; the field then holds its own reference.
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						JNIEnv.SetField (Handle, name_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static Delegate cb_setName_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetSetName_Ljava_lang_String_Handler ()
			{
				if (cb_setName_Ljava_lang_String_ == null)
					cb_setName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetName_Ljava_lang_String_);
				return cb_setName_Ljava_lang_String_;
			}

			static IntPtr n_SetName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_nameValue)
			{
				global::TortaDor.Cloud.Model.BeaconInfo.Builder __this = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfo.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The name string is copied into a managed string without releasing the Java
				// reference, which stays owned by the Java caller.
				string p0 = JNIEnv.GetString (native_nameValue, JniHandleOwnership.DoNotTransfer);
				global::TortaDor.Cloud.Model.BeaconInfo.Builder __ret = __this.SetName (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			static IntPtr id_setName_Ljava_lang_String_;

			static IntPtr settings_jfieldId;

			[global::Android.Runtime.Register ("settings")]
			public global::TortaDor.Cloud.Model.BeaconInfoSettings Settings {
				get {
					if (settings_jfieldId == IntPtr.Zero)
						settings_jfieldId = JNIEnv.GetFieldID (class_ref, "settings", "Lcom/dravovia/sdk/cloud/model/BeaconInfoSettings;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, settings_jfieldId);
					return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfoSettings> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (settings_jfieldId == IntPtr.Zero)
						settings_jfieldId = JNIEnv.GetFieldID (class_ref, "settings", "Lcom/dravovia/sdk/cloud/model/BeaconInfoSettings;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, settings_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static Delegate cb_setSettings_Lcom_tortador_cloud_model_BeaconInfoSettings_;
#pragma warning disable 0169
			static Delegate GetSetSettings_Lcom_tortador_cloud_model_BeaconInfoSettings_Handler ()
			{
				if (cb_setSettings_Lcom_tortador_cloud_model_BeaconInfoSettings_ == null)
					cb_setSettings_Lcom_tortador_cloud_model_BeaconInfoSettings_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetSettings_Lcom_tortador_cloud_model_BeaconInfoSettings_);
				return cb_setSettings_Lcom_tortador_cloud_model_BeaconInfoSettings_;
			}

			static IntPtr n_SetSettings_Lcom_tortador_cloud_model_BeaconInfoSettings_ (IntPtr jnienv, IntPtr native__this, IntPtr native_settings)
			{
				global::TortaDor.Cloud.Model.BeaconInfo.Builder __this = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfo.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::TortaDor.Cloud.Model.BeaconInfoSettings p0 = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfoSettings> (native_settings, JniHandleOwnership.DoNotTransfer);
				global::TortaDor.Cloud.Model.BeaconInfo.Builder __ret = __this.SetSettings (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			static IntPtr id_setSettings_Lcom_tortador_cloud_model_BeaconInfoSettings_;

			static IntPtr uuid_jfieldId;

			[global::Android.Runtime.Register ("uuid")]
			public global::Java.Util.UUID Uuid {
				get {
					if (uuid_jfieldId == IntPtr.Zero)
						uuid_jfieldId = JNIEnv.GetFieldID (class_ref, "uuid", "Ljava/util/UUID;");
					IntPtr __ret = JNIEnv.GetObjectField (Handle, uuid_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (uuid_jfieldId == IntPtr.Zero)
						uuid_jfieldId = JNIEnv.GetFieldID (class_ref, "uuid", "Ljava/util/UUID;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						JNIEnv.SetField (Handle, uuid_jfieldId, native_value);
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			static Delegate cb_setUuid_Ljava_util_UUID_;
#pragma warning disable 0169
			static Delegate GetSetUuid_Ljava_util_UUID_Handler ()
			{
				if (cb_setUuid_Ljava_util_UUID_ == null)
					cb_setUuid_Ljava_util_UUID_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetUuid_Ljava_util_UUID_);
				return cb_setUuid_Ljava_util_UUID_;
			}

			static IntPtr n_SetUuid_Ljava_util_UUID_ (IntPtr jnienv, IntPtr native__this, IntPtr native_uuid)
			{
				global::TortaDor.Cloud.Model.BeaconInfo.Builder __this = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfo.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Util.UUID p0 = global::Java.Lang.Object.GetObject<global::Java.Util.UUID> (native_uuid, JniHandleOwnership.DoNotTransfer);
				global::TortaDor.Cloud.Model.BeaconInfo.Builder __ret = __this.SetUuid (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}
#pragma warning restore 0169

			static IntPtr id_setUuid_Ljava_util_UUID_;
		}
	}
}
