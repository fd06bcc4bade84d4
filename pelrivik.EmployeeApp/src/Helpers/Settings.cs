using Plugin.Settings;
using Plugin.Settings.Abstractions;
using System.Runtime.CompilerServices;

namespace pelrivik.EmployeeApp.Helpers
{
    /// <summary>
    /// This is the Settings static class that can be used in your Core solution or in any
    /// of your client applications. All settings are laid out the same exact way with getters
    /// and setters. 
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// Resolved on every access rather than stored, so each read or write goes through whatever
        /// CrossSettings.Current returns at that moment.
        /// </summary>
        private static ISettings AppSettings
        {
            get
            {
                return CrossSettings.Current;
            }
        }

        #region Enterprise Settings
        const string SettingsKey = "settings_key";
        static readonly string SettingsDefault = string.Empty;
        #endregion

        public static string GeneralSettings
        {
            get
            {
                // Falls back to SettingsDefault when nothing has been stored under SettingsKey.
                return AppSettings.GetValueOrDefault(SettingsKey, SettingsDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(SettingsKey, value);
            }
        }
    }
}
