using System;
using Android.Runtime;

namespace TortaDor.Exception
{
	[Register ("com/estimote/sdk/exception/EstimoteDeviceException", DoNotGenerateAcw = true)]
	public class EstimoteDeviceException : EstimoteException
	{
		/// <summary>
		/// Error codes are negative; -1, -2 and -3 are the only values defined here.
		/// </summary>
		[Register ("ERROR_CODE_BEACON_CONNECTION_FAILED")]
		public const int ErrorCodeBeaconConnectionFailed = -2;

		[Register ("ERROR_CODE_BEACON_NOT_AUTHORIZED")]
		public const int ErrorCodeBeaconNotAuthorized = -1;

		[Register ("ERROR_CODE_SERVER_GENERIC")]
		public const int ErrorCodeServerGeneric = -3;

		static IntPtr errorCode_jfieldId;
		internal static IntPtr java_class_handle;
		static IntPtr id_ctor_I;
		static IntPtr id_ctor_ILjava_lang_String_;
		static IntPtr id_ctor_ILjava_lang_Exception_;

		/// <summary>
		/// Only the runtime builds instances through this constructor; the constructor IDs above
		/// are declared but not used here.
		/// </summary>
		protected EstimoteDeviceException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register ("errorCode")]
		public int ErrorCode {
			get {
				if (errorCode_jfieldId == IntPtr.Zero)
					errorCode_jfieldId = JNIEnv.GetFieldID (class_ref, "errorCode", "I");
				// Reads the Java field directly each time, so changes made on the Java side are
				// seen.
				return JNIEnv.GetIntField (Handle, errorCode_jfieldId);
			}
			set {
				if (errorCode_jfieldId == IntPtr.Zero)
					errorCode_jfieldId = JNIEnv.GetFieldID (class_ref, "errorCode", "I");
				try {
					JNIEnv.SetField (Handle, errorCode_jfieldId, value);
				} finally {
				}
			}
		}

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/estimote/sdk/exception/EstimoteDeviceException", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return typeof (EstimoteDeviceException); }
		}
	}
}
