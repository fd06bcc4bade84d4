// Stand-in for Xam.Plugins.Settings: the preferences live in settings.json in the app's data folder
// (LocalApplicationData), as text, read again whenever that folder changes.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue, string fileName = null);
        bool AddOrUpdateValue(string key, string value, string fileName = null);
        void Remove(string key, string fileName = null);
        bool Contains(string key, string fileName = null);
    }
}

namespace Plugin.Settings
{
    using Plugin.Settings.Abstractions;

    public static class CrossSettings
    {
        public static ISettings Current { get; } = new FileSettings();

        /// <summary>
        /// fileName is ignored, so every key shares settings.json, where the plugin keeps a
        /// separate store for each name.
        /// </summary>
        private class FileSettings : ISettings
        {
            private readonly object _lock = new object();
            private string _loadedPath;
            private Dictionary<string, string> _values;

            private Dictionary<string, string> Values
            {
                get
                {
                    var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "settings.json");
                    if (path != _loadedPath)
                    {
                        _values = File.Exists(path) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
                        _loadedPath = path;
                    }
                    return _values;
                }
            }

            private void Save()
            {
                Directory.CreateDirectory(Path.GetDirectoryName(_loadedPath));
                File.WriteAllText(_loadedPath, JsonConvert.SerializeObject(_values, Formatting.Indented));
            }

            public string GetValueOrDefault(string key, string defaultValue, string fileName = null)
            {
                lock (_lock)
                    return Values.TryGetValue(key, out var value) ? value : defaultValue;
            }

            public bool AddOrUpdateValue(string key, string value, string fileName = null)
            {
                lock (_lock)
                {
                    Values[key] = value;
                    Save();
                    return true;
                }
            }

            public void Remove(string key, string fileName = null)
            {
                lock (_lock)
                {
                    if (Values.Remove(key))
                        Save();
                }
            }

            public bool Contains(string key, string fileName = null)
            {
                lock (_lock)
                    return Values.ContainsKey(key);
            }
        }
    }
}
