/*
 * Maps Java class names in five packages to the names of their managed wrapper types, so the
 * runtime can find the C# type for a given Java class. RegisterPackages hands TypeManager a list
 * of package prefixes, each paired by position with one lookup delegate. Each delegate builds its
 * package's "javaName:managedName" table on first call, caches it in a static field, and resolves
 * the requested class through Lookup.
 */
using System;

namespace Java.Interop {

	internal class __TypeRegistrations {

		/// <summary>
		/// Each table stays null until its package's lookup first runs. No lock guards them, so
		/// concurrent first calls can each build the same array.
		/// </summary>
		static string[] package_com_bridetor_torsanex_mappings;
		static string[] package_com_bridetor_torsanex_interfaces_mappings;
		static string[] package_com_evsanix_barcodepicker_mappings;
		static string[] package_com_evsanix_base_system_mappings;
		static string[] package_com_evsanix_recognition_mappings;

		public static void RegisterPackages ()
		{
			// The two arrays are matched by index, so a package prefix and its delegate must sit
			// at the same position.
			TypeManager.RegisterPackages (
					new string[]{ "com/bridetor/torsanex", "com/bridetor/torsanex/interfaces", "com/evsanix/barcodepicker", "com/evsanix/base/system", "com/evsanix/recognition" },
					new global::System.Converter<string, global::System.Type>[]{ lookup_com_bridetor_torsanex_package, lookup_com_bridetor_torsanex_interfaces_package, lookup_com_evsanix_barcodepicker_package, lookup_com_evsanix_base_system_package, lookup_com_evsanix_recognition_package }
			);
		}

		/// <summary>
		/// Turns a Java class name into a managed Type. It returns null when the table has no entry
		/// for the name.
		/// </summary>
		static global::System.Type Lookup (string[] mappings, string javaType)
		{
			// LookupTypeMapping returns the managed type name stored after the colon, or null if
			// nothing matches.
			var t = TypeManager.LookupTypeMapping (mappings, javaType);
			if (t == null)
				return null;
			// The names carry no assembly qualifier, so Type.GetType resolves them only in this
			// assembly or the core library. It returns null when the name is not found.
			return global::System.Type.GetType (t);
		}

		static global::System.Type lookup_com_bridetor_torsanex_package (string klass)
		{
			// The table is built on first use. Later calls go straight to Lookup.
			if (package_com_bridetor_torsanex_mappings == null) {
				package_com_bridetor_torsanex_mappings = new string[]{
					"com/bridetor/torsanex/BuildConfig:Evsanix.BuildConfig",
					"com/bridetor/torsanex/LegacyPortraitTorsaNexBarcodePicker:Evsanix.LegacyPortraitTorsaNexBarcodePicker",
					"com/bridetor/torsanex/TorsaNexAutoAdjustingBarcodePicker:Evsanix.TorsaNexAutoAdjustingBarcodePicker",
					"com/bridetor/torsanex/TorsaNexBarcodePicker:Evsanix.TorsaNexBarcodePicker",
					"com/bridetor/torsanex/TorsaNexBarcodePicker$UIHandler:Evsanix.TorsaNexBarcodePicker/UIHandler",
					"com/bridetor/torsanex/TorsaNexScanSettings:Evsanix.TorsaNexScanSettings",
				};
			}
			// klass is the Java class name, with slashes as package separators.
			return Lookup (package_com_bridetor_torsanex_mappings, klass);
		}

		static global::System.Type lookup_com_bridetor_torsanex_interfaces_package (string klass)
		{
			// Nested Java classes appear with '$' in the key, while the managed side uses a
			// different type name.
			if (package_com_bridetor_torsanex_interfaces_mappings == null) {
				package_com_bridetor_torsanex_interfaces_mappings = new string[]{
					"com/bridetor/torsanex/interfaces/TorsaNex$Symbology:Evsanix.Interfaces.TorsaNexSymbology",
					"com/bridetor/torsanex/interfaces/TorsaNex$WorkingRange:Evsanix.Interfaces.TorsaNexWorkingRange",
				};
			}
			return Lookup (package_com_bridetor_torsanex_interfaces_mappings, klass);
		}

		static global::System.Type lookup_com_evsanix_barcodepicker_package (string klass)
		{
			// The Java package prefix here maps to a managed namespace with a different name, so
			// names cannot be derived from each other.
			if (package_com_evsanix_barcodepicker_mappings == null) {
				package_com_evsanix_barcodepicker_mappings = new string[]{
					"com/evsanix/barcodepicker/BarcodePicker:DraveLix.Android.BarcodePicker",
					"com/evsanix/barcodepicker/BarcodePickerActivity:DraveLix.Android.BarcodePickerActivity",
					"com/evsanix/barcodepicker/BarcodePickerExternalActivity:DraveLix.Android.BarcodePickerExternalActivity",
					"com/evsanix/barcodepicker/ListenerList:DraveLix.Android.ListenerList",
					"com/evsanix/barcodepicker/ScanAreaSettings:DraveLix.Android.ScanAreaSettings",
					"com/evsanix/barcodepicker/ScanAreaSetup:DraveLix.Android.ScanAreaSetup",
					"com/evsanix/barcodepicker/EvsanixLicense:DraveLix.Android.EvsanixLicense",
					"com/evsanix/barcodepicker/ScanOverlay:DraveLix.Android.ScanOverlay",
					"com/evsanix/barcodepicker/ScanSettings:DraveLix.Android.ScanSettings",
				};
			}
			return Lookup (package_com_evsanix_barcodepicker_mappings, klass);
		}

		static global::System.Type lookup_com_evsanix_base_system_package (string klass)
		{
			// This table includes the mapping for SbSystemUtils, which lets the runtime pick that
			// wrapper for the Java class.
			if (package_com_evsanix_base_system_mappings == null) {
				package_com_evsanix_base_system_mappings = new string[]{
					"com/evsanix/base/system/SbResourceUtils:Evsanix.BaseSys.SbResourceUtils",
					"com/evsanix/base/system/SbSystemUtils:Evsanix.BaseSys.SbSystemUtils",
				};
			}
			// Same Lookup path as the other packages.
			return Lookup (package_com_evsanix_base_system_mappings, klass);
		}

		static global::System.Type lookup_com_evsanix_recognition_package (string klass)
		{
			if (package_com_evsanix_recognition_mappings == null) {
				// This is the largest table, with twelve entries, including a nested class keyed
				// with '$'.
				package_com_evsanix_recognition_mappings = new string[]{
					"com/evsanix/recognition/Barcode:DraveLix.Android.Recognition.Barcode",
					"com/evsanix/recognition/BarcodeScanner:DraveLix.Android.Recognition.BarcodeScanner",
					"com/evsanix/recognition/BarcodeScannerSession:DraveLix.Android.Recognition.BarcodeScannerSession",
					"com/evsanix/recognition/BarcodeScannerSession$WeakBarcodeReference:DraveLix.Android.Recognition.BarcodeScannerSession/WeakBarcodeReference",
					"com/evsanix/recognition/BarcodeScannerSettings:DraveLix.Android.Recognition.BarcodeScannerSettings",
					"com/evsanix/recognition/ContextStatusException:DraveLix.Android.Recognition.ContextStatusException",
					"com/evsanix/recognition/ImageDescription:DraveLix.Android.Recognition.ImageDescription",
					"com/evsanix/recognition/Native:DraveLix.Android.Recognition.Native",
					"com/evsanix/recognition/NativeHandle:DraveLix.Android.Recognition.NativeHandle",
					"com/evsanix/recognition/Quadrilateral:DraveLix.Android.Recognition.Quadrilateral",
					"com/evsanix/recognition/RecognitionContext:DraveLix.Android.Recognition.RecognitionContext",
					"com/evsanix/recognition/SymbologySettings:DraveLix.Android.Recognition.SymbologySettings",
				};
			}
			// A klass with no entry in this table makes this delegate return null.
			return Lookup (package_com_evsanix_recognition_mappings, klass);
		}
	}
}
