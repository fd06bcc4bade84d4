// Stand-in for Android.OS.Bundle: named values handed between activities, services and intents.
using System.Collections.Generic;
using System.Linq;

namespace Android.OS
{
    public class Bundle
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public IEnumerable<string> KeySet() => _values.Keys.ToList();
        public bool ContainsKey(string key) => key != null && _values.ContainsKey(key);
        /// <summary>The value stored under the key, or null.</summary>
        public object Get(string key) => ContainsKey(key) ? _values[key] : null;
        public void PutString(string key, string value) => _values[key] = value;
        public string GetString(string key) => Get(key) as string;
        internal void Put(string key, object value) => _values[key] = value;
    }
}
