using System;
using System.Text;
using Android.Runtime;
using Java.Interop;
using Java.Lang;


namespace TortaDor.Cloud.Model
{
	/// <summary>
	/// Managed binding for the Java enum of casing colours. Each constant carries a text name,
	/// which is exposed as Text.
	/// </summary>
	[global::Android.Runtime.Register ("com/dravovia/sdk/cloud/model/Color", DoNotGenerateAcw=true)]
	public sealed class Color : global::Java.Lang.Enum
	{
		static IntPtr BLUEBERRY_PIE_jfieldId;

		[Register ("BLUEBERRY_PIE")]
		public static global::TortaDor.Cloud.Model.Color BlueberryPie {
			get {
				// The static field ID is cached after the first lookup. A zero value forces the
				// lookup again.
				if (BLUEBERRY_PIE_jfieldId == IntPtr.Zero)
					BLUEBERRY_PIE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "BLUEBERRY_PIE", "Lcom/dravovia/sdk/cloud/model/Color;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, BLUEBERRY_PIE_jfieldId);
				// The local reference from the field read is handed to GetObject, which wraps and
				// releases it.
				return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.Color> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr CANDY_FLOSS_jfieldId;

		[Register ("CANDY_FLOSS")]
		public static global::TortaDor.Cloud.Model.Color CandyFloss {
			get {
				if (CANDY_FLOSS_jfieldId == IntPtr.Zero)
					CANDY_FLOSS_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "CANDY_FLOSS", "Lcom/dravovia/sdk/cloud/model/Color;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, CANDY_FLOSS_jfieldId);
				return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.Color> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr ICY_MARSHMALLOW_jfieldId;

		[Register ("ICY_MARSHMALLOW")]
		public static global::TortaDor.Cloud.Model.Color IcyMarshmallow {
			get {
				if (ICY_MARSHMALLOW_jfieldId == IntPtr.Zero)
					ICY_MARSHMALLOW_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ICY_MARSHMALLOW", "Lcom/dravovia/sdk/cloud/model/Color;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, ICY_MARSHMALLOW_jfieldId);
				return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.Color> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr LEMON_TART_jfieldId;

		[Register ("LEMON_TART")]
		public static global::TortaDor.Cloud.Model.Color LemonTart {
			get {
				if (LEMON_TART_jfieldId == IntPtr.Zero)
					LEMON_TART_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LEMON_TART", "Lcom/dravovia/sdk/cloud/model/Color;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LEMON_TART_jfieldId);
				return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.Color> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr LIQUORICE_SWIRL_jfieldId;

		[Register ("LIQUORICE_SWIRL")]
		public static global::TortaDor.Cloud.Model.Color LiquoriceSwirl {
			get {
				if (LIQUORICE_SWIRL_jfieldId == IntPtr.Zero)
					LIQUORICE_SWIRL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "LIQUORICE_SWIRL", "Lcom/dravovia/sdk/cloud/model/Color;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, LIQUORICE_SWIRL_jfieldId);
				return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.Color> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr MINT_COCKTAIL_jfieldId;

		[Register ("MINT_COCKTAIL")]
		public static global::TortaDor.Cloud.Model.Color MintCocktail {
			get {
				if (MINT_COCKTAIL_jfieldId == IntPtr.Zero)
					MINT_COCKTAIL_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MINT_COCKTAIL", "Lcom/dravovia/sdk/cloud/model/Color;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, MINT_COCKTAIL_jfieldId);
				return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.Color> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr SWEET_BEETROOT_jfieldId;

		[Register ("SWEET_BEETROOT")]
		public static global::TortaDor.Cloud.Model.Color SweetBeetroot {
			get {
				if (SWEET_BEETROOT_jfieldId == IntPtr.Zero)
					SWEET_BEETROOT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "SWEET_BEETROOT", "Lcom/dravovia/sdk/cloud/model/Color;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, SWEET_BEETROOT_jfieldId);
				return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.Color> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr TRANSPARENT_jfieldId;

		[Register ("TRANSPARENT")]
		public static global::TortaDor.Cloud.Model.Color Transparent {
			get {
				if (TRANSPARENT_jfieldId == IntPtr.Zero)
					TRANSPARENT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "TRANSPARENT", "Lcom/dravovia/sdk/cloud/model/Color;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, TRANSPARENT_jfieldId);
				return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.Color> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr UNKNOWN_jfieldId;

		[Register ("UNKNOWN")]
		public static global::TortaDor.Cloud.Model.Color Unknown {
			get {
				if (UNKNOWN_jfieldId == IntPtr.Zero)
					UNKNOWN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "UNKNOWN", "Lcom/dravovia/sdk/cloud/model/Color;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, UNKNOWN_jfieldId);
				return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.Color> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr VANILLA_JELLO_jfieldId;

		[Register ("VANILLA_JELLO")]
		public static global::TortaDor.Cloud.Model.Color VanillaJello {
			get {
				if (VANILLA_JELLO_jfieldId == IntPtr.Zero)
					VANILLA_JELLO_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "VANILLA_JELLO", "Lcom/dravovia/sdk/cloud/model/Color;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, VANILLA_JELLO_jfieldId);
				return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.Color> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		static IntPtr WHITE_jfieldId;

		[Register ("WHITE")]
		public static global::TortaDor.Cloud.Model.Color White {
			get {
				if (WHITE_jfieldId == IntPtr.Zero)
					WHITE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "WHITE", "Lcom/dravovia/sdk/cloud/model/Color;");
				IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, WHITE_jfieldId);
				return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.Color> (__ret, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cached JNI field ID for the instance field text, declared as a java.lang.String.
		/// </summary>
		static IntPtr text_jfieldId;

		[Register ("text")]
		public string Text {
			get {
				if (text_jfieldId == IntPtr.Zero)
					text_jfieldId = JNIEnv.GetFieldID (class_ref, "text", "Ljava/lang/String;");
				IntPtr __ret = JNIEnv.GetObjectField (Handle, text_jfieldId);
				// Converts the Java string to a managed string, with ownership of the local
				// reference transferred.
				return JNIEnv.GetString (__ret, JniHandleOwnership.TransferLocalRef);
			}
			// Assigning Text changes the shared Java enum constant, so the new name is seen
			// everywhere that colour is used.
			set {
				if (text_jfieldId == IntPtr.Zero)
					text_jfieldId = JNIEnv.GetFieldID (class_ref, "text", "Ljava/lang/String;");
				// A Java string is created from the value and must be freed once the field is set.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JNIEnv.SetField (Handle, text_jfieldId, native_value);
				} finally {
					// Deleting the local reference in finally keeps JNI local references from
					// piling up, even when SetField throws.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}


		internal static IntPtr java_class_handle;
		/// <summary>
		/// The class handle is resolved once and cached for all members of Color.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/dravovia/sdk/cloud/model/Color", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Color); }
		}

		/// <summary>
		/// Runtime-only constructor for wrapping existing Java references.
		/// </summary>
		internal Color (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		static IntPtr id_fromString_Ljava_lang_String_;
		/// <summary>
		/// Looks up a colour by its text through the Java fromString method. Matching rules and the
		/// result for unmatched text are those of the Java side.
		/// </summary>
		[Register ("fromString", "(Ljava/lang/String;)Lcom/dravovia/sdk/cloud/model/Color;", "")]
		public static unsafe global::TortaDor.Cloud.Model.Color FromString (string p0)
		{
			if (id_fromString_Ljava_lang_String_ == IntPtr.Zero)
				id_fromString_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "fromString", "(Ljava/lang/String;)Lcom/dravovia/sdk/cloud/model/Color;");
			// The managed argument is turned into a Java string before the call. It is released in
			// finally, whether the call returns or throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				IntPtr __ret = JNIEnv.CallStaticObjectMethod  (class_ref, id_fromString_Ljava_lang_String_, __args);
				// The returned Java reference, if any, is wrapped and its local reference released
				// by GetObject.
				return global::Java.Lang.Object.GetObject<global::TortaDor.Cloud.Model.Color> (__ret, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_valueOf_Ljava_lang_String_;
		static IntPtr id_values;
		[Register ("values", "()[Lcom/dravovia/sdk/cloud/model/Color;", "")]
		public static unsafe global::TortaDor.Cloud.Model.Color[] Values ()
		{
			if (id_values == IntPtr.Zero)
				id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/dravovia/sdk/cloud/model/Color;");
			try {
				// Returns a managed copy of all colour constants in Java declaration order.
				return (global::TortaDor.Cloud.Model.Color[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::TortaDor.Cloud.Model.Color));
			} finally {
			}
		}

	}
}
