/*
 * Declares the C# side of a Java interface so that C# code can call the Java object returned by
 * TorsaNexBarcodePicker.OverlayView through its JNI handle. Each member carries a Register
 * attribute with three parts: the Java method name, its JNI signature, and a connector naming a
 * handler on ITorsaNexOverlayInvoker in the TorsaNex assembly. That invoker type, named on the
 * interface itself, wraps a Java object that implements the interface when no C# class does. The
 * interface derives from IJavaObject, so every implementation holds a Java handle. Because the
 * interface is marked Obsolete, every use of it raises an obsolete warning at build time.
 */
using System;
using Android.Runtime;

namespace Evsanix.Interfaces {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.bridetor.torsanex.interfaces']/interface[@name='TorsaNexOverlay']"
	[Obsolete ("This class is obsoleted in this android platform")]
	[Register ("com/bridetor/torsanex/interfaces/TorsaNexOverlay", "", "Evsanix.Interfaces.ITorsaNexOverlayInvoker")]
	public interface ITorsaNexOverlay : IJavaObject {

		#region Methods

		/// <summary>
		/// The signature (L…TorsaNexListener;)V takes one object of the Java type
		/// com.bridetor.torsanex.interfaces.TorsaNexListener and returns nothing. On the C# side
		/// that type is ITorsaNexListener.
		/// </summary>
		[Register ("addListener", "(Lcom/bridetor/torsanex/interfaces/TorsaNexListener;)V", "GetAddListener_Lcom_bridetor_torsanex_interfaces_TorsaNexListener_Handler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void AddListener (global::Evsanix.Interfaces.ITorsaNexListener p0);

		/// <summary>
		/// Same shape as AddListener, but the parameter is the Java TorsaNexSearchBarListener,
		/// which is ITorsaNexSearchBarListener on the C# side.
		/// </summary>
		[Register ("addSearchBarListener", "(Lcom/bridetor/torsanex/interfaces/TorsaNexSearchBarListener;)V", "GetAddSearchBarListener_Lcom_bridetor_torsanex_interfaces_TorsaNexSearchBarListener_Handler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void AddSearchBarListener (global::Evsanix.Interfaces.ITorsaNexSearchBarListener p0);

		/// <summary>
		/// (Z)V means one Java boolean and no result. A C# bool crosses the boundary as that
		/// boolean.
		/// </summary>
		[Register ("drawViewfinder", "(Z)V", "GetDrawViewfinder_ZHandler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void DrawViewfinder (bool p0);

		[Register ("drawViewfinderTextHook", "(Z)V", "GetDrawViewfinderTextHook_ZHandler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void DrawViewfinderTextHook (bool p0);

		/// <summary>
		/// JNI looks up the Java name in the attribute, not the C# method name, so the string must
		/// keep the Java spelling "removeAllListenes" exactly. The connector must also keep naming
		/// the same handler on the invoker.
		/// </summary>
		[Register ("removeAllListenes", "()V", "GetRemoveAllListenesHandler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void RemoveAllListenes ();

		/// <summary>
		/// Its signature is identical to addListener's: one TorsaNexListener and no result.
		/// </summary>
		[Register ("removeListener", "(Lcom/bridetor/torsanex/interfaces/TorsaNexListener;)V", "GetRemoveListener_Lcom_bridetor_torsanex_interfaces_TorsaNexListener_Handler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void RemoveListener (global::Evsanix.Interfaces.ITorsaNexListener p0);

		[Register ("resetGUI", "()V", "GetResetGUIHandler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void ResetGUI ();

		[Register ("setBeepEnabled", "(Z)V", "GetSetBeepEnabled_ZHandler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void SetBeepEnabled (bool p0);

		/// <summary>
		/// (FFII)V is two Java floats followed by two Java ints. Arguments are passed by position,
		/// so the C# parameter order must match the signature.
		/// </summary>
		[Register ("setCameraSwitchButtonPosition", "(FFII)V", "GetSetCameraSwitchButtonPosition_FFIIHandler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void SetCameraSwitchButtonPosition (float p0, float p1, int p2, int p3);

		/// <summary>
		/// The signature takes two android.graphics.Bitmap objects, which are
		/// Android.Graphics.Bitmap in C#, in the order p0 then p1.
		/// </summary>
		[Register ("setCameraSwitchImage", "(Landroid/graphics/Bitmap;Landroid/graphics/Bitmap;)V", "GetSetCameraSwitchImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_Handler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void SetCameraSwitchImage (global::Android.Graphics.Bitmap p0, global::Android.Graphics.Bitmap p1);

		/// <summary>
		/// (I)V takes a single 32-bit Java int, which matches the C# int.
		/// </summary>
		[Register ("setCameraSwitchVisibility", "(I)V", "GetSetCameraSwitchVisibility_IHandler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void SetCameraSwitchVisibility (int p0);

		[Register ("setGuiStyle", "(I)V", "GetSetGuiStyle_IHandler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void SetGuiStyle (int p0);

		[Register ("setInfoBannerY", "(F)V", "GetSetInfoBannerY_FHandler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void SetInfoBannerY (float p0);

		/// <summary>
		/// Ljava/lang/String; in the signature is a Java string. The C# string parameter stands for
		/// it across JNI.
		/// </summary>
		[Register ("setLeftButtonCaption", "(Ljava/lang/String;)V", "GetSetLeftButtonCaption_Ljava_lang_String_Handler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void SetLeftButtonCaption (string p0);

		[Register ("setLeftButtonCaptionWhenKeypadVisible", "(Ljava/lang/String;)V", "GetSetLeftButtonCaptionWhenKeypadVisible_Ljava_lang_String_Handler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void SetLeftButtonCaptionWhenKeypadVisible (string p0);

		/// <summary>
		/// (IIII)V takes four Java ints in the order p0 to p3.
		/// </summary>
		[Register ("setLogoOffsets", "(IIII)V", "GetSetLogoOffsets_IIIIHandler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void SetLogoOffsets (int p0, int p1, int p2, int p3);

		/// <summary>
		/// The value is typed as java.lang.Object, so any Java-backed object can be passed. Which
		/// keys are accepted is decided on the Java side.
		/// </summary>
		[Register ("setProperty", "(Ljava/lang/String;Ljava/lang/Object;)V", "GetSetProperty_Ljava_lang_String_Ljava_lang_Object_Handler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void SetProperty (string p0, global::Java.Lang.Object p1);

		[Register ("setRightButtonCaption", "(Ljava/lang/String;)V", "GetSetRightButtonCaption_Ljava_lang_String_Handler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void SetRightButtonCaption (string p0);

		[Register ("setRightButtonCaptionWhenKeypadVisible", "(Ljava/lang/String;)V", "GetSetRightButtonCaptionWhenKeypadVisible_Ljava_lang_String_Handler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void SetRightButtonCaptionWhenKeypadVisible (string p0);

		[Register ("setSearchBarKeyboardType", "(I)V", "GetSetSearchBarKeyboardType_IHandler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void SetSearchBarKeyboardType (int p0);

		[Register ("setSearchBarPlaceholderText", "(Ljava/lang/String;)V", "GetSetSearchBarPlaceholderText_Ljava_lang_String_Handler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void SetSearchBarPlaceholderText (string p0);

		[Register ("setTextForBarcodeDecodingInProgress", "(Ljava/lang/String;)V", "GetSetTextForBarcodeDecodingInProgress_Ljava_lang_String_Handler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void SetTextForBarcodeDecodingInProgress (string p0);

		[Register ("setTextForBarcodePresenceDetected", "(Ljava/lang/String;)V", "GetSetTextForBarcodePresenceDetected_Ljava_lang_String_Handler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void SetTextForBarcodePresenceDetected (string p0);

		[Register ("setTextForInitialScanScreenState", "(Ljava/lang/String;)V", "GetSetTextForInitialScanScreenState_Ljava_lang_String_Handler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void SetTextForInitialScanScreenState (string p0);

		[Register ("setTextForMostLikelyBarcodeUIElement", "(Ljava/lang/String;)V", "GetSetTextForMostLikelyBarcodeUIElement_Ljava_lang_String_Handler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void SetTextForMostLikelyBarcodeUIElement (string p0);

		[Register ("setTextIfNoBarcodeWasRecognized", "(Ljava/lang/String;)V", "GetSetTextIfNoBarcodeWasRecognized_Ljava_lang_String_Handler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void SetTextIfNoBarcodeWasRecognized (string p0);

		[Register ("setTextToSuggestManualEntry", "(Ljava/lang/String;)V", "GetSetTextToSuggestManualEntry_Ljava_lang_String_Handler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void SetTextToSuggestManualEntry (string p0);

		/// <summary>
		/// Like the other text setters here, it takes one java.lang.String and returns nothing.
		/// </summary>
		[Register ("setTitleMessage", "(Ljava/lang/String;)V", "GetSetTitleMessage_Ljava_lang_String_Handler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void SetTitleMessage (string p0);

		/// <summary>
		/// It has the same (FFII)V shape as setCameraSwitchButtonPosition: two floats, then two
		/// ints.
		/// </summary>
		[Register ("setTorchButtonPosition", "(FFII)V", "GetSetTorchButtonPosition_FFIIHandler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void SetTorchButtonPosition (float p0, float p1, int p2, int p3);

		[Register ("setTorchEnabled", "(Z)V", "GetSetTorchEnabled_ZHandler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void SetTorchEnabled (bool p0);

		/// <summary>
		/// This overload and the next share the Java name setTorchOffImage. JNI tells them apart by
		/// signature (one Bitmap versus two), and each has its own handler name, so they bind
		/// separately.
		/// </summary>
		[Register ("setTorchOffImage", "(Landroid/graphics/Bitmap;)V", "GetSetTorchOffImage_Landroid_graphics_Bitmap_Handler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void SetTorchOffImage (global::Android.Graphics.Bitmap p0);

		/// <summary>
		/// This is the two-Bitmap overload. Its connector handler name differs from the one-Bitmap
		/// version, matching the longer signature.
		/// </summary>
		[Register ("setTorchOffImage", "(Landroid/graphics/Bitmap;Landroid/graphics/Bitmap;)V", "GetSetTorchOffImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_Handler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void SetTorchOffImage (global::Android.Graphics.Bitmap p0, global::Android.Graphics.Bitmap p1);

		/// <summary>
		/// It is paired with the next overload in the same way as setTorchOffImage: one Bitmap
		/// here, two below.
		/// </summary>
		[Register ("setTorchOnImage", "(Landroid/graphics/Bitmap;)V", "GetSetTorchOnImage_Landroid_graphics_Bitmap_Handler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void SetTorchOnImage (global::Android.Graphics.Bitmap p0);

		[Register ("setTorchOnImage", "(Landroid/graphics/Bitmap;Landroid/graphics/Bitmap;)V", "GetSetTorchOnImage_Landroid_graphics_Bitmap_Landroid_graphics_Bitmap_Handler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void SetTorchOnImage (global::Android.Graphics.Bitmap p0, global::Android.Graphics.Bitmap p1);

		[Register ("setVibrateEnabled", "(Z)V", "GetSetVibrateEnabled_ZHandler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void SetVibrateEnabled (bool p0);

		/// <summary>
		/// (FFF)V takes three Java floats. setViewfinderDecodedColor below has the same shape.
		/// </summary>
		[Register ("setViewfinderColor", "(FFF)V", "GetSetViewfinderColor_FFFHandler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void SetViewfinderColor (float p0, float p1, float p2);

		[Register ("setViewfinderDecodedColor", "(FFF)V", "GetSetViewfinderDecodedColor_FFFHandler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void SetViewfinderDecodedColor (float p0, float p1, float p2);

		/// <summary>
		/// This overload takes two floats. The next one, with the same Java name, takes four, and
		/// the signature decides which Java method runs.
		/// </summary>
		[Register ("setViewfinderDimension", "(FF)V", "GetSetViewfinderDimension_FFHandler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void SetViewfinderDimension (float p0, float p1);

		[Register ("setViewfinderDimension", "(FFFF)V", "GetSetViewfinderDimension_FFFFHandler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void SetViewfinderDimension (float p0, float p1, float p2, float p3);

		[Register ("showMostLikelyBarcodeUIElement", "(Z)V", "GetShowMostLikelyBarcodeUIElement_ZHandler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void ShowMostLikelyBarcodeUIElement (bool p0);

		/// <summary>
		/// Like the other show* members, it takes one boolean and returns nothing.
		/// </summary>
		[Register ("showSearchBar", "(Z)V", "GetShowSearchBar_ZHandler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void ShowSearchBar (bool p0);

		[Register ("showTitleBar", "(Z)V", "GetShowTitleBar_ZHandler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void ShowTitleBar (bool p0);

		[Register ("showToolBar", "(Z)V", "GetShowToolBar_ZHandler:Evsanix.Interfaces.ITorsaNexOverlayInvoker, TorsaNex")]
		void ShowToolBar (bool p0);
		#endregion
	}
}
