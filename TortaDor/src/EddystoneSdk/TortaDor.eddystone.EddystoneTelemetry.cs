using System;
using Android.Runtime;

namespace TortaDor.EddystoneSdk
{
  [Register ("com/estimote/sdk/eddystone/EddystoneTelemetry", DoNotGenerateAcw = true)]
  public partial class EddystoneTelemetry : Java.Lang.Object, Android.OS.IParcelable
  {
    /// <summary>
    /// IDs are cached on first use, like in Eddystone; zero means not yet resolved.
    /// </summary>
    static IntPtr CREATOR_jfieldId;
    static IntPtr batteryVoltage_jfieldId;
    static IntPtr packetCounter_jfieldId;
    static IntPtr temperature_jfieldId;
    static IntPtr uptimeMillis_jfieldId;
    internal static IntPtr java_class_handle;
    /// <summary>
    /// Constructor ID declared but never resolved here; instances come only from Java through the
    /// protected constructor.
    /// </summary>
    static IntPtr id_ctor_IDJJ;
    static Delegate cb_describeContents;
    static IntPtr id_describeContents;
    static Delegate cb_writeToParcel_Landroid_os_Parcel_I;
    static IntPtr id_writeToParcel_Landroid_os_Parcel_I;

    protected EddystoneTelemetry (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
    {
    }

    [Register ("CREATOR")]
    public static Android.OS.IParcelableCreator Creator {
      get {
        if (CREATOR_jfieldId == IntPtr.Zero)
          CREATOR_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CREATOR", "Landroid/os/Parcelable$Creator;");
        IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CREATOR_jfieldId);
        return Java.Lang.Object.GetObject<Android.OS.IParcelableCreator> (__ret, JniHandleOwnership.TransferLocalRef);
      }
    }

    [Register ("batteryVoltage")]
    public int BatteryVoltage {
      get {
        if (batteryVoltage_jfieldId == IntPtr.Zero)
          batteryVoltage_jfieldId = JNIEnv.GetFieldID (class_ref, "batteryVoltage", "I");
        return JNIEnv.GetIntField (Handle, batteryVoltage_jfieldId);
      }
      set {
        if (batteryVoltage_jfieldId == IntPtr.Zero)
          batteryVoltage_jfieldId = JNIEnv.GetFieldID (class_ref, "batteryVoltage", "I");
        try {
          JNIEnv.SetField (Handle, batteryVoltage_jfieldId, value);
        } finally {
        }
      }
    }

    /// <summary>
    /// Java long ("J") maps to a 64-bit C# long, so values pass through without narrowing.
    /// </summary>
    [Register ("packetCounter")]
    public long PacketCounter {
      get {
        if (packetCounter_jfieldId == IntPtr.Zero)
          packetCounter_jfieldId = JNIEnv.GetFieldID (class_ref, "packetCounter", "J");
        return JNIEnv.GetLongField (Handle, packetCounter_jfieldId);
      }
      set {
        if (packetCounter_jfieldId == IntPtr.Zero)
          packetCounter_jfieldId = JNIEnv.GetFieldID (class_ref, "packetCounter", "J");
        try {
          JNIEnv.SetField (Handle, packetCounter_jfieldId, value);
        } finally {
        }
      }
    }

    /// <summary>
    /// JNI signature "D" is a Java double; a wrong signature in GetFieldID fails at runtime, not at
    /// compile time.
    /// </summary>
    [Register ("temperature")]
    public double Temperature {
      get {
        if (temperature_jfieldId == IntPtr.Zero)
          temperature_jfieldId = JNIEnv.GetFieldID (class_ref, "temperature", "D");
        return JNIEnv.GetDoubleField (Handle, temperature_jfieldId);
      }
      set {
        if (temperature_jfieldId == IntPtr.Zero)
          temperature_jfieldId = JNIEnv.GetFieldID (class_ref, "temperature", "D");
        try {
          JNIEnv.SetField (Handle, temperature_jfieldId, value);
        } finally {
        }
      }
    }

    [Register ("uptimeMillis")]
    public long UptimeMillis {
      get {
        if (uptimeMillis_jfieldId == IntPtr.Zero)
          uptimeMillis_jfieldId = JNIEnv.GetFieldID (class_ref, "uptimeMillis", "J");
        return JNIEnv.GetLongField (Handle, uptimeMillis_jfieldId);
      }
      set {
        if (uptimeMillis_jfieldId == IntPtr.Zero)
          uptimeMillis_jfieldId = JNIEnv.GetFieldID (class_ref, "uptimeMillis", "J");
        try {
          JNIEnv.SetField (Handle, uptimeMillis_jfieldId, value);
        } finally {
        }
      }
    }

    internal static IntPtr class_ref {
      get {
        // The cached global class reference is kept in java_class_handle after the first lookup.
        return JNIEnv.FindClass ("com/estimote/sdk/eddystone/EddystoneTelemetry", ref java_class_handle);
      }
    }

    protected override IntPtr ThresholdClass {
      get { return class_ref; }
    }

    protected override Type ThresholdType {
      get { return typeof (EddystoneTelemetry); }
    }

    static Delegate GetDescribeContentsHandler ()
    {
      if (cb_describeContents == null)
        cb_describeContents = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_DescribeContents);
      return cb_describeContents;
    }

    static int n_DescribeContents (IntPtr jnienv, IntPtr native__this)
    {
      EddystoneTelemetry __this = Java.Lang.Object.GetObject<EddystoneTelemetry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      return __this.DescribeContents ();
    }

    [Register ("describeContents", "()I", "GetDescribeContentsHandler")]
    public virtual int DescribeContents ()
    {
      if (id_describeContents == IntPtr.Zero)
        id_describeContents = JNIEnv.GetMethodID (class_ref, "describeContents", "()I");
      try {
        // A nonvirtual call for managed subclasses stops a managed override of DescribeContents
        // from calling itself through Java.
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
    /// Called from Java for managed subclasses; the parcel stays owned by Java.
    /// </summary>
    static void n_WriteToParcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, IntPtr native_dest, int native_flags)
    {
      EddystoneTelemetry __this = Java.Lang.Object.GetObject<EddystoneTelemetry> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
      Android.OS.Parcel dest = Java.Lang.Object.GetObject<Android.OS.Parcel> (native_dest, JniHandleOwnership.DoNotTransfer);
      Android.OS.ParcelableWriteFlags flags = (Android.OS.ParcelableWriteFlags) native_flags;
      __this.WriteToParcel (dest, flags);
    }
  }
}
