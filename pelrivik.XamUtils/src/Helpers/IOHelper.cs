using System;
using System.IO;

namespace pelrivik.XamUtils.Helpers
{
    public static class IOHelper
    {
        /// <summary>
        /// The file's bytes as base64 text, as the backend takes an uploaded picture or video;
        /// null for a name that is no file on the device (a placeholder image of the app).
        /// </summary>
        public static string ConvertPathToBase64String(string path)
        {
            return File.Exists(path) ? Convert.ToBase64String(File.ReadAllBytes(path)) : null;
        }
    }
}
