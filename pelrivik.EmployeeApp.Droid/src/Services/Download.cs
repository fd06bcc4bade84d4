using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using pelrivik.XamUtils.Services;

namespace pelrivik.EmployeeApp.Droid.Services
{
    /// <summary>Downloads a file into the app's Download folder; an empty path when the server has none.</summary>
    public class Download : IDownload
    {
        /// <summary>
        /// Returns an empty string on a non-success status. A file already at that name is
        /// overwritten.
        /// </summary>
        public async Task<string> DownloadFileAsync(string url, string fileName)
        {
            using (var client = new HttpClient())
            using (var response = await client.GetAsync(url))
            {
                if (!response.IsSuccessStatusCode)
                    return "";

                var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Download");
                // Creates the Download folder on the first download. Later calls leave it as it
                // is.
                Directory.CreateDirectory(folder);
                var path = Path.Combine(folder, fileName);
                File.WriteAllBytes(path, await response.Content.ReadAsByteArrayAsync());
                return path;
            }
        }
    }
}
