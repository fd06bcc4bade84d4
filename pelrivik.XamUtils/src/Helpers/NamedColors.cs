using System;
using System.Reflection;
using Xamarin.Forms;

namespace pelrivik.XamUtils.Helpers
{
    public static class NamedColors
    {
        /// <summary>
        /// The Xamarin.Forms colour of that name ("Red", "orange") or hex code ("#FF8800"); throws
        /// for anything else.
        /// </summary>
        public static Color GetColor(string name)
        {
            if (name != null && name.StartsWith("#"))
                return Color.FromHex(name);
            var field = typeof(Color).GetField(name ?? "", BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase);
            if (field == null || field.FieldType != typeof(Color))
                throw new ArgumentException($"No colour is named {name}.", nameof(name));
            return (Color)field.GetValue(null);
        }
    }
}
