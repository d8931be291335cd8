using System;
using Android.Runtime;

namespace Com.Evsanix.Barcodepicker.Ocr {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.evsanix.barcodepicker.ocr']/class[@name='RecognizedText']"
	[global::Android.Runtime.Register ("com/evsanix/barcodepicker/ocr/RecognizedText", DoNotGenerateAcw=true)]
	public partial class RecognizedText : global::Java.Lang.Object {

		protected RecognizedText (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	/// <summary>
	/// Java peer of a TextRecognitionListener; each recognition goes to Handler, and 0 is
	/// returned when none is set.
	/// </summary>
	[global::Android.Runtime.Register ("mono/com/evsanix/barcodepicker/ocr/TextRecognitionListenerImplementor")]
	internal sealed partial class ITextRecognitionListenerImplementor : global::Java.Lang.Object, ITextRecognitionListener {

		public TextRecognitionHandler Handler;

		public int DidRecognizeText (RecognizedText p0)
		{
			var __h = Handler;
			return __h != null ? __h (p0) : 0;
		}
	}
}
