#pragma warning disable 1591

namespace TortaDor.Connection {
	[Android.Runtime.Register ("com/estimote/sdk/connection/Property$Callback", "", "TortaDor.Connection.IPropertyCallbackInvoker")]
	public partial interface IPropertyCallback : Android.Runtime.IJavaObject, System.IDisposable {
		/// <summary>
		/// Bound to the Java method onFailure with signature ()V; the handler string names the
		/// invoker method that routes Java calls to this member.
		/// </summary>
		[Android.Runtime.Register ("onFailure", "()V", "GetOnFailureHandler:TortaDor.Connection.IPropertyCallbackInvoker, Xamarin.Estimote.Android")]
		void OnFailure ();

		/// <summary>
		/// Receives a Java.Lang.Object because the Java signature takes java.lang.Object; callers
		/// must cast it to the property's actual type.
		/// </summary>
		[Android.Runtime.Register ("onValueReceived", "(Ljava/lang/Object;)V", "GetOnValueReceived_Ljava_lang_Object_Handler:TortaDor.Connection.IPropertyCallbackInvoker, Xamarin.Estimote.Android")]
		void OnValueReceived (Java.Lang.Object value);
	}
}
