/*
 * Maps the Java TextRecognitionListener interface, whose single callback takes a RecognizedText
 * and returns an int, and adds a delegate of the same shape.
 */
using Android.Runtime;
using Com.Evsanix.Barcodepicker.Ocr;

namespace Com.Evsanix.Barcodepicker.Ocr
{
	[Register ("com/evsanix/barcodepicker/ocr/TextRecognitionListener", "", "Com.Evsanix.Barcodepicker.Ocr.ITextRecognitionListenerInvoker")]
	public interface ITextRecognitionListener : IJavaObject {
		[Register ("didRecognizeText", "(Lcom/evsanix/barcodepicker/ocr/RecognizedText;)I", "GetDidRecognizeText_Lcom_evsanix_barcodepicker_ocr_RecognizedText_Handler:Com.Evsanix.Barcodepicker.Ocr.ITextRecognitionListenerInvoker, TorsaNex")]
		int DidRecognizeText (Com.Evsanix.Barcodepicker.Ocr.RecognizedText p0);
	}

	/// <summary>
	/// Same parameter and int return as DidRecognizeText, so any method matching one also fits the
	/// other.
	/// </summary>
	public delegate int TextRecognitionHandler (RecognizedText p0);
}
