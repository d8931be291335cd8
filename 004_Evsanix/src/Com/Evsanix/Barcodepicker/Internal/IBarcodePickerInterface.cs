using System;
using Android.Runtime;

namespace Com.Evsanix.Barcodepicker.Internal {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.evsanix.barcodepicker.internal']/interface[@name='BarcodePickerInterface']"
	[Register ("com/evsanix/barcodepicker/internal/BarcodePickerInterface", "", "Com.Evsanix.Barcodepicker.Internal.IBarcodePickerInterfaceInvoker")]
	public interface IBarcodePickerInterface : IJavaObject {
	}
}
