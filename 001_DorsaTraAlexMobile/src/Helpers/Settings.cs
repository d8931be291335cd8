/*
 * Keeps a few app-wide string values in the platform's persistent key-value store so they survive
 * restarts. Every public property pairs a constant key with a default, reads through
 * GetValueOrDefault, and writes through AddOrUpdateValue. All access goes through one private
 * property that fetches the plugin's current settings instance. Calls need no set order: a getter
 * returns its default until the matching setter has stored a value.
 */
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using System.Collections.Generic;

namespace DorsaTra.AlexMobile.Helpers
{
    /// <summary>
    /// This is the Settings static class that can be used in your Core solution or in any
    /// of your client applications. All settings are laid out the same exact way with getters
    /// and setters. 
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// Each key string names a stored entry, so renaming one leaves the saved value under the
        /// old name and the getter falls back to its default.
        /// </summary>
        private const string SettingsKey = "settings_key";
        /// <summary>
        /// Returned when nothing is stored yet; for example, on a fresh install GeneralSettings
        /// reads "yes".
        /// </summary>
        private static readonly string SettingsDefault = "yes";

        private const string SettingsKeyUser = "settings_key_user";
        private static readonly string SettingsDefaultUser = "yes";

        private const string SettingsKeyRecord = "settings_key_record";
        private static readonly string SettingsDefaultRecord = "yes";

        /// <summary>
        /// The four home-screen values default to string.Empty, so callers get an empty string
        /// rather than null before anything is saved.
        /// </summary>
        private const string SettingsKeyHomeImageSfdc = "settings_key_HomeImageSfdc";
        private static readonly string SettingsDefaultHomeImageSfdc = string.Empty;

        private const string SettingsKeyHomeTitleSfdc = "settings_key_HomeTitleSfdc";
        private static readonly string SettingsDefaultHomeTitleSfdc = string.Empty;

        private const string SettingsKeyHomeTextSfdc = "settings_key_HomeTextSfdc";
        private static readonly string SettingsDefaultHomeTextSfdc = string.Empty;

        private const string SettingsKeyHomeImageLinkSfdc = "settings_key_HomeImageLinkSfdc";
        private static readonly string SettingsDefaultHomeImageLinkSfdc = string.Empty;

        #region Setting Constants        

        /// <summary>
        /// The instance is looked up through CrossSettings.Current on every get and set instead of
        /// being cached in a field.
        /// </summary>
        private static ISettings AppSettings
        {
            get
            {
                return CrossSettings.Current;
            }
        }

        #endregion

        /// <summary>
        /// Reads give the stored string or "yes"; writes replace whatever was stored under
        /// SettingsKey.
        /// </summary>
        public static string GeneralSettings
        {
            get
            {
                return AppSettings.GetValueOrDefault(SettingsKey, SettingsDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(SettingsKey, value);
            }
        }

        public static string GeneralSettingsUser
        {
            get
            {
                return AppSettings.GetValueOrDefault(SettingsKeyUser, SettingsDefaultUser);
            }
            set
            {
                AppSettings.AddOrUpdateValue(SettingsKeyUser, value);
            }
        }

        /// <summary>
        /// Same pattern as the two flags above, with its own key, so the three flags are stored
        /// independently.
        /// </summary>
        public static string GeneralSettingsRecord
        {
            get
            {
                return AppSettings.GetValueOrDefault(SettingsKeyRecord, SettingsDefaultRecord);
            }
            set
            {
                AppSettings.AddOrUpdateValue(SettingsKeyRecord, value);
            }
        }

        public static string HomeImageSfdc
        {
            get
            {
                return AppSettings.GetValueOrDefault(SettingsKeyHomeImageSfdc, SettingsDefaultHomeImageSfdc);
            }
            set
            {
                AppSettings.AddOrUpdateValue(SettingsKeyHomeImageSfdc, value);
            }
        }

        public static string HomeTitleSfdc
        {
            get
            {
                return AppSettings.GetValueOrDefault(SettingsKeyHomeTitleSfdc, SettingsDefaultHomeTitleSfdc);
            }
            set
            {
                AppSettings.AddOrUpdateValue(SettingsKeyHomeTitleSfdc, value);
            }
        }

        public static string HomeTextSfdc
        {
            get
            {
                return AppSettings.GetValueOrDefault(SettingsKeyHomeTextSfdc, SettingsDefaultHomeTextSfdc);
            }
            set
            {
                AppSettings.AddOrUpdateValue(SettingsKeyHomeTextSfdc, value);
            }
        }

        public static string HomeImageLinkSfdc
        {
            get
            {
                return AppSettings.GetValueOrDefault(SettingsKeyHomeImageLinkSfdc, SettingsDefaultHomeImageLinkSfdc);
            }
            set
            {
                // Writing string.Empty stores an empty value that reads back the same as the
                // default.
                AppSettings.AddOrUpdateValue(SettingsKeyHomeImageLinkSfdc, value);
            }
        }


    }
}
