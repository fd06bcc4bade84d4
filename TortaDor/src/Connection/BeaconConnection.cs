using System;
using Android.Runtime;

namespace TortaDor.Connection
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']"
	[global::Android.Runtime.Register ("com/dravovia/sdk/connection/BeaconConnection", DoNotGenerateAcw=true)]
	public partial class BeaconConnection : global::Java.Lang.Object {
		/// <summary>
		/// The new modifier hides the base class field of the same name, so this handle belongs to
		/// BeaconConnection alone.
		/// </summary>
		internal new static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// FindClass with a ref field resolves the Java class once and keeps it in
				// java_class_handle. Later reads reuse that handle rather than searching the class
				// loader again.
				return JNIEnv.FindClass ("com/dravovia/sdk/connection/BeaconConnection", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType together decide the dispatch branch in every accessor.
		/// Both must name BeaconConnection, or exact instances would take the nonvirtual path.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// This is compared with GetType() in each member. A subclass therefore never equals it,
		/// which is what routes subclasses to the nonvirtual call.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (BeaconConnection); }
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/constructor[@name='BeaconConnection' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.dravovia.sdk.Beacon'] and parameter[3][@type='com.dravovia.sdk.connection.BeaconConnection.ConnectionCallback']]"
		static IntPtr id_ctor_Landroid_content_Context_Lcom_tortador_Beacon_Lcom_tortador_connection_BeaconConnection_ConnectionCallback_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/constructor[@name='BeaconConnection' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.dravovia.sdk.MacAddress'] and parameter[3][@type='com.dravovia.sdk.connection.BeaconConnection.ConnectionCallback']]"
		static IntPtr id_ctor_Landroid_content_Context_Lcom_tortador_MacAddress_Lcom_tortador_connection_BeaconConnection_ConnectionCallback_;

		/// <summary>
		/// This constructor wraps a Java object that already exists. The transfer value says
		/// whether the wrapper takes over the incoming reference or only borrows it.
		/// </summary>
		protected BeaconConnection (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='getBatteryPercent' and count(parameter)=0]"
		static Delegate cb_getBatteryPercent;
		static IntPtr id_getBatteryPercent;
		#pragma warning disable 0169
		static Delegate GetGetBatteryPercentHandler ()
		{
			// The delegate is built once and kept in a static field. Java holds only a native
			// pointer to it, so it must stay reachable for as long as the registration lives.
			// JNINativeWrapper.CreateDelegate also wraps the call so that a managed exception is
			// passed to Java instead of unwinding through the JNI frame.
			if (cb_getBatteryPercent == null)
				cb_getBatteryPercent = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBatteryPercent);
			return cb_getBatteryPercent;
		}
		#pragma warning restore 0169
		/// <summary>
		/// Java enters here when it calls getBatteryPercent on an object backed by a managed
		/// subclass. The handle is converted back to the managed peer, and the result is returned
		/// as a JNI reference.
		/// </summary>
		static IntPtr n_GetBatteryPercent (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the JNI frame owns native__this for the length of the
			// call. Taking ownership would delete a reference the caller still relies on.
			global::TortaDor.Connection.BeaconConnection __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java a new local reference. The JNI frame releases it when
			// the call returns, so the managed Integer keeps its own reference.
			return JNIEnv.ToLocalJniHandle ( __this.BatteryPercent);
		}
		/// <summary>
		/// The battery value is boxed as a Java Integer rather than an int. Callers must therefore
		/// be ready for a null result instead of a number.
		/// </summary>
		public virtual unsafe global::Java.Lang.Integer BatteryPercent {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='getBatteryPercent' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getBatteryPercent", "()Ljava/lang/Integer;", "GetGetBatteryPercentHandler")]
			get {
				// The method ID is looked up once against class_ref and kept in a static field. It
				// is only valid for that class, so the nonvirtual branch below looks its own ID up
				// against ThresholdClass on every call instead of reusing this one.
				if (id_getBatteryPercent == IntPtr.Zero)
					id_getBatteryPercent = JNIEnv.GetMethodID (class_ref, "getBatteryPercent", "()Ljava/lang/Integer;");
				// The empty finally block keeps the same shape as members that marshal arguments.
				// Nothing has to be released here because this getter takes no parameters.
				try {

					// Dispatch rule for every member of this class. When the instance's runtime
					// type is exactly BeaconConnection, the call goes through the cached method ID
					// and dispatches virtually in Java. When it is a managed subclass, the call is
					// made nonvirtually against ThresholdClass. This stops a managed override
					// registered for the same Java method from being re-entered, which would
					// otherwise recurse without end.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (JNIEnv.CallObjectMethod(Handle, id_getBatteryPercent), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBatteryPercent", "()Ljava/lang/Integer;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='getHardwareVersion' and count(parameter)=0]"
		static Delegate cb_getHardwareVersion;
		static IntPtr id_getHardwareVersion;
		#pragma warning disable 0169
		static Delegate GetGetHardwareVersionHandler ()
		{
			if (cb_getHardwareVersion == null)
				cb_getHardwareVersion = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetHardwareVersion);
			return cb_getHardwareVersion;
		}
		#pragma warning restore 0169
		/// <summary>
		/// Java reaches this when a managed subclass overrides HardwareVersion. The managed string
		/// is turned into a new Java string for the caller.
		/// </summary>
		static IntPtr n_GetHardwareVersion (IntPtr jnienv, IntPtr native__this)
		{
			global::TortaDor.Connection.BeaconConnection __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString creates a fresh Java string local to this native frame. Java owns it after
			// the return.
			return JNIEnv.NewString ( __this.HardwareVersion);
		}
		public virtual unsafe string HardwareVersion {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='getHardwareVersion' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getHardwareVersion", "()Ljava/lang/String;", "GetGetHardwareVersionHandler")]
			get {
				if (id_getHardwareVersion == IntPtr.Zero)
					id_getHardwareVersion = JNIEnv.GetMethodID (class_ref, "getHardwareVersion", "()Ljava/lang/String;");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod(Handle, id_getHardwareVersion), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getHardwareVersion", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='isConnected' and count(parameter)=0]"
		static Delegate cb_isConnected;
		static IntPtr id_isConnected;
		#pragma warning disable 0169
		static Delegate GetIsConnectedHandler ()
		{
			if (cb_isConnected == null)
				cb_isConnected = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsConnected);
			return cb_isConnected;
		}
		#pragma warning restore 0169
		/// <summary>
		/// Booleans cross JNI as plain values, so no reference is created or released on this path.
		/// </summary>
		static bool n_IsConnected (IntPtr jnienv, IntPtr native__this)
		{
			global::TortaDor.Connection.BeaconConnection __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsConnected;
		}
		public virtual unsafe bool IsConnected {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='isConnected' and count(parameter)=0]"
			[global::Android.Runtime.Register ("isConnected", "()Z", "GetIsConnectedHandler")]
			get {
				if (id_isConnected == IntPtr.Zero)
					id_isConnected = JNIEnv.GetMethodID (class_ref, "isConnected", "()Z");
				try {

					// The same dispatch rule as above applies to the boolean call, with
					// CallNonvirtualBooleanMethod used for subclasses.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_isConnected);
					else
						return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isConnected", "()Z"));
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='getMacAddress' and count(parameter)=0]"
		static Delegate cb_getMacAddress;
		static IntPtr id_getMacAddress;
		#pragma warning disable 0169
		static Delegate GetGetMacAddressHandler ()
		{
			if (cb_getMacAddress == null)
				cb_getMacAddress = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMacAddress);
			return cb_getMacAddress;
		}
		#pragma warning restore 0169
		static IntPtr n_GetMacAddress (IntPtr jnienv, IntPtr native__this)
		{
			global::TortaDor.Connection.BeaconConnection __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The MacAddress wrapper is handed back to Java as a new local reference, and the
			// managed peer keeps its own.
			return JNIEnv.ToLocalJniHandle ( __this.MacAddress);
		}
		/// <summary>
		/// The result is a wrapper around whatever getMacAddress returns. The wrapper is produced
		/// by GetObject from the returned handle.
		/// </summary>
		public virtual unsafe global::TortaDor.MacAddress MacAddress {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='getMacAddress' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getMacAddress", "()Lcom/dravovia/sdk/MacAddress;", "GetGetMacAddressHandler")]
			get {
				if (id_getMacAddress == IntPtr.Zero)
					id_getMacAddress = JNIEnv.GetMethodID (class_ref, "getMacAddress", "()Lcom/dravovia/sdk/MacAddress;");
				try {

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::TortaDor.MacAddress> (JNIEnv.CallObjectMethod(Handle, id_getMacAddress), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::TortaDor.MacAddress> (JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMacAddress", "()Lcom/dravovia/sdk/MacAddress;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='getSoftwareVersion' and count(parameter)=0]"
		static Delegate cb_getSoftwareVersion;
		static IntPtr id_getSoftwareVersion;
		#pragma warning disable 0169
		static Delegate GetGetSoftwareVersionHandler ()
		{
			if (cb_getSoftwareVersion == null)
				cb_getSoftwareVersion = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSoftwareVersion);
			return cb_getSoftwareVersion;
		}
		#pragma warning restore 0169
		static IntPtr n_GetSoftwareVersion (IntPtr jnienv, IntPtr native__this)
		{
			global::TortaDor.Connection.BeaconConnection __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString ( __this.SoftwareVersion);
		}
		public virtual unsafe string SoftwareVersion {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='getSoftwareVersion' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getSoftwareVersion", "()Ljava/lang/String;", "GetGetSoftwareVersionHandler")]
			get {
				if (id_getSoftwareVersion == IntPtr.Zero)
					id_getSoftwareVersion = JNIEnv.GetMethodID (class_ref, "getSoftwareVersion", "()Ljava/lang/String;");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod(Handle, id_getSoftwareVersion), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getSoftwareVersion", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='advertisingIntervalMillis' and count(parameter)=0]"
		static Delegate cb_advertisingIntervalMillis;
		static IntPtr id_advertisingIntervalMillis;
		#pragma warning disable 0169
		static Delegate GetAdvertisingIntervalMillisHandler ()
		{
			if (cb_advertisingIntervalMillis == null)
				cb_advertisingIntervalMillis = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_AdvertisingIntervalMillis);
			return cb_advertisingIntervalMillis;
		}
		#pragma warning restore 0169
		/// <summary>
		/// Java reaches this for an overridden advertisingIntervalMillis. The IProperty returned by
		/// the managed override goes back as a local reference.
		/// </summary>
		static IntPtr n_AdvertisingIntervalMillis (IntPtr jnienv, IntPtr native__this)
		{
			global::TortaDor.Connection.BeaconConnection __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle ( __this.AdvertisingIntervalMillis ());
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='advertisingIntervalMillis' and count(parameter)=0]"
		[global::Android.Runtime.Register ("advertisingIntervalMillis", "()Lcom/dravovia/sdk/connection/Property;", "GetAdvertisingIntervalMillisHandler")]
		public virtual unsafe global::TortaDor.Connection.IProperty AdvertisingIntervalMillis ()
		{
			if (id_advertisingIntervalMillis == IntPtr.Zero)
				id_advertisingIntervalMillis = JNIEnv.GetMethodID (class_ref, "advertisingIntervalMillis", "()Lcom/dravovia/sdk/connection/Property;");
			try {

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IProperty> (JNIEnv.CallObjectMethod(Handle, id_advertisingIntervalMillis), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IProperty> (JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "advertisingIntervalMillis", "()Lcom/dravovia/sdk/connection/Property;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='authenticate' and count(parameter)=0]"
		static Delegate cb_authenticate;
		static IntPtr id_authenticate;
		#pragma warning disable 0169
		static Delegate GetAuthenticateHandler ()
		{
			if (cb_authenticate == null)
				cb_authenticate = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Authenticate);
			return cb_authenticate;
		}
		#pragma warning restore 0169
		/// <summary>
		/// This is the entry point for a Java-side call to authenticate on a managed subclass. It
		/// forwards to the managed override with no arguments and no result.
		/// </summary>
		static void n_Authenticate (IntPtr jnienv, IntPtr native__this)
		{
			global::TortaDor.Connection.BeaconConnection __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Authenticate ();
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='authenticate' and count(parameter)=0]"
		[global::Android.Runtime.Register ("authenticate", "()V", "GetAuthenticateHandler")]
		public virtual unsafe void Authenticate ()
		{
			if (id_authenticate == IntPtr.Zero)
				id_authenticate = JNIEnv.GetMethodID (class_ref, "authenticate", "()V");
			try {

				// For an exact instance this is a virtual void call. For a subclass, the
				// nonvirtual call runs the Java implementation, not the managed override.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_authenticate);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "authenticate", "()V"));
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='basicPowerMode' and count(parameter)=0]"
		static Delegate cb_basicPowerMode;
		static IntPtr id_basicPowerMode;
		#pragma warning disable 0169
		static Delegate GetBasicPowerModeHandler ()
		{
			if (cb_basicPowerMode == null)
				cb_basicPowerMode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_BasicPowerMode);
			return cb_basicPowerMode;
		}
		#pragma warning restore 0169
		static IntPtr n_BasicPowerMode (IntPtr jnienv, IntPtr native__this)
		{
			global::TortaDor.Connection.BeaconConnection __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle ( __this.BasicPowerMode ());
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='basicPowerMode' and count(parameter)=0]"
		[global::Android.Runtime.Register ("basicPowerMode", "()Lcom/dravovia/sdk/connection/Property;", "GetBasicPowerModeHandler")]
		public virtual unsafe global::TortaDor.Connection.IProperty BasicPowerMode ()
		{
			if (id_basicPowerMode == IntPtr.Zero)
				id_basicPowerMode = JNIEnv.GetMethodID (class_ref, "basicPowerMode", "()Lcom/dravovia/sdk/connection/Property;");
			try {

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IProperty> (JNIEnv.CallObjectMethod(Handle, id_basicPowerMode), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IProperty> (JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "basicPowerMode", "()Lcom/dravovia/sdk/connection/Property;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='broadcastingPower' and count(parameter)=0]"
		static Delegate cb_broadcastingPower;
		static IntPtr id_broadcastingPower;
		#pragma warning disable 0169
		static Delegate GetBroadcastingPowerHandler ()
		{
			if (cb_broadcastingPower == null)
				cb_broadcastingPower = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_BroadcastingPower);
			return cb_broadcastingPower;
		}
		#pragma warning restore 0169
		static IntPtr n_BroadcastingPower (IntPtr jnienv, IntPtr native__this)
		{
			global::TortaDor.Connection.BeaconConnection __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle ( __this.BroadcastingPower ());
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='broadcastingPower' and count(parameter)=0]"
		[global::Android.Runtime.Register ("broadcastingPower", "()Lcom/dravovia/sdk/connection/Property;", "GetBroadcastingPowerHandler")]
		public virtual unsafe global::TortaDor.Connection.IProperty BroadcastingPower ()
		{
			if (id_broadcastingPower == IntPtr.Zero)
				id_broadcastingPower = JNIEnv.GetMethodID (class_ref, "broadcastingPower", "()Lcom/dravovia/sdk/connection/Property;");
			try {

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IProperty> (JNIEnv.CallObjectMethod(Handle, id_broadcastingPower), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IProperty> (JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "broadcastingPower", "()Lcom/dravovia/sdk/connection/Property;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='broadcastingScheme' and count(parameter)=0]"
		static Delegate cb_broadcastingScheme;
		static IntPtr id_broadcastingScheme;
		#pragma warning disable 0169
		static Delegate GetBroadcastingSchemeHandler ()
		{
			if (cb_broadcastingScheme == null)
				cb_broadcastingScheme = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_BroadcastingScheme);
			return cb_broadcastingScheme;
		}
		#pragma warning restore 0169
		static IntPtr n_BroadcastingScheme (IntPtr jnienv, IntPtr native__this)
		{
			global::TortaDor.Connection.BeaconConnection __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle ( __this.BroadcastingScheme ());
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='broadcastingScheme' and count(parameter)=0]"
		[global::Android.Runtime.Register ("broadcastingScheme", "()Lcom/dravovia/sdk/connection/Property;", "GetBroadcastingSchemeHandler")]
		public virtual unsafe global::TortaDor.Connection.IProperty BroadcastingScheme ()
		{
			if (id_broadcastingScheme == IntPtr.Zero)
				id_broadcastingScheme = JNIEnv.GetMethodID (class_ref, "broadcastingScheme", "()Lcom/dravovia/sdk/connection/Property;");
			try {

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IProperty> (JNIEnv.CallObjectMethod(Handle, id_broadcastingScheme), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IProperty> (JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "broadcastingScheme", "()Lcom/dravovia/sdk/connection/Property;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='checkFirmwareUpdate' and count(parameter)=1 and parameter[1][@type='com.dravovia.sdk.connection.BeaconConnection.CheckFirmwareCallback']]"
		static Delegate cb_checkFirmwareUpdate_Lcom_tortador_connection_BeaconConnection_CheckFirmwareCallback_;
		static IntPtr id_checkFirmwareUpdate_Lcom_tortador_connection_BeaconConnection_CheckFirmwareCallback_;
		#pragma warning disable 0169
		static Delegate GetCheckFirmwareUpdate_Lcom_tortador_connection_BeaconConnection_CheckFirmwareCallback_Handler ()
		{
			if (cb_checkFirmwareUpdate_Lcom_tortador_connection_BeaconConnection_CheckFirmwareCallback_ == null)
				cb_checkFirmwareUpdate_Lcom_tortador_connection_BeaconConnection_CheckFirmwareCallback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_CheckFirmwareUpdate_Lcom_tortador_connection_BeaconConnection_CheckFirmwareCallback_);
			return cb_checkFirmwareUpdate_Lcom_tortador_connection_BeaconConnection_CheckFirmwareCallback_;
		}
		#pragma warning restore 0169
		/// <summary>
		/// This forwards a Java call of checkFirmwareUpdate to the managed override. The result
		/// arrives later through the ICheckFirmwareCallback passed in.
		/// </summary>
		static void n_CheckFirmwareUpdate_Lcom_tortador_connection_BeaconConnection_CheckFirmwareCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_callback)
		{
			global::TortaDor.Connection.BeaconConnection __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The callback handle is borrowed from the Java caller for this call only. It is
			// wrapped with DoNotTransfer so that the caller's reference is not deleted.
			global::TortaDor.Connection.BeaconConnection.ICheckFirmwareCallback callback = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection.ICheckFirmwareCallback> (native_callback, JniHandleOwnership.DoNotTransfer);
			__this.CheckFirmwareUpdate (callback);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='close' and count(parameter)=0]"
		static Delegate cb_close;
		static IntPtr id_close;
		#pragma warning disable 0169
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}
		#pragma warning restore 0169
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::TortaDor.Connection.BeaconConnection __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close ();
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='close' and count(parameter)=0]"
		[global::Android.Runtime.Register ("close", "()V", "GetCloseHandler")]
		public virtual unsafe void Close ()
		{
			if (id_close == IntPtr.Zero)
				id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_close);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "close", "()V"));
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='conditionalBroadcasting' and count(parameter)=0]"
		static Delegate cb_conditionalBroadcasting;
		static IntPtr id_conditionalBroadcasting;
		#pragma warning disable 0169
		static Delegate GetConditionalBroadcastingHandler ()
		{
			if (cb_conditionalBroadcasting == null)
				cb_conditionalBroadcasting = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ConditionalBroadcasting);
			return cb_conditionalBroadcasting;
		}
		#pragma warning restore 0169
		static IntPtr n_ConditionalBroadcasting (IntPtr jnienv, IntPtr native__this)
		{
			global::TortaDor.Connection.BeaconConnection __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle ( __this.ConditionalBroadcasting ());
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='conditionalBroadcasting' and count(parameter)=0]"
		[global::Android.Runtime.Register ("conditionalBroadcasting", "()Lcom/dravovia/sdk/connection/Property;", "GetConditionalBroadcastingHandler")]
		public virtual unsafe global::TortaDor.Connection.IProperty ConditionalBroadcasting ()
		{
			if (id_conditionalBroadcasting == IntPtr.Zero)
				id_conditionalBroadcasting = JNIEnv.GetMethodID (class_ref, "conditionalBroadcasting", "()Lcom/dravovia/sdk/connection/Property;");
			try {

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IProperty> (JNIEnv.CallObjectMethod(Handle, id_conditionalBroadcasting), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IProperty> (JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "conditionalBroadcasting", "()Lcom/dravovia/sdk/connection/Property;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='eddystoneInstance' and count(parameter)=0]"
		static Delegate cb_eddystoneInstance;
		static IntPtr id_eddystoneInstance;
		#pragma warning disable 0169
		static Delegate GetEddystoneInstanceHandler ()
		{
			if (cb_eddystoneInstance == null)
				cb_eddystoneInstance = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_EddystoneInstance);
			return cb_eddystoneInstance;
		}
		#pragma warning restore 0169
		static IntPtr n_EddystoneInstance (IntPtr jnienv, IntPtr native__this)
		{
			global::TortaDor.Connection.BeaconConnection __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle ( __this.EddystoneInstance ());
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='eddystoneInstance' and count(parameter)=0]"
		[global::Android.Runtime.Register ("eddystoneInstance", "()Lcom/dravovia/sdk/connection/Property;", "GetEddystoneInstanceHandler")]
		public virtual unsafe global::TortaDor.Connection.IProperty EddystoneInstance ()
		{
			if (id_eddystoneInstance == IntPtr.Zero)
				id_eddystoneInstance = JNIEnv.GetMethodID (class_ref, "eddystoneInstance", "()Lcom/dravovia/sdk/connection/Property;");
			try {

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IProperty> (JNIEnv.CallObjectMethod(Handle, id_eddystoneInstance), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IProperty> (JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "eddystoneInstance", "()Lcom/dravovia/sdk/connection/Property;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='eddystoneNamespace' and count(parameter)=0]"
		static Delegate cb_eddystoneNamespace;
		static IntPtr id_eddystoneNamespace;
		#pragma warning disable 0169
		static Delegate GetEddystoneNamespaceHandler ()
		{
			if (cb_eddystoneNamespace == null)
				cb_eddystoneNamespace = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_EddystoneNamespace);
			return cb_eddystoneNamespace;
		}
		#pragma warning restore 0169
		static IntPtr n_EddystoneNamespace (IntPtr jnienv, IntPtr native__this)
		{
			global::TortaDor.Connection.BeaconConnection __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle ( __this.EddystoneNamespace ());
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='eddystoneNamespace' and count(parameter)=0]"
		[global::Android.Runtime.Register ("eddystoneNamespace", "()Lcom/dravovia/sdk/connection/Property;", "GetEddystoneNamespaceHandler")]
		public virtual unsafe global::TortaDor.Connection.IProperty EddystoneNamespace ()
		{
			if (id_eddystoneNamespace == IntPtr.Zero)
				id_eddystoneNamespace = JNIEnv.GetMethodID (class_ref, "eddystoneNamespace", "()Lcom/dravovia/sdk/connection/Property;");
			try {

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IProperty> (JNIEnv.CallObjectMethod(Handle, id_eddystoneNamespace), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IProperty> (JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "eddystoneNamespace", "()Lcom/dravovia/sdk/connection/Property;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='eddystoneUrl' and count(parameter)=0]"
		static Delegate cb_eddystoneUrl;
		static IntPtr id_eddystoneUrl;
		#pragma warning disable 0169
		static Delegate GetEddystoneUrlHandler ()
		{
			if (cb_eddystoneUrl == null)
				cb_eddystoneUrl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_EddystoneUrl);
			return cb_eddystoneUrl;
		}
		#pragma warning restore 0169
		static IntPtr n_EddystoneUrl (IntPtr jnienv, IntPtr native__this)
		{
			global::TortaDor.Connection.BeaconConnection __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle ( __this.EddystoneUrl ());
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='eddystoneUrl' and count(parameter)=0]"
		[global::Android.Runtime.Register ("eddystoneUrl", "()Lcom/dravovia/sdk/connection/Property;", "GetEddystoneUrlHandler")]
		public virtual unsafe global::TortaDor.Connection.IProperty EddystoneUrl ()
		{
			if (id_eddystoneUrl == IntPtr.Zero)
				id_eddystoneUrl = JNIEnv.GetMethodID (class_ref, "eddystoneUrl", "()Lcom/dravovia/sdk/connection/Property;");
			try {

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IProperty> (JNIEnv.CallObjectMethod(Handle, id_eddystoneUrl), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IProperty> (JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "eddystoneUrl", "()Lcom/dravovia/sdk/connection/Property;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='edit' and count(parameter)=0]"
		static Delegate cb_edit;
		static IntPtr id_edit;
		#pragma warning disable 0169
		static Delegate GetEditHandler ()
		{
			if (cb_edit == null)
				cb_edit = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Edit);
			return cb_edit;
		}
		#pragma warning restore 0169
		/// <summary>
		/// This forwards edit to a managed override and returns the PropertyChanger it produces as
		/// a local reference.
		/// </summary>
		static IntPtr n_Edit (IntPtr jnienv, IntPtr native__this)
		{
			global::TortaDor.Connection.BeaconConnection __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle ( __this.Edit ());
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='edit' and count(parameter)=0]"
		[global::Android.Runtime.Register ("edit", "()Lcom/dravovia/sdk/connection/BeaconConnection$PropertyChanger;", "GetEditHandler")]
		public virtual unsafe global::TortaDor.Connection.BeaconConnection.PropertyChanger Edit ()
		{
			if (id_edit == IntPtr.Zero)
				id_edit = JNIEnv.GetMethodID (class_ref, "edit", "()Lcom/dravovia/sdk/connection/BeaconConnection$PropertyChanger;");
			try {

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection.PropertyChanger> (JNIEnv.CallObjectMethod(Handle, id_edit), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection.PropertyChanger> (JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "edit", "()Lcom/dravovia/sdk/connection/BeaconConnection$PropertyChanger;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='major' and count(parameter)=0]"
		static Delegate cb_major;
		static IntPtr id_major;
		#pragma warning disable 0169
		static Delegate GetMajorHandler ()
		{
			if (cb_major == null)
				cb_major = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Major);
			return cb_major;
		}
		#pragma warning restore 0169
		static IntPtr n_Major (IntPtr jnienv, IntPtr native__this)
		{
			global::TortaDor.Connection.BeaconConnection __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle ( __this.Major ());
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='major' and count(parameter)=0]"
		[global::Android.Runtime.Register ("major", "()Lcom/dravovia/sdk/connection/Property;", "GetMajorHandler")]
		public virtual unsafe global::TortaDor.Connection.IProperty Major ()
		{
			if (id_major == IntPtr.Zero)
				id_major = JNIEnv.GetMethodID (class_ref, "major", "()Lcom/dravovia/sdk/connection/Property;");
			try {

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IProperty> (JNIEnv.CallObjectMethod(Handle, id_major), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IProperty> (JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "major", "()Lcom/dravovia/sdk/connection/Property;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='minor' and count(parameter)=0]"
		static Delegate cb_minor;
		static IntPtr id_minor;
		#pragma warning disable 0169
		static Delegate GetMinorHandler ()
		{
			if (cb_minor == null)
				cb_minor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Minor);
			return cb_minor;
		}
		#pragma warning restore 0169
		static IntPtr n_Minor (IntPtr jnienv, IntPtr native__this)
		{
			global::TortaDor.Connection.BeaconConnection __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle ( __this.Minor ());
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='minor' and count(parameter)=0]"
		[global::Android.Runtime.Register ("minor", "()Lcom/dravovia/sdk/connection/Property;", "GetMinorHandler")]
		public virtual unsafe global::TortaDor.Connection.IProperty Minor ()
		{
			if (id_minor == IntPtr.Zero)
				id_minor = JNIEnv.GetMethodID (class_ref, "minor", "()Lcom/dravovia/sdk/connection/Property;");
			try {

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IProperty> (JNIEnv.CallObjectMethod(Handle, id_minor), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IProperty> (JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "minor", "()Lcom/dravovia/sdk/connection/Property;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='motionDetectionEnabled' and count(parameter)=0]"
		static Delegate cb_motionDetectionEnabled;
		static IntPtr id_motionDetectionEnabled;
		#pragma warning disable 0169
		static Delegate GetMotionDetectionEnabledHandler ()
		{
			if (cb_motionDetectionEnabled == null)
				cb_motionDetectionEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_MotionDetectionEnabled);
			return cb_motionDetectionEnabled;
		}
		#pragma warning restore 0169
		static IntPtr n_MotionDetectionEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::TortaDor.Connection.BeaconConnection __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle ( __this.MotionDetectionEnabled ());
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='motionDetectionEnabled' and count(parameter)=0]"
		[global::Android.Runtime.Register ("motionDetectionEnabled", "()Lcom/dravovia/sdk/connection/Property;", "GetMotionDetectionEnabledHandler")]
		public virtual unsafe global::TortaDor.Connection.IProperty MotionDetectionEnabled ()
		{
			if (id_motionDetectionEnabled == IntPtr.Zero)
				id_motionDetectionEnabled = JNIEnv.GetMethodID (class_ref, "motionDetectionEnabled", "()Lcom/dravovia/sdk/connection/Property;");
			try {

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IProperty> (JNIEnv.CallObjectMethod(Handle, id_motionDetectionEnabled), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IProperty> (JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "motionDetectionEnabled", "()Lcom/dravovia/sdk/connection/Property;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='motionState' and count(parameter)=0]"
		static Delegate cb_motionState;
		static IntPtr id_motionState;
		#pragma warning disable 0169
		static Delegate GetMotionStateHandler ()
		{
			if (cb_motionState == null)
				cb_motionState = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_MotionState);
			return cb_motionState;
		}
		#pragma warning restore 0169
		static IntPtr n_MotionState (IntPtr jnienv, IntPtr native__this)
		{
			global::TortaDor.Connection.BeaconConnection __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle ( __this.MotionState ());
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='motionState' and count(parameter)=0]"
		[global::Android.Runtime.Register ("motionState", "()Lcom/dravovia/sdk/connection/Property;", "GetMotionStateHandler")]
		public virtual unsafe global::TortaDor.Connection.IProperty MotionState ()
		{
			if (id_motionState == IntPtr.Zero)
				id_motionState = JNIEnv.GetMethodID (class_ref, "motionState", "()Lcom/dravovia/sdk/connection/Property;");
			try {

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IProperty> (JNIEnv.CallObjectMethod(Handle, id_motionState), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IProperty> (JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "motionState", "()Lcom/dravovia/sdk/connection/Property;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='proximityUuid' and count(parameter)=0]"
		static Delegate cb_proximityUuid;
		static IntPtr id_proximityUuid;
		#pragma warning disable 0169
		static Delegate GetProximityUuidHandler ()
		{
			if (cb_proximityUuid == null)
				cb_proximityUuid = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_ProximityUuid);
			return cb_proximityUuid;
		}
		#pragma warning restore 0169
		static IntPtr n_ProximityUuid (IntPtr jnienv, IntPtr native__this)
		{
			global::TortaDor.Connection.BeaconConnection __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle ( __this.ProximityUuid ());
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='proximityUuid' and count(parameter)=0]"
		[global::Android.Runtime.Register ("proximityUuid", "()Lcom/dravovia/sdk/connection/Property;", "GetProximityUuidHandler")]
		public virtual unsafe global::TortaDor.Connection.IProperty ProximityUuid ()
		{
			if (id_proximityUuid == IntPtr.Zero)
				id_proximityUuid = JNIEnv.GetMethodID (class_ref, "proximityUuid", "()Lcom/dravovia/sdk/connection/Property;");
			try {

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IProperty> (JNIEnv.CallObjectMethod(Handle, id_proximityUuid), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IProperty> (JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "proximityUuid", "()Lcom/dravovia/sdk/connection/Property;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='secureUUID' and count(parameter)=0]"
		static Delegate cb_secureUUID;
		static IntPtr id_secureUUID;
		#pragma warning disable 0169
		static Delegate GetSecureUUIDHandler ()
		{
			if (cb_secureUUID == null)
				cb_secureUUID = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_SecureUUID);
			return cb_secureUUID;
		}
		#pragma warning restore 0169
		static IntPtr n_SecureUUID (IntPtr jnienv, IntPtr native__this)
		{
			global::TortaDor.Connection.BeaconConnection __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle ( __this.SecureUUID ());
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='secureUUID' and count(parameter)=0]"
		[global::Android.Runtime.Register ("secureUUID", "()Lcom/dravovia/sdk/connection/Property;", "GetSecureUUIDHandler")]
		public virtual unsafe global::TortaDor.Connection.IProperty SecureUUID ()
		{
			if (id_secureUUID == IntPtr.Zero)
				id_secureUUID = JNIEnv.GetMethodID (class_ref, "secureUUID", "()Lcom/dravovia/sdk/connection/Property;");
			try {

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IProperty> (JNIEnv.CallObjectMethod(Handle, id_secureUUID), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IProperty> (JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "secureUUID", "()Lcom/dravovia/sdk/connection/Property;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='setMotionListener' and count(parameter)=1 and parameter[1][@type='com.dravovia.sdk.connection.Property.Callback']]"
		static Delegate cb_setMotionListener_Lcom_tortador_connection_Property_Callback_;
		static IntPtr id_setMotionListener_Lcom_tortador_connection_Property_Callback_;
		#pragma warning disable 0169
		static Delegate GetSetMotionListener_Lcom_tortador_connection_Property_Callback_Handler ()
		{
			if (cb_setMotionListener_Lcom_tortador_connection_Property_Callback_ == null)
				cb_setMotionListener_Lcom_tortador_connection_Property_Callback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMotionListener_Lcom_tortador_connection_Property_Callback_);
			return cb_setMotionListener_Lcom_tortador_connection_Property_Callback_;
		}
		#pragma warning restore 0169
		/// <summary>
		/// This forwards setMotionListener to a managed override. The listener handle is only
		/// borrowed for the length of the call.
		/// </summary>
		static void n_SetMotionListener_Lcom_tortador_connection_Property_Callback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_callback)
		{
			global::TortaDor.Connection.BeaconConnection __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The listener is wrapped as IPropertyCallback from a borrowed handle. The managed
			// peer therefore does not own the Java reference.
			global::TortaDor.Connection.IPropertyCallback callback = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IPropertyCallback> (native_callback, JniHandleOwnership.DoNotTransfer);
			__this.SetMotionListener (callback);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='smartPowerMode' and count(parameter)=0]"
		static Delegate cb_smartPowerMode;
		static IntPtr id_smartPowerMode;
		#pragma warning disable 0169
		static Delegate GetSmartPowerModeHandler ()
		{
			if (cb_smartPowerMode == null)
				cb_smartPowerMode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_SmartPowerMode);
			return cb_smartPowerMode;
		}
		#pragma warning restore 0169
		static IntPtr n_SmartPowerMode (IntPtr jnienv, IntPtr native__this)
		{
			global::TortaDor.Connection.BeaconConnection __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle ( __this.SmartPowerMode ());
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='smartPowerMode' and count(parameter)=0]"
		[global::Android.Runtime.Register ("smartPowerMode", "()Lcom/dravovia/sdk/connection/Property;", "GetSmartPowerModeHandler")]
		public virtual unsafe global::TortaDor.Connection.IProperty SmartPowerMode ()
		{
			if (id_smartPowerMode == IntPtr.Zero)
				id_smartPowerMode = JNIEnv.GetMethodID (class_ref, "smartPowerMode", "()Lcom/dravovia/sdk/connection/Property;");
			try {

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IProperty> (JNIEnv.CallObjectMethod(Handle, id_smartPowerMode), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IProperty> (JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "smartPowerMode", "()Lcom/dravovia/sdk/connection/Property;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='temperature' and count(parameter)=0]"
		static Delegate cb_temperature;
		static IntPtr id_temperature;
		#pragma warning disable 0169
		static Delegate GetTemperatureHandler ()
		{
			if (cb_temperature == null)
				cb_temperature = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Temperature);
			return cb_temperature;
		}
		#pragma warning restore 0169
		static IntPtr n_Temperature (IntPtr jnienv, IntPtr native__this)
		{
			global::TortaDor.Connection.BeaconConnection __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle ( __this.Temperature ());
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='temperature' and count(parameter)=0]"
		[global::Android.Runtime.Register ("temperature", "()Lcom/dravovia/sdk/connection/Property;", "GetTemperatureHandler")]
		public virtual unsafe global::TortaDor.Connection.IProperty Temperature ()
		{
			if (id_temperature == IntPtr.Zero)
				id_temperature = JNIEnv.GetMethodID (class_ref, "temperature", "()Lcom/dravovia/sdk/connection/Property;");
			try {

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IProperty> (JNIEnv.CallObjectMethod(Handle, id_temperature), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IProperty> (JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "temperature", "()Lcom/dravovia/sdk/connection/Property;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='temperatureCalibration' and count(parameter)=0]"
		static Delegate cb_temperatureCalibration;
		static IntPtr id_temperatureCalibration;
		#pragma warning disable 0169
		static Delegate GetTemperatureCalibrationHandler ()
		{
			if (cb_temperatureCalibration == null)
				cb_temperatureCalibration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_TemperatureCalibration);
			return cb_temperatureCalibration;
		}
		#pragma warning restore 0169
		static IntPtr n_TemperatureCalibration (IntPtr jnienv, IntPtr native__this)
		{
			global::TortaDor.Connection.BeaconConnection __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle ( __this.TemperatureCalibration ());
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='temperatureCalibration' and count(parameter)=0]"
		[global::Android.Runtime.Register ("temperatureCalibration", "()Lcom/dravovia/sdk/connection/Property;", "GetTemperatureCalibrationHandler")]
		public virtual unsafe global::TortaDor.Connection.IProperty TemperatureCalibration ()
		{
			if (id_temperatureCalibration == IntPtr.Zero)
				id_temperatureCalibration = JNIEnv.GetMethodID (class_ref, "temperatureCalibration", "()Lcom/dravovia/sdk/connection/Property;");
			try {

				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IProperty> (JNIEnv.CallObjectMethod(Handle, id_temperatureCalibration), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IProperty> (JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "temperatureCalibration", "()Lcom/dravovia/sdk/connection/Property;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='updateBeacon' and count(parameter)=1 and parameter[1][@type='com.dravovia.sdk.connection.BeaconOta.Callback']]"
		static Delegate cb_updateBeacon_Lcom_tortador_connection_BeaconOta_Callback_;
		static IntPtr id_updateBeacon_Lcom_tortador_connection_BeaconOta_Callback_;
		#pragma warning disable 0169
		static Delegate GetUpdateBeacon_Lcom_tortador_connection_BeaconOta_Callback_Handler ()
		{
			if (cb_updateBeacon_Lcom_tortador_connection_BeaconOta_Callback_ == null)
				cb_updateBeacon_Lcom_tortador_connection_BeaconOta_Callback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_UpdateBeacon_Lcom_tortador_connection_BeaconOta_Callback_);
			return cb_updateBeacon_Lcom_tortador_connection_BeaconOta_Callback_;
		}
		#pragma warning restore 0169
		/// <summary>
		/// This forwards updateBeacon to a managed override. Progress and outcome are reported
		/// through the BeaconOta callback passed in.
		/// </summary>
		static void n_UpdateBeacon_Lcom_tortador_connection_BeaconOta_Callback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_callback)
		{
			global::TortaDor.Connection.BeaconConnection __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::TortaDor.Connection.BeaconOta.ICallback callback = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconOta.ICallback> (native_callback, JniHandleOwnership.DoNotTransfer);
			__this.UpdateBeacon (callback);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection']/method[@name='writeLocationName' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.dravovia.sdk.connection.BeaconConnection.WriteCallback']]"
		static Delegate cb_writeLocationName_Ljava_lang_String_Lcom_tortador_connection_BeaconConnection_WriteCallback_;
		static IntPtr id_writeLocationName_Ljava_lang_String_Lcom_tortador_connection_BeaconConnection_WriteCallback_;
		#pragma warning disable 0169
		static Delegate GetWriteLocationName_Ljava_lang_String_Lcom_tortador_connection_BeaconConnection_WriteCallback_Handler ()
		{
			if (cb_writeLocationName_Ljava_lang_String_Lcom_tortador_connection_BeaconConnection_WriteCallback_ == null)
				cb_writeLocationName_Ljava_lang_String_Lcom_tortador_connection_BeaconConnection_WriteCallback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_WriteLocationName_Ljava_lang_String_Lcom_tortador_connection_BeaconConnection_WriteCallback_);
			return cb_writeLocationName_Ljava_lang_String_Lcom_tortador_connection_BeaconConnection_WriteCallback_;
		}
		#pragma warning restore 0169
		/// <summary>
		/// Both arguments arrive as references owned by the Java caller, so neither is released
		/// here.
		/// </summary>
		static void n_WriteLocationName_Ljava_lang_String_Lcom_tortador_connection_BeaconConnection_WriteCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_locationName, IntPtr native_writeCallback)
		{
			global::TortaDor.Connection.BeaconConnection __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString copies the Java string. DoNotTransfer leaves the argument reference to the
			// caller that owns it.
			string locationName = JNIEnv.GetString (native_locationName, JniHandleOwnership.DoNotTransfer);
			// The write callback wrapper borrows the caller's reference in the same way as the
			// string before it.
			global::TortaDor.Connection.BeaconConnection.IWriteCallback writeCallback = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection.IWriteCallback> (native_writeCallback, JniHandleOwnership.DoNotTransfer);
			__this.WriteLocationName (locationName, writeCallback);
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection.CheckFirmwareCallback']"
		[Register ("com/dravovia/sdk/connection/BeaconConnection$CheckFirmwareCallback", "", "TortaDor.Connection.BeaconConnection/ICheckFirmwareCallbackInvoker")]
		public partial interface ICheckFirmwareCallback : IJavaObject {
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection.CheckFirmwareCallback']/method[@name='onBeaconNeedsUpdate' and count(parameter)=1 and parameter[1][@type='com.dravovia.sdk.cloud.model.Firmware']]"
			[Register ("onBeaconNeedsUpdate", "(Lcom/dravovia/sdk/cloud/model/Firmware;)V", "GetOnBeaconNeedsUpdate_Lcom_tortador_cloud_model_Firmware_Handler:TortaDor.Connection.BeaconConnection/ICheckFirmwareCallbackInvoker, Xamarin.Dravovia.Android")]
			void OnBeaconNeedsUpdate (global::TortaDor.Cloud.Model.Firmware firmware);
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection.CheckFirmwareCallback']/method[@name='onBeaconUpToDate' and count(parameter)=1 and parameter[1][@type='com.dravovia.sdk.cloud.model.Firmware']]"
			[Register ("onBeaconUpToDate", "(Lcom/dravovia/sdk/cloud/model/Firmware;)V", "GetOnBeaconUpToDate_Lcom_tortador_cloud_model_Firmware_Handler:TortaDor.Connection.BeaconConnection/ICheckFirmwareCallbackInvoker, Xamarin.Dravovia.Android")]
			void OnBeaconUpToDate (global::TortaDor.Cloud.Model.Firmware firmware);
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection.CheckFirmwareCallback']/method[@name='onError' and count(parameter)=1 and parameter[1][@type='com.dravovia.sdk.exception.DravoviaException']]"
			[Register ("onError", "(Lcom/dravovia/sdk/exception/DravoviaException;)V", "GetOnError_Lcom_tortador_exception_DravoviaException_Handler:TortaDor.Connection.BeaconConnection/ICheckFirmwareCallbackInvoker, Xamarin.Dravovia.Android")]
			void OnError (global::TortaDor.Exception.DravoviaException exception);
			
		}
		
		[global::Android.Runtime.Register ("com/dravovia/sdk/connection/BeaconConnection$CheckFirmwareCallback", DoNotGenerateAcw=true)]
		internal partial class ICheckFirmwareCallbackInvoker : global::Java.Lang.Object, ICheckFirmwareCallback {
			/// <summary>
			/// class_ref holds a global reference to the wrapped object's own runtime class. Each
			/// invoker instance has its own, released in Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// This static reference to the interface is used only for the instanceof test in
			/// Validate. It is resolved once, when the type is first touched.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/dravovia/sdk/connection/BeaconConnection$CheckFirmwareCallback");
			
			/// <summary>
			/// The static GetObject hides the base method so that a handle resolves to the
			/// interface, reusing an existing peer where the runtime has one.
			/// </summary>
			public static new ICheckFirmwareCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<ICheckFirmwareCallback> (handle, transfer);
			}

			/// <summary>
			/// Validate runs inside the base constructor call, so a wrong handle throws
			/// InvalidCastException before any wrapper state is set up. The message names the
			/// actual Java class of the instance.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.dravovia.sdk.connection.BeaconConnection.CheckFirmwareCallback"));
				return handle;
			}
			
			/// <summary>
			/// The global class reference is deleted before the base Dispose releases the object
			/// handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				// Zeroing the field makes a second Dispose skip DeleteGlobalRef instead of freeing
				// the same global reference twice.
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// The invoker reports the object's concrete class, so any nonvirtual lookup resolves
			/// against the real implementation and not the interface.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (ICheckFirmwareCallbackInvoker); }
			}
			
			/// <summary>
			/// Validate is applied to the handle before the base constructor takes it, so an
			/// invoker never wraps an object that fails the instanceof test.
			/// </summary>
			public ICheckFirmwareCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference, which is freed when the current native
				// frame ends.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				// It is promoted to a global reference so that it stays valid across calls for the
				// whole life of the invoker.
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				// The local copy is deleted straight away. Each construction otherwise leaves one
				// entry in the local reference table until the frame returns.
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_onBeaconNeedsUpdate_Lcom_tortador_cloud_model_Firmware_;
			#pragma warning disable 0169
			/// <summary>
			/// The handler delegate is cached statically. One instance serves every invoker, and it
			/// must stay reachable while Java can call it.
			/// </summary>
			static Delegate GetOnBeaconNeedsUpdate_Lcom_tortador_cloud_model_Firmware_Handler ()
			{
				if (cb_onBeaconNeedsUpdate_Lcom_tortador_cloud_model_Firmware_ == null)
					cb_onBeaconNeedsUpdate_Lcom_tortador_cloud_model_Firmware_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnBeaconNeedsUpdate_Lcom_tortador_cloud_model_Firmware_);
				return cb_onBeaconNeedsUpdate_Lcom_tortador_cloud_model_Firmware_;
			}

			/// <summary>
			/// Java calls this when its side of onBeaconNeedsUpdate reaches a managed implementer.
			/// Both the receiver and the firmware argument are borrowed references.
			/// </summary>
			static void n_OnBeaconNeedsUpdate_Lcom_tortador_cloud_model_Firmware_ (IntPtr jnienv, IntPtr native__this, IntPtr native_firmware)
			{
				global::TortaDor.Connection.BeaconConnection.ICheckFirmwareCallback __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection.ICheckFirmwareCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// The firmware handle belongs to the Java caller. DoNotTransfer keeps it alive for
				// the caller after this returns.
				global::TortaDor.Cloud.Model.Firmware firmware = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.Firmware> (native_firmware, JniHandleOwnership.DoNotTransfer);
				__this.OnBeaconNeedsUpdate (firmware);
			}
			#pragma warning restore 0169

			/// <summary>
			/// This field holds a per-instance method ID slot because IDs here would be resolved
			/// against the instance's own class_ref, not a shared class.
			/// </summary>
			IntPtr id_onBeaconNeedsUpdate_Lcom_tortador_cloud_model_Firmware_;
			static Delegate cb_onBeaconUpToDate_Lcom_tortador_cloud_model_Firmware_;
			#pragma warning disable 0169
			static Delegate GetOnBeaconUpToDate_Lcom_tortador_cloud_model_Firmware_Handler ()
			{
				if (cb_onBeaconUpToDate_Lcom_tortador_cloud_model_Firmware_ == null)
					cb_onBeaconUpToDate_Lcom_tortador_cloud_model_Firmware_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnBeaconUpToDate_Lcom_tortador_cloud_model_Firmware_);
				return cb_onBeaconUpToDate_Lcom_tortador_cloud_model_Firmware_;
			}

			/// <summary>
			/// This mirrors onBeaconNeedsUpdate for the up-to-date case. It takes the same borrowed
			/// firmware argument.
			/// </summary>
			static void n_OnBeaconUpToDate_Lcom_tortador_cloud_model_Firmware_ (IntPtr jnienv, IntPtr native__this, IntPtr native_firmware)
			{
				global::TortaDor.Connection.BeaconConnection.ICheckFirmwareCallback __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection.ICheckFirmwareCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::TortaDor.Cloud.Model.Firmware firmware = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.Firmware> (native_firmware, JniHandleOwnership.DoNotTransfer);
				__this.OnBeaconUpToDate (firmware);
			}
			#pragma warning restore 0169

			IntPtr id_onBeaconUpToDate_Lcom_tortador_cloud_model_Firmware_;
			static Delegate cb_onError_Lcom_tortador_exception_DravoviaException_;
			#pragma warning disable 0169
			static Delegate GetOnError_Lcom_tortador_exception_DravoviaException_Handler ()
			{
				if (cb_onError_Lcom_tortador_exception_DravoviaException_ == null)
					cb_onError_Lcom_tortador_exception_DravoviaException_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnError_Lcom_tortador_exception_DravoviaException_);
				return cb_onError_Lcom_tortador_exception_DravoviaException_;
			}

			/// <summary>
			/// The exception object arrives as a borrowed reference and is wrapped, not thrown.
			/// Reporting it is left to the managed OnError.
			/// </summary>
			static void n_OnError_Lcom_tortador_exception_DravoviaException_ (IntPtr jnienv, IntPtr native__this, IntPtr native_exception)
			{
				global::TortaDor.Connection.BeaconConnection.ICheckFirmwareCallback __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection.ICheckFirmwareCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::TortaDor.Exception.DravoviaException exception = global::Java.Lang.Object.GetObject<global::TortaDor.Exception.DravoviaException> (native_exception, JniHandleOwnership.DoNotTransfer);
				__this.OnError (exception);
			}
			#pragma warning restore 0169

			IntPtr id_onError_Lcom_tortador_exception_DravoviaException_;
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection.ConnectionCallback']"
		[Register ("com/dravovia/sdk/connection/BeaconConnection$ConnectionCallback", "", "TortaDor.Connection.BeaconConnection/IConnectionCallbackInvoker")]
		public partial interface IConnectionCallback : IJavaObject {
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection.ConnectionCallback']/method[@name='onAuthenticationError' and count(parameter)=1 and parameter[1][@type='com.dravovia.sdk.exception.DravoviaDeviceException']]"
			[Register ("onAuthenticationError", "(Lcom/dravovia/sdk/exception/DravoviaDeviceException;)V", "GetOnAuthenticationError_Lcom_tortador_exception_DravoviaDeviceException_Handler:TortaDor.Connection.BeaconConnection/IConnectionCallbackInvoker, Xamarin.Dravovia.Android")]
			void OnAuthenticationError (global::TortaDor.Exception.DravoviaDeviceException eValue);
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection.ConnectionCallback']/method[@name='onAuthorized' and count(parameter)=1 and parameter[1][@type='com.dravovia.sdk.cloud.model.BeaconInfo']]"
			[Register ("onAuthorized", "(Lcom/dravovia/sdk/cloud/model/BeaconInfo;)V", "GetOnAuthorized_Lcom_tortador_cloud_model_BeaconInfo_Handler:TortaDor.Connection.BeaconConnection/IConnectionCallbackInvoker, Xamarin.Dravovia.Android")]
			void OnAuthorized (global::TortaDor.Cloud.Model.BeaconInfo beaconInfo);
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection.ConnectionCallback']/method[@name='onConnected' and count(parameter)=1 and parameter[1][@type='com.dravovia.sdk.cloud.model.BeaconInfo']]"
			[Register ("onConnected", "(Lcom/dravovia/sdk/cloud/model/BeaconInfo;)V", "GetOnConnected_Lcom_tortador_cloud_model_BeaconInfo_Handler:TortaDor.Connection.BeaconConnection/IConnectionCallbackInvoker, Xamarin.Dravovia.Android")]
			void OnConnected (global::TortaDor.Cloud.Model.BeaconInfo beaconInfo);
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection.ConnectionCallback']/method[@name='onDisconnected' and count(parameter)=0]"
			[Register ("onDisconnected", "()V", "GetOnDisconnectedHandler:TortaDor.Connection.BeaconConnection/IConnectionCallbackInvoker, Xamarin.Dravovia.Android")]
			void OnDisconnected ();
			
		}
		
		[global::Android.Runtime.Register ("com/dravovia/sdk/connection/BeaconConnection$ConnectionCallback", DoNotGenerateAcw=true)]
		internal partial class IConnectionCallbackInvoker : global::Java.Lang.Object, IConnectionCallback {
			IntPtr class_ref;

			/// <summary>
			/// This is used only to check that a handle implements ConnectionCallback before it is
			/// wrapped.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/dravovia/sdk/connection/BeaconConnection$ConnectionCallback");
			
			public static new IConnectionCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IConnectionCallback> (handle, transfer);
			}

			/// <summary>
			/// Validate throws InvalidCastException for a handle whose object does not implement
			/// ConnectionCallback, so construction stops before the base constructor keeps it.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.dravovia.sdk.connection.BeaconConnection.ConnectionCallback"));
				return handle;
			}
			
			/// <summary>
			/// The global class reference is released before the base disposal and then zeroed, so
			/// a repeated Dispose does nothing here.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IConnectionCallbackInvoker); }
			}
			
			/// <summary>
			/// The runtime class of the wrapped object is kept as a global reference. Method IDs
			/// looked up later must come from that class to stay valid across calls.
			/// </summary>
			public IConnectionCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_onAuthenticationError_Lcom_tortador_exception_DravoviaDeviceException_;
			#pragma warning disable 0169
			static Delegate GetOnAuthenticationError_Lcom_tortador_exception_DravoviaDeviceException_Handler ()
			{
				if (cb_onAuthenticationError_Lcom_tortador_exception_DravoviaDeviceException_ == null)
					cb_onAuthenticationError_Lcom_tortador_exception_DravoviaDeviceException_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnAuthenticationError_Lcom_tortador_exception_DravoviaDeviceException_);
				return cb_onAuthenticationError_Lcom_tortador_exception_DravoviaDeviceException_;
			}

			/// <summary>
			/// The device exception is passed in as a borrowed reference and handed to the managed
			/// handler unchanged.
			/// </summary>
			static void n_OnAuthenticationError_Lcom_tortador_exception_DravoviaDeviceException_ (IntPtr jnienv, IntPtr native__this, IntPtr native_eValue)
			{
				global::TortaDor.Connection.BeaconConnection.IConnectionCallback __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection.IConnectionCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::TortaDor.Exception.DravoviaDeviceException eValue = global::Java.Lang.Object.GetObject<global::TortaDor.Exception.DravoviaDeviceException> (native_eValue, JniHandleOwnership.DoNotTransfer);
				__this.OnAuthenticationError (eValue);
			}
			#pragma warning restore 0169

			IntPtr id_onAuthenticationError_Lcom_tortador_exception_DravoviaDeviceException_;
			static Delegate cb_onAuthorized_Lcom_tortador_cloud_model_BeaconInfo_;
			#pragma warning disable 0169
			static Delegate GetOnAuthorized_Lcom_tortador_cloud_model_BeaconInfo_Handler ()
			{
				if (cb_onAuthorized_Lcom_tortador_cloud_model_BeaconInfo_ == null)
					cb_onAuthorized_Lcom_tortador_cloud_model_BeaconInfo_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnAuthorized_Lcom_tortador_cloud_model_BeaconInfo_);
				return cb_onAuthorized_Lcom_tortador_cloud_model_BeaconInfo_;
			}

			/// <summary>
			/// This is the entry for onAuthorized. The BeaconInfo argument stays owned by the Java
			/// caller.
			/// </summary>
			static void n_OnAuthorized_Lcom_tortador_cloud_model_BeaconInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_beaconInfo)
			{
				global::TortaDor.Connection.BeaconConnection.IConnectionCallback __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection.IConnectionCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::TortaDor.Cloud.Model.BeaconInfo beaconInfo = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfo> (native_beaconInfo, JniHandleOwnership.DoNotTransfer);
				__this.OnAuthorized (beaconInfo);
			}
			#pragma warning restore 0169

			IntPtr id_onAuthorized_Lcom_tortador_cloud_model_BeaconInfo_;
			static Delegate cb_onConnected_Lcom_tortador_cloud_model_BeaconInfo_;
			#pragma warning disable 0169
			static Delegate GetOnConnected_Lcom_tortador_cloud_model_BeaconInfo_Handler ()
			{
				if (cb_onConnected_Lcom_tortador_cloud_model_BeaconInfo_ == null)
					cb_onConnected_Lcom_tortador_cloud_model_BeaconInfo_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnConnected_Lcom_tortador_cloud_model_BeaconInfo_);
				return cb_onConnected_Lcom_tortador_cloud_model_BeaconInfo_;
			}

			/// <summary>
			/// This is the entry for onConnected. It receives the same kind of borrowed BeaconInfo
			/// argument as onAuthorized.
			/// </summary>
			static void n_OnConnected_Lcom_tortador_cloud_model_BeaconInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_beaconInfo)
			{
				global::TortaDor.Connection.BeaconConnection.IConnectionCallback __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection.IConnectionCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::TortaDor.Cloud.Model.BeaconInfo beaconInfo = global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.BeaconInfo> (native_beaconInfo, JniHandleOwnership.DoNotTransfer);
				__this.OnConnected (beaconInfo);
			}
			#pragma warning restore 0169

			IntPtr id_onConnected_Lcom_tortador_cloud_model_BeaconInfo_;
			static Delegate cb_onDisconnected;
			#pragma warning disable 0169
			static Delegate GetOnDisconnectedHandler ()
			{
				if (cb_onDisconnected == null)
					cb_onDisconnected = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnDisconnected);
				return cb_onDisconnected;
			}

			/// <summary>
			/// onDisconnected carries no arguments, so only the receiver is resolved before
			/// forwarding.
			/// </summary>
			static void n_OnDisconnected (IntPtr jnienv, IntPtr native__this)
			{
				global::TortaDor.Connection.BeaconConnection.IConnectionCallback __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection.IConnectionCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnDisconnected ();
			}
			#pragma warning restore 0169

			/// <summary>
			/// This is an instance field, not a static one, because the ID is looked up against
			/// this instance's class_ref, which can differ between invokers.
			/// </summary>
			IntPtr id_onDisconnected;
			/// <summary>
			/// This calls onDisconnected on the wrapped Java implementation, letting managed code
			/// drive a Java callback object.
			/// </summary>
			public void OnDisconnected ()
			{
				// The ID is resolved lazily against the concrete class held in class_ref, then
				// reused for later calls on the same invoker.
				if (id_onDisconnected == IntPtr.Zero)
					id_onDisconnected = JNIEnv.GetMethodID (class_ref, "onDisconnected", "()V");
				// This is a virtual call, so whichever Java class implements the interface
				// receives it.
				JNIEnv.CallVoidMethod (Handle, id_onDisconnected);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection.PropertyChanger']"
		[global::Android.Runtime.Register ("com/dravovia/sdk/connection/BeaconConnection$PropertyChanger", DoNotGenerateAcw=true)]
		public partial class PropertyChanger : global::Java.Lang.Object {
			/// <summary>
			/// This handle is separate from the outer class's. The new modifier hides the base
			/// field, so each wrapped Java class keeps its own cached handle.
			/// </summary>
			internal new static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					// The nested Java class is named with a dollar sign, which is how inner
					// classes are addressed in JNI.
					return JNIEnv.FindClass ("com/dravovia/sdk/connection/BeaconConnection$PropertyChanger", ref java_class_handle);
				}
			}

			/// <summary>
			/// This takes part in the same exact-type-versus-subclass dispatch rule used by the
			/// outer class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (PropertyChanger); }
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection.PropertyChanger']/constructor[@name='BeaconConnection.PropertyChanger' and count(parameter)=1 and parameter[1][@type='com.dravovia.sdk.connection.BeaconConnection']]"
			static IntPtr id_ctor_Lcom_tortador_connection_BeaconConnection_;
			/// <summary>
			/// This wraps an existing Java PropertyChanger. Ownership of the reference follows the
			/// transfer value.
			/// </summary>
			protected PropertyChanger (IntPtr javaReference, JniHandleOwnership transfer) : 
					base (javaReference, transfer)
			{
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection.PropertyChanger']/method[@name='commit' and count(parameter)=1 and parameter[1][@type='com.dravovia.sdk.connection.BeaconConnection.WriteCallback']]"
			static Delegate cb_commit_Lcom_tortador_connection_BeaconConnection_WriteCallback_;
			static IntPtr id_commit_Lcom_tortador_connection_BeaconConnection_WriteCallback_;
			#pragma warning disable 0169
			static Delegate GetCommit_Lcom_tortador_connection_BeaconConnection_WriteCallback_Handler ()
			{
				if (cb_commit_Lcom_tortador_connection_BeaconConnection_WriteCallback_ == null)
					cb_commit_Lcom_tortador_connection_BeaconConnection_WriteCallback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Commit_Lcom_tortador_connection_BeaconConnection_WriteCallback_);
				return cb_commit_Lcom_tortador_connection_BeaconConnection_WriteCallback_;
			}
			#pragma warning restore 0169
			/// <summary>
			/// This forwards commit from Java to a managed override, with the write callback
			/// borrowed for the call.
			/// </summary>
			static void n_Commit_Lcom_tortador_connection_BeaconConnection_WriteCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_writeCallback)
			{
				global::TortaDor.Connection.BeaconConnection.PropertyChanger __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection.PropertyChanger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::TortaDor.Connection.BeaconConnection.IWriteCallback writeCallback = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection.IWriteCallback> (native_writeCallback, JniHandleOwnership.DoNotTransfer);
				__this.Commit (writeCallback);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection.PropertyChanger']/method[@name='set' and count(parameter)=2 and parameter[1][@type='com.dravovia.sdk.connection.Property'] and parameter[2][@type='java.lang.Object']]"
			static Delegate cb_set_Lcom_tortador_connection_Property_Ljava_lang_Object_;
			static IntPtr id_set_Lcom_tortador_connection_Property_Ljava_lang_Object_;
			#pragma warning disable 0169
			static Delegate GetSet_Lcom_tortador_connection_Property_Ljava_lang_Object_Handler ()
			{
				if (cb_set_Lcom_tortador_connection_Property_Ljava_lang_Object_ == null)
					cb_set_Lcom_tortador_connection_Property_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Set_Lcom_tortador_connection_Property_Ljava_lang_Object_);
				return cb_set_Lcom_tortador_connection_Property_Ljava_lang_Object_;
			}
			#pragma warning restore 0169
			/// <summary>
			/// This forwards set from Java to a managed override. The property, the new value and
			/// the receiver are all borrowed references.
			/// </summary>
			static IntPtr n_Set_Lcom_tortador_connection_Property_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_property, IntPtr native_newValue)
			{
				global::TortaDor.Connection.BeaconConnection.PropertyChanger __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection.PropertyChanger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::TortaDor.Connection.IProperty property = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.IProperty> (native_property, JniHandleOwnership.DoNotTransfer);
				// The new value is taken as a plain Java object, so any Java type can pass here.
				// Whether it suits the property is not checked in this method.
				global::Java.Lang.Object newValue = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_newValue, JniHandleOwnership.DoNotTransfer);
				// The object returned by the managed Set goes back to Java as a new local
				// reference.
				IntPtr __ret = JNIEnv.ToLocalJniHandle ( __this.Set (property, newValue));
				return __ret;
			}

		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection.WriteCallback']"
		[Register ("com/dravovia/sdk/connection/BeaconConnection$WriteCallback", "", "TortaDor.Connection.BeaconConnection/IWriteCallbackInvoker")]
		public partial interface IWriteCallback : IJavaObject {
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection.WriteCallback']/method[@name='onError' and count(parameter)=1 and parameter[1][@type='com.dravovia.sdk.exception.DravoviaDeviceException']]"
			[Register ("onError", "(Lcom/dravovia/sdk/exception/DravoviaDeviceException;)V", "GetOnError_Lcom_tortador_exception_DravoviaDeviceException_Handler:TortaDor.Connection.BeaconConnection/IWriteCallbackInvoker, Xamarin.Dravovia.Android")]
			void OnError (global::TortaDor.Exception.DravoviaDeviceException exception);
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.dravovia.sdk.connection']/class[@name='BeaconConnection.WriteCallback']/method[@name='onSuccess' and count(parameter)=0]"
			[Register ("onSuccess", "()V", "GetOnSuccessHandler:TortaDor.Connection.BeaconConnection/IWriteCallbackInvoker, Xamarin.Dravovia.Android")]
			void OnSuccess ();
			
		}
		
		[global::Android.Runtime.Register ("com/dravovia/sdk/connection/BeaconConnection$WriteCallback", DoNotGenerateAcw=true)]
		internal partial class IWriteCallbackInvoker : global::Java.Lang.Object, IWriteCallback {
			IntPtr class_ref;

			static IntPtr java_class_ref = JNIEnv.FindClass ("com/dravovia/sdk/connection/BeaconConnection$WriteCallback");
			
			public static new IWriteCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IWriteCallback> (handle, transfer);
			}

			/// <summary>
			/// This throws InvalidCastException for a handle that does not implement WriteCallback,
			/// before the wrapper keeps it.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.dravovia.sdk.connection.BeaconConnection.WriteCallback"));
				return handle;
			}
			
			/// <summary>
			/// The global class reference is freed and the field zeroed before base disposal, which
			/// makes repeated disposal safe for this field.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (IWriteCallbackInvoker); }
			}
			
			/// <summary>
			/// The runtime class is captured as a global reference and its local reference freed
			/// straight away, as in the other invokers.
			/// </summary>
			public IWriteCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_onError_Lcom_tortador_exception_DravoviaDeviceException_;
			#pragma warning disable 0169
			static Delegate GetOnError_Lcom_tortador_exception_DravoviaDeviceException_Handler ()
			{
				if (cb_onError_Lcom_tortador_exception_DravoviaDeviceException_ == null)
					cb_onError_Lcom_tortador_exception_DravoviaDeviceException_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnError_Lcom_tortador_exception_DravoviaDeviceException_);
				return cb_onError_Lcom_tortador_exception_DravoviaDeviceException_;
			}

			/// <summary>
			/// The device exception is passed in borrowed and forwarded without being thrown.
			/// </summary>
			static void n_OnError_Lcom_tortador_exception_DravoviaDeviceException_ (IntPtr jnienv, IntPtr native__this, IntPtr native_exception)
			{
				global::TortaDor.Connection.BeaconConnection.IWriteCallback __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection.IWriteCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::TortaDor.Exception.DravoviaDeviceException exception = global::Java.Lang.Object.GetObject<global::TortaDor.Exception.DravoviaDeviceException> (native_exception, JniHandleOwnership.DoNotTransfer);
				__this.OnError (exception);
			}
			#pragma warning restore 0169

			IntPtr id_onError_Lcom_tortador_exception_DravoviaDeviceException_;
			static Delegate cb_onSuccess;
			#pragma warning disable 0169
			static Delegate GetOnSuccessHandler ()
			{
				if (cb_onSuccess == null)
					cb_onSuccess = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnSuccess);
				return cb_onSuccess;
			}

			/// <summary>
			/// Java calls this for onSuccess on a managed implementer. There is no argument, so
			/// only the receiver is resolved.
			/// </summary>
			static void n_OnSuccess (IntPtr jnienv, IntPtr native__this)
			{
				global::TortaDor.Connection.BeaconConnection.IWriteCallback __this = global::Java.Lang.Object.GetObject<global::TortaDor.Connection.BeaconConnection.IWriteCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnSuccess ();
			}
			#pragma warning restore 0169

			/// <summary>
			/// This is a per-instance slot for the onSuccess method ID, resolved against this
			/// invoker's class_ref.
			/// </summary>
			IntPtr id_onSuccess;
			/// <summary>
			/// This calls onSuccess on the wrapped Java callback, so managed code can signal
			/// success to a Java implementer.
			/// </summary>
			public void OnSuccess ()
			{
				if (id_onSuccess == IntPtr.Zero)
					id_onSuccess = JNIEnv.GetMethodID (class_ref, "onSuccess", "()V");
				// A virtual call reaches the Java class that actually implements WriteCallback.
				JNIEnv.CallVoidMethod (Handle, id_onSuccess);
			}
		}

	}
}
