using System;
using Android.Runtime;

namespace TortaDor.EddystoneSdk {
  [Register ("com/estimote/sdk/eddystone/Eddystone", DoNotGenerateAcw = true)]
  public partial class Eddystone : Java.Lang.Object, Android.OS.IParcelable
  {
    /// <summary>
    /// Field and method IDs are looked up lazily on first use and cached for the life of the
    /// process; zero means not yet resolved.
    /// </summary>
    static IntPtr CREATOR_jfieldId;
    static IntPtr calibratedTxPower_jfieldId;
    static IntPtr instance_jfieldId;
    static IntPtr macAddress_jfieldId;
    static IntPtr namespace_jfieldId;
    static IntPtr rssi_jfieldId;
    static IntPtr telemetry_jfieldId;
    static IntPtr telemetryLastSeenMillis_jfieldId;
    static IntPtr url_jfieldId;
    internal static IntPtr java_class_handle;
    /// <summary>
    /// Constructor ID is declared but never resolved here, so no public constructor exists in this
    /// part of the class.
    /// </summary>
    static IntPtr id_ctor_Lcom_tortador_MacAddress_IILjava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_Long_Lcom_tortador_eddystone_EddystoneTelemetry_;
    static Delegate cb_isUid;
    static IntPtr id_isUid;
    static Delegate cb_isUrl;
    static IntPtr id_isUrl;
    static Delegate cb_describeContents;
    static IntPtr id_describeContents;
    static Delegate cb_writeToParcel_Landroid_os_Parcel_I;
    static IntPtr id_writeToParcel_Landroid_os_Parcel_I;

    /// <summary>
    /// Used by the runtime to wrap an existing Java object; transfer says whether this wrapper
    /// takes over the given reference.
    /// </summary>
    protected Eddystone (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
    {
    }

    /// <summary>
    /// Static field, so it is read through class_ref rather than an instance handle.
    /// </summary>
    [Register ("CREATOR")]
    public static Android.OS.IParcelableCreator Creator {
      get {
        if (CREATOR_jfieldId == IntPtr.Zero)
          CREATOR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CREATOR", "Landroid/os/Parcelable$Creator;");
        IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CREATOR_jfieldId);
        // TransferLocalRef hands the local reference to the wrapper, so it must not be deleted
        // again here.
        return Java.Lang.Object.GetObject<Android.OS.IParcelableCreator> (__ret, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register ("calibratedTxPower")]
    public int CalibratedTxPower {
      get {
        if (calibratedTxPower_jfieldId == IntPtr.Zero)
          calibratedTxPower_jfieldId = JNIEnv.GetFieldID (class_ref, "calibratedTxPower", "I");
        return JNIEnv.GetIntField (Handle, calibratedTxPower_jfieldId);
      }
      set {
        if (calibratedTxPower_jfieldId == IntPtr.Zero)
          calibratedTxPower_jfieldId = JNIEnv.GetFieldID (class_ref, "calibratedTxPower", "I");
        // The empty try/finally has no cleanup because an int needs no JNI reference.
        try {
          JNIEnv.SetField (Handle, calibratedTxPower_jfieldId, value);
        } finally {
        }
      }
    }

    [Register ("instance")]
    public string Instance {
      get {
        if (instance_jfieldId == IntPtr.Zero)
          instance_jfieldId = JNIEnv.GetFieldID (class_ref, "instance", "Ljava/lang/String;");
        IntPtr __ret = JNIEnv.GetObjectField (Handle, instance_jfieldId);
        return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
      }
      set {
        if (instance_jfieldId == IntPtr.Zero)
          instance_jfieldId = JNIEnv.GetFieldID (class_ref, "instance", "Ljava/lang/String;");
        // Each string set creates a new Java string local reference, which the finally deletes
        // even if SetField throws, so repeated sets do not exhaust the local reference table.
        IntPtr native_value = JNIEnv.NewString (value);
        try {
          JNIEnv.SetField (Handle, instance_jfieldId, native_value);
        } finally {
          JNIEnv.DeleteLocalRef (native_value);
        }
      }
    }

    [Register ("macAddress")]
    public MacAddress MacAddress {
      get {
        if (macAddress_jfieldId == IntPtr.Zero)
          macAddress_jfieldId = JNIEnv.GetFieldID (class_ref, "macAddress", "Lcom/estimote/sdk/MacAddress;");
        IntPtr __ret = JNIEnv.GetObjectField (Handle, macAddress_jfieldId);
        return Java.Lang.Object.GetObject<MacAddress> (__ret, JniHandleOwnership.TransferLocalRef);
      }
      set {
        if (macAddress_jfieldId == IntPtr.Zero)
          macAddress_jfieldId = JNIEnv.GetFieldID (class_ref, "macAddress", "Lcom/estimote/sdk/MacAddress;");
        // A null value gives a zero handle, which stores Java null in the field.
        IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
        try {
          JNIEnv.SetField (Handle, macAddress_jfieldId, native_value);
        } finally {
          JNIEnv.DeleteLocalRef (native_value);
        }
      }
    }

    [Register ("namespace")]
    public string Namespace {
      get {
        if (namespace_jfieldId == IntPtr.Zero)
          namespace_jfieldId = JNIEnv.GetFieldID (class_ref, "namespace", "Ljava/lang/String;");
        IntPtr __ret = JNIEnv.GetObjectField (Handle, namespace_jfieldId);
        return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
      }
      set {
        if (namespace_jfieldId == IntPtr.Zero)
          namespace_jfieldId = JNIEnv.GetFieldID (class_ref, "namespace", "Ljava/lang/String;");
        IntPtr native_value = JNIEnv.NewString (value);
        try {
          JNIEnv.SetField (Handle, namespace_jfieldId, native_value);
        } finally {
          JNIEnv.DeleteLocalRef (native_value);
        }
      }
    }

    [Register ("rssi")]
    public int Rssi {
      get {
        if (rssi_jfieldId == IntPtr.Zero)
          rssi_jfieldId = JNIEnv.GetFieldID (class_ref, "rssi", "I");
        return JNIEnv.GetIntField (Handle, rssi_jfieldId);
      }
      set {
        if (rssi_jfieldId == IntPtr.Zero)
          rssi_jfieldId = JNIEnv.GetFieldID (class_ref, "rssi", "I");
        try {
          JNIEnv.SetField (Handle, rssi_jfieldId, value);
        } finally {
        }
      }
    }

    [Register ("telemetry")]
    public EddystoneTelemetry Telemetry {
      get {
        if (telemetry_jfieldId == IntPtr.Zero)
          telemetry_jfieldId = JNIEnv.GetFieldID (class_ref, "telemetry", "Lcom/estimote/sdk/eddystone/EddystoneTelemetry;");
        IntPtr __ret = JNIEnv.GetObjectField (Handle, telemetry_jfieldId);
        return Java.Lang.Object.GetObject<EddystoneTelemetry> (__ret, JniHandleOwnership.TransferLocalRef);
      }
      set {
        if (telemetry_jfieldId == IntPtr.Zero)
          telemetry_jfieldId = JNIEnv.GetFieldID (class_ref, "telemetry", "Lcom/estimote/sdk/eddystone/EddystoneTelemetry;");
        IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
        try {
          JNIEnv.SetField (Handle, telemetry_jfieldId, native_value);
        } finally {
          JNIEnv.DeleteLocalRef (native_value);
        }
      }
    }

    /// <summary>
    /// Boxed Java Long, not long, because the Java field can hold null; callers must check for null
    /// before reading its value.
    /// </summary>
    [Register ("telemetryLastSeenMillis")]
    public Java.Lang.Long TelemetryLastSeenMillis {
      get {
        if (telemetryLastSeenMillis_jfieldId == IntPtr.Zero)
          telemetryLastSeenMillis_jfieldId = JNIEnv.GetFieldID (class_ref, "telemetryLastSeenMillis", "Ljava/lang/Long;");
        IntPtr __ret = JNIEnv.GetObjectField (Handle, telemetryLastSeenMillis_jfieldId);
        return Java.Lang.Object.GetObject<Java.Lang.Long> (__ret, JniHandleOwnership.TransferLocalRef);
      }
      set {
        if (telemetryLastSeenMillis_jfieldId == IntPtr.Zero)
          telemetryLastSeenMillis_jfieldId = JNIEnv.GetFieldID (class_ref, "telemetryLastSeenMillis", "Ljava/lang/Long;");
        IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
        try {
          JNIEnv.SetField (Handle, telemetryLastSeenMillis_jfieldId, native_value);
        } finally {
          JNIEnv.DeleteLocalRef (native_value);
        }
      }
    }

    [Register ("url")]
    public string Url {
      get {
        if (url_jfieldId == IntPtr.Zero)
          url_jfieldId = JNIEnv.GetFieldID (class_ref, "url", "Ljava/lang/String;");
        IntPtr __ret = JNIEnv.GetObjectField (Handle, url_jfieldId);
        return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
      }
      set {
        if (url_jfieldId == IntPtr.Zero)
          url_jfieldId = JNIEnv.GetFieldID (class_ref, "url", "Ljava/lang/String;");
        IntPtr native_value = JNIEnv.NewString (value);
        try {
          JNIEnv.SetField (Handle, url_jfieldId, native_value);
        } finally {
          JNIEnv.DeleteLocalRef (native_value);
        }
      }
    }

    /// <summary>
    /// FindClass caches the global class reference in java_class_handle, so later calls skip the
    /// lookup.
    /// </summary>
    internal static IntPtr class_ref {
      get {
        return JNIEnv.FindClass ("com/estimote/sdk/eddystone/Eddystone", ref java_class_handle);
      }
    }

    /// <summary>
    /// ThresholdClass and ThresholdType tell the runtime where Java dispatch stops and managed
    /// overrides begin.
    /// </summary>
    protected override IntPtr ThresholdClass {
      get { return class_ref; }
    }

    protected override Type ThresholdType {
      get { return typeof (Eddystone); }
    }

    /// <summary>
    /// The delegate is created once and cached so the runtime registers the same callback each time
    /// Java calls a managed override.
    /// </summary>
    static Delegate GetIsUidHandler ()
    {
      if (cb_isUid == null)
        cb_isUid = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsUid);
      return cb_isUid;
    }

    /// <summary>
    /// Entry point from Java; DoNotTransfer because Java still owns native__this and the wrapper
    /// must not free it.
    /// </summary>
    static bool n_IsUid (IntPtr jnienv, IntPtr native__this)
    {
      Eddystone __this = Java.Lang.Object.GetObject<Eddystone> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      return __this.IsUid;
    }

    public virtual bool IsUid {
      [Register ("isUid", "()Z", "GetIsUidHandler")]
      get {
        if (id_isUid == IntPtr.Zero)
          id_isUid = JNIEnv.GetMethodID (class_ref, "isUid", "()Z");
        try {
          // For this exact type, a virtual call lets Java pick the method; for a managed subclass,
          // a nonvirtual call reaches the Java base method and avoids looping back into the
          // managed override.
          if (GetType () == ThresholdType)
            return JNIEnv.CallBooleanMethod (Handle, id_isUid);
          // The method ID is looked up on every call in this branch rather than cached.
          return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isUid", "()Z"));
        } finally {
        }
      }
    }

    static Delegate GetIsUrlHandler ()
    {
      if (cb_isUrl == null)
        cb_isUrl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsUrl);
      return cb_isUrl;
    }

    static bool n_IsUrl (IntPtr jnienv, IntPtr native__this)
    {
      Eddystone __this = Java.Lang.Object.GetObject<Eddystone> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      return __this.IsUrl;
    }

    public virtual bool IsUrl {
      [Register ("isUrl", "()Z", "GetIsUrlHandler")]
      get {
        if (id_isUrl == IntPtr.Zero)
          id_isUrl = JNIEnv.GetMethodID (class_ref, "isUrl", "()Z");
        try {
          if (GetType () == ThresholdType)
            return JNIEnv.CallBooleanMethod (Handle, id_isUrl);
          return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isUrl", "()Z"));
        } finally {
        }
      }
    }

    static Delegate GetDescribeContentsHandler ()
    {
      if (cb_describeContents == null)
        cb_describeContents = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_DescribeContents);
      return cb_describeContents;
    }

    static int n_DescribeContents (IntPtr jnienv, IntPtr native__this)
    {
      Eddystone __this = Java.Lang.Object.GetObject<Eddystone> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      return __this.DescribeContents ();
    }

    [Register ("describeContents", "()I", "GetDescribeContentsHandler")]
    public virtual int DescribeContents ()
    {
      if (id_describeContents == IntPtr.Zero)
        id_describeContents = JNIEnv.GetMethodID (class_ref, "describeContents", "()I");
      try {
        if (GetType () == ThresholdType)
          return JNIEnv.CallIntMethod (Handle, id_describeContents);
        return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "describeContents", "()I"));
      } finally {
      }
    }

    static Delegate GetWriteToParcel_Landroid_os_Parcel_IHandler ()
    {
      if (cb_writeToParcel_Landroid_os_Parcel_I == null)
        cb_writeToParcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_WriteToParcel_Landroid_os_Parcel_I);
      return cb_writeToParcel_Landroid_os_Parcel_I;
    }

    /// <summary>
    /// The int flags from Java are cast straight to the managed enum without range checks.
    /// </summary>
    static void n_WriteToParcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, IntPtr native_dest, int native_flags)
    {
      Eddystone __this = Java.Lang.Object.GetObject<Eddystone> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      // The parcel belongs to the Java caller, so the wrapper takes no ownership of it.
      Android.OS.Parcel dest = Java.Lang.Object.GetObject<Android.OS.Parcel> (native_dest, JniHandleOwnership.DoNotTransfer);
      Android.OS.ParcelableWriteFlags flags = (Android.OS.ParcelableWriteFlags) native_flags;
      __this.WriteToParcel (dest, flags);
    }
  }
}
