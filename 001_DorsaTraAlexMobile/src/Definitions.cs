/*
 * Holds app-wide constants and helpers: the barcode alphabet and checksum check, lookup tables
 * that turn cylinder type and color labels into embedded icon resource names, shared grey and
 * brand colors, and layout helpers. Language is resolved through the current session and device on
 * every Translation call, then the text is taken from the shared translation dictionary and its
 * "[[!]]" placeholders are filled in order. CreateUpdatedBarcodesString flattens updated-barcode
 * records into one delimited string.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

using System.Text.RegularExpressions;
using Xamarin.Forms.Xaml;

namespace DorsaTra.AlexMobile
{
	public class Definitions
	{

	    /// <summary>
	    /// Holds the same 28 characters as the keys of _barcodeValidation, so any character in this
	    /// list can be given a checksum value.
	    /// </summary>
	    public static readonly List<string> allowedCharactersBarcode = new List<string>() {"A", "C", "D", "E", "F", "G", "H", "K", "L", "M", "N", "P", "R", "T", "U", "W", "X", "Y", "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };

        /// <summary>
        /// Maps the color labels shown to users to the color token used in icon file names;
        /// GetCylinderIcon falls back to the raw label when a key is missing.
        /// </summary>
        public static readonly Dictionary<string, string> CylinderColors = new Dictionary<string, string>()
        {
            { "Black - Acetylene","Black" },
            { "Blue (dark) - Blueshield","BlueDark" },
            { "Blue (light) - Arcal, Alphagaz, Lasal","BlueLight" },
            { "Brown (light) - Nitrogen","BrownLight" },
            { "Brown - Helium","BrownDark" },
            { "Green (dark) - Argon","GreenDark" },
            { "Green (light)","GreenLight" },
            { "Lime Green - Helium Balloon","GreenLime" },
            { "Grey (dark) - Compressed Air","GreyDark" },
            { "Grey (light) - CO2","GreyLight" },
            { "Maroon - Aligal","Marron" },
            { "Red - Oxygen","Red" },
            { "Turquoise - Hydrogen","Turquoise" },
            { "White - Propane","White" },
            { "Yellow - Flamal 29","Yellow" }
        };

        /// <summary>
        /// Maps cylinder type codes to the type token used in icon file names; an unknown code
        /// passes through unchanged.
        /// </summary>
        public static readonly Dictionary<string, string> CylinderPictures = new Dictionary<string, string>()
        {
            { "Standard","Standard" },
            { "SMARTOP","Smart-Top" },
            { "ALTOP","Altop" },
            { "ALBEE","Albee" },
            { "EXELTOP","Exeltop" },
            { "BUNDLE", "Bundle"}
        };

        /// <summary>
        /// Matches any single non-digit character, so replacing its matches with "" keeps only the
        /// digits.
        /// </summary>
        static Regex digitsOnly = new Regex(@"[^\d]");

        /// <summary>
        /// Seven fields per record are joined by "[[field]]" and records by "[[obj]]", with no
        /// trailing separator; two records give
        /// "b1[[field]]…[[field]]s1[[obj]]b2[[field]]…[[field]]s2", and an empty list gives "".
        /// </summary>
        public static string CreateUpdatedBarcodesString(List<ALCUpdatedBarcode> barcodesUpdated)
        {
            string toReturn = "";
            string separator = "[[obj]]";
            string objSeparator = "[[field]]";
            for (int i = 0; i < barcodesUpdated.Count; i++)
            {
                ALCUpdatedBarcode item = barcodesUpdated[i];
                if (i > 0)
                {
                    toReturn += separator;
                }
                toReturn += item.Barcode + objSeparator + item.ItemNumber + objSeparator + item.MovedFrom + objSeparator + item.MovedTo + objSeparator + item.Pressure + objSeparator + item.UpdateType + objSeparator + item.Site;
            }
            return toReturn;
        }

        public static void UpdateConstraintsBasedOnWidth(RelativeLayout layout, View view)
        {
            // Each call adds another handler and never removes it, and the lambda holds a
            // reference to the layout for as long as the view keeps its handlers.
            view.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "Width")
                {
                    // Forces the RelativeLayout to measure again so that constraints based on the
                    // view's new width are recomputed.
                    layout.ForceLayout();
                }
            };
        }

        /// <summary>
        /// tip: picture type of the cylinder
        /// cl: color of the cylinder
        /// </summary>
        public static Image GetCylinderIcon(string tip, string cl, bool isBigImage = false)
        {
            string filename = "DorsaTra.AlexMobile.Images.noPhoto.png";
            // When either argument is null or empty, the noPhoto resource is used instead of a
            // cylinder icon.
            if (!string.IsNullOrEmpty(tip) && !string.IsNullOrEmpty(cl))
            {
                cl = CylinderColors.ContainsKey(cl) ? CylinderColors[cl] : cl;
                tip = CylinderPictures.ContainsKey(tip) ? CylinderPictures[tip] : tip;

                // Any type not matched below, including "Standard" and codes missing from
                // CylinderPictures, uses the "standard" folder.
                string typFolder = "standard";
                if (tip=="Smart-Top")
                {
                    typFolder = "smartop";
                }
                if (tip == "Altop")
                {
                    typFolder = "altop";
                }
                if (tip == "Albee")
                {
                    typFolder = "albee";
                }
                if (tip == "Exeltop")
                {
                    typFolder = "exeltop";
                }
                if (tip == "Bundle")
                {
                    typFolder = "bundle";
                }

                // The path is an embedded resource name, for example
                // "DorsaTra.AlexMobile.Images.cylinderIcons.altop.Altop-Small-Red.png" for ALTOP
                // with "Red - Oxygen".
                filename = "DorsaTra.AlexMobile.Images.cylinderIcons." + typFolder + "." + tip + "-" + (isBigImage ? "Big" : "Small") + "-" + cl + ".png";
            }
            var toReturn = new Image
            {
                Aspect = Aspect.AspectFit,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Source = ImageSource.FromResource(filename)
            };
            return toReturn;
        }

        /// <summary>
        /// Gives each barcode character a checksum value from 0 to 27. Lookups are case-sensitive,
        /// so lowercase letters fail validation.
        /// </summary>
        private static readonly Dictionary<string, int> _barcodeValidation = new Dictionary<string, int>() { {"0", 0 },{"1", 1 },{"2", 2 },{"3", 3 },{"4", 4 },
                                                                                { "5", 5}, {"6", 6}, {"7", 7}, {"8", 8}, {"9", 9},{"A", 10 },{"C", 11 },{"D", 12 },{"E", 13 },{"F", 14},
                                                                                { "G", 15}, {"H", 16}, {"K", 17}, {"L", 18}, {"M", 19},{"N", 20 },{"P", 21 },{"R", 22 },{"T", 23 },{"U", 24},
                                                                                { "W", 25}, {"X", 26}, {"Y", 27},};

        /// <summary>
        /// Shares the same dictionary instance as ALCTranslationDictionary. It is keyed by
        /// translation code and then by language.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<ALCLanguage, string>> _translationDictionary = ALCTranslationDictionary._translationDictionary;

        #region ALC Colors
        /// <summary>
        /// Each grey is named after the single value used for its red, green and blue channels, and
        /// all are fully opaque.
        /// </summary>
        public static Color Color200 { get { return Color.FromRgba(200, 200, 200, 255); } }
        public static Color Color220 { get { return Color.FromRgba(220, 220, 220, 255); } }
        public static Color Color230 { get { return Color.FromRgba(230, 230, 230, 255); } }
        public static Color Color235 { get { return Color.FromRgba(235, 235, 235, 255); } }
        public static Color Color245 { get { return Color.FromRgba(245, 245, 245, 255); } }
        public static Color Color255 { get { return Color.FromRgba(255, 255, 255, 255); } }

        public static Color ColorALCGreen { get { return Color.FromHex("22c064"); } }
        public static Color ColorBrandBlue { get { return Color.FromHex("375F9B"); } }
        public static Color ALCPageBackground250 { get { return Color.FromRgba(250, 250, 250, 255); } }
        #endregion

        #region Helper functions
        /// <summary>
        /// Adds an invisible BoxView whose height request is val, which serves as vertical spacing
        /// in a StackLayout.
        /// </summary>
        public static void AddHorizontalSeparator(StackLayout layout, int val = 2)
        {
            layout.Children.Add(new BoxView() { Color = Color.Transparent, HeightRequest = val });
        }

        public static void AddHorizontalSeparatorLine(StackLayout layout, Color cl, int val = 1)
        {
            layout.Children.Add(new BoxView() { Color = cl, HeightRequest = val });
        }

        /// <summary>
        /// Keeps only the digits, so "+33 (0)1 23" becomes "330123".
        /// </summary>
        public static string CleanPhone(string phone)
        {
            string cleanNumber = digitsOnly.Replace(phone, "");
            return cleanNumber;
        }

        public static ALCLanguage GetLanguageToUse(string lg = "default")
        {
            Page currentPage = App.RootPageInstance;
            ALCUserType userType = App.Session.GetUserType();
            bool isGuest = userType == ALCUserType.Guest_User || userType == ALCUserType.NotLoggedIn;
            // A logged-in non-guest user's stored language replaces any lg argument. If the stored
            // key is missing, lg keeps the value the caller passed.
            if (App.Session.UserIsLoggedIn() && !isGuest)
            {
                Dictionary<string, string> userDict = App.Session.RetrieveCurrentUserDictionary();
                if (userDict != null && userDict.ContainsKey("UserInfo_userLanguage"))
                    lg = userDict["UserInfo_userLanguage"];
            }
            else if (lg == "default")
            {
                // Only en, fr and tr are kept from the device locale, so "fr-FR" becomes "fr" and
                // "de-DE" becomes "en".
                lg = DependencyService.Get<IApp>().RetrieveDeviceLanguage();
                if (lg.Length > 2)
                    lg = lg.Substring(0, 2);

                if (lg != "en" && lg != "fr" && lg != "tr")
                    lg = "en";
            }
            // Cuts lg to two characters. An unresolved "default" becomes "de", which GetLanguage
            // maps to En.
            if (lg.Length > 2)
                lg = lg.Substring(0, 2);
            return GetLanguage(lg);
        }

        public static ALCLanguage GetLanguage(string lg)
        {
            // Null, empty or one-character input gives "", which falls to the En default.
            string lg2 = (string.IsNullOrEmpty(lg) || lg.Length < 2 ) ? "" : lg.Substring(0, 2);

            // Only the lower, capitalized and upper forms are matched, so a value like "fR" also
            // falls back to En.
            switch (lg2)
            {
                case "fr":
                case "Fr":
                case "FR":
                    return ALCLanguage.Fr;
                case "en":
                case "En":
                case "EN":
                    return ALCLanguage.En;
                case "tr":
                case "Tr":
                case "TR":
                    return ALCLanguage.Tr;
                default:
                    return ALCLanguage.En;
            }
        }

        public static string Translation(string code, string lg = "default", List<string> replaceValuesWithList = null)
        {
            if (replaceValuesWithList == null)
                replaceValuesWithList = new List<string>();
            var toReturn = GetLanguageToUse(lg);
            string notFound = "ERR_001_TR";

            // A missing code, or a code with no entry for the resolved language, returns the
            // notFound marker instead of throwing.
            if (string.IsNullOrEmpty(code) || !_translationDictionary.ContainsKey(code))
            {
                return notFound;
            }
            Dictionary<ALCLanguage, string> translations = _translationDictionary[code];
            if (!translations.ContainsKey(toReturn))
            {
                return notFound;
            }
            string toReturnString = translations[toReturn];
            // Each list item fills the next remaining "[[!]]" in order. "[[!]] of [[!]]" with
            // ["3","5"] gives "3 of 5". Extra items are ignored, and placeholders with no item
            // stay in the text.
            foreach (string replacer in replaceValuesWithList)
            {
                toReturnString = ReplaceFirst(toReturnString, "[[!]]", replacer);
            }
            return toReturnString;
        }
        public static string ReplaceFirst(string text, string search, string replace)
        {
            // When search is absent, text is returned unchanged, so repeated calls stop
            // substituting once no placeholders remain.
            int pos = text.IndexOf(search);
            if (pos < 0)
                return text;

            return text.Substring(0, pos) + replace + text.Substring(pos + search.Length);
        }
        #endregion


        public static bool isBarcodeValid(string barcode)
        {
            // A barcode whose first character is a, x or y in either case is accepted here without
            // any length or checksum check. The method reads Length first, so it needs a non-null
            // string.
            if (barcode.Length > 0)
            {
                string firstChar = barcode[0].ToString();
                if (firstChar.ToLower() == "a" || firstChar.ToLower() == "y" || firstChar.ToLower() == "x")
                    return true;
            }

            if (barcode.Length != 7)
                return false;

            // Each of the seven characters must be in _barcodeValidation; the first unknown
            // character returns false.
            int c1 = -1, c2 = -1, c3 = -1, c4 = -1, c5 = -1, c6 = -1, c7 = -1;
            if (_barcodeValidation.ContainsKey(barcode[0].ToString()))
            {
                c1 = _barcodeValidation[barcode[0].ToString()];
            }
            else {
                return false;
            }
            if (_barcodeValidation.ContainsKey(barcode[1].ToString()))
            {
                c2 = _barcodeValidation[barcode[1].ToString()];
            }
            else
            {
                return false;
            }
            if (_barcodeValidation.ContainsKey(barcode[2].ToString()))
            {
                c3 = _barcodeValidation[barcode[2].ToString()];
            }
            else
            {
                return false;
            }
            if (_barcodeValidation.ContainsKey(barcode[3].ToString()))
            {
                c4 = _barcodeValidation[barcode[3].ToString()];
            }
            else
            {
                return false;
            }
            if (_barcodeValidation.ContainsKey(barcode[4].ToString()))
            {
                c5 = _barcodeValidation[barcode[4].ToString()];
            }
            else
            {
                return false;
            }
            if (_barcodeValidation.ContainsKey(barcode[5].ToString()))
            {
                c6 = _barcodeValidation[barcode[5].ToString()];
            }
            else
            {
                return false;
            }
            if (_barcodeValidation.ContainsKey(barcode[6].ToString()))
            {
                c7 = _barcodeValidation[barcode[6].ToString()];
            }
            else
            {
                return false;
            }

            // Weights are 1 to 6 for the first six characters and 22 for the seventh. For
            // "1000001" the sum is 1 + 1×22 = 23, and 23 % 23 = 0, so the barcode is valid.
            // Because 22 is one less than 23, this means the seventh value must match the weighted
            // sum of the first six, taken mod 23.
            if ((c1 + c2 * 2 + c3 * 3 + c4 * 4 + c5 * 5 + c6 * 6 + c7 * 22) % 23 != 0)
                return false;

            return true;
        }


    }

    /// <summary>
    /// Lets code call "CODE".Translation() with default language resolution and no placeholder
    /// values.
    /// </summary>
    public static class StringTranslationExtensions { public static string Translation(this string code) => Definitions.Translation(code); }
}
