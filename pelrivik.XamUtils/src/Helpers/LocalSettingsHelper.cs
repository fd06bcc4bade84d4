using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Plugin.Settings;

namespace pelrivik.XamUtils.Helpers
{
    /// <summary>
    /// Persistent key/value store over the device preferences (Plugin.Settings), so a key removed
    /// through CrossSettings is gone here too. Values are kept as JSON; a value stored under
    /// another type, or one that cannot be read, reads as the default.
    /// </summary>
    public static class LocalSettingsHelper
    {
        public static T Get<T>(string key, T defaultValue = default(T))
        {
            var stored = CrossSettings.Current.GetValueOrDefault(key, (string)null);
            if (stored == null)
                return defaultValue;
            try
            {
                var reader = new JsonTextReader(new StringReader(stored)) { DateParseHandling = DateParseHandling.None };
                var token = JToken.ReadFrom(reader);
                return IsOfType(token, typeof(T)) ? token.ToObject<T>() : defaultValue;
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public static void Set<T>(string Key, T AppliesTo)
        {
            CrossSettings.Current.AddOrUpdateValue(Key, JsonConvert.SerializeObject(AppliesTo));
        }

        public static DateTime? GetDate(string key, DateTime? defaultValue = null)
        {
            return Get(key, defaultValue);
        }

        /// <summary>
        /// The "Logged In" flag; null when nobody has logged in.
        /// </summary>
        public static bool? LoggedInUser => Get<bool?>("Logged In", null);

        private static bool IsOfType(JToken token, Type type)
        {
            var underlying = Nullable.GetUnderlyingType(type);
            if (token.Type == JTokenType.Null)
                return !type.IsValueType || underlying != null;
            type = underlying ?? type;
            if (type == typeof(bool))
                return token.Type == JTokenType.Boolean;
            if (type == typeof(string) || type == typeof(DateTime))
                return token.Type == JTokenType.String;
            if (type.IsPrimitive || type == typeof(decimal) || type.IsEnum)
                return token.Type == JTokenType.Integer || token.Type == JTokenType.Float;
            return true;
        }
    }
}
