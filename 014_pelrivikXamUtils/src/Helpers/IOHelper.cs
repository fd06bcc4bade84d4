using System;
using System.IO;

namespace pelrivik.XamUtils.Helpers
{
    public static class IOHelper
    {
        /// <summary>
        /// The file's bytes as base64 text, as the backend takes an uploaded picture or video.
        /// </summary>
        public static string ConvertPathToBase64String(string path)
        {
            return Convert.ToBase64String(File.ReadAllBytes(path));
        }
    }
}
