using System;
using Android.Runtime;
using System.Runtime.CompilerServices;

namespace Com.Evsanix.Base.Util {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.evsanix.base.util']/interface[@name='Observer']"
	[Register ("com/evsanix/base/util/Observer", "", "Com.Evsanix.Base.Util.IObserverInvoker")]
	[Java.Interop.JavaTypeParameters (new string [] { "T" })]
	public interface IObserver : IJavaObject {
		#region Methods

		// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.base.util']/interface[@name='Observer']/method[@name='onChange' and count(parameter)=2 and parameter[1][@type='T'] and parameter[2][@type='T']]"
		[Register ("onChange", "(Ljava/lang/Object;Ljava/lang/Object;)V", "GetOnChange_Ljava_lang_Object_Ljava_lang_Object_Handler:Com.Evsanix.Base.Util.IObserverInvoker, TorsaNex")]
		void OnChange (Java.Lang.Object p0, Java.Lang.Object p1);
		#endregion
	}
}
