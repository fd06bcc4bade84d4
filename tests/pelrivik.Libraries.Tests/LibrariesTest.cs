using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using pelrivik.Tests;
using pelrivik.XamUtils.Helpers;
using pelrivik.XamUtils.Interfaces;
using pelrivik.XamUtils.Models.Enum;
using pelrivik.XamUtils.Services;
using Xamarin.Forms;

namespace pelrivik.Libraries.Tests
{
    /// <summary>
    /// The app with LibrariesModule, on a device whose downloads, encryption, share sheet and
    /// orientation (the head's services) are the small ones below.
    /// </summary>
    public abstract class LibrariesTest : AppTest
    {
        protected readonly TestDevice Device = new TestDevice();

        protected LibrariesTest()
        {
            DependencyService.RegisterSingleton<IDownload>(Device);
            DependencyService.RegisterSingleton<ICryptoHelper>(Device);
            DependencyService.RegisterSingleton<IShare>(Device);
            DependencyService.RegisterSingleton<IOrientationHandler>(Device);
        }

        protected override IEnumerable<Type> Modules => base.Modules.Append(typeof(LibrariesModule));

        /// <summary>Opens the library titled so from the side menu, as the shell does with its entries.</summary>
        protected string OpenLibrary(string title) =>
            Open("Navigation/" + new LibrariesModule(App.Container).GetSidebarItemsAsync(SidebarSectionType.Menu, null).Result.Single(i => i.Title == title).Url);
    }

    /// <summary>
    /// The head's services as a phone gives them: downloads into the app's Download folder,
    /// AES with a key of its own, and a share sheet and orientation lock that note what they get.
    /// </summary>
    public class TestDevice : IDownload, ICryptoHelper, IShare, IOrientationHandler
    {
        private readonly string _password = Convert.ToBase64String(RandomNumberGenerator.GetBytes(16));
        public readonly List<string> Shared = new List<string>();
        public readonly List<string> Orientations = new List<string>();

        public async Task<string> DownloadFileAsync(string url, string fileName)
        {
            using (var client = new HttpClient())
            {
                var response = await client.GetAsync(url);
                if (!response.IsSuccessStatusCode)
                    return "";
                var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Download");
                Directory.CreateDirectory(folder);
                var path = Path.Combine(folder, fileName);
                File.WriteAllBytes(path, await response.Content.ReadAsByteArrayAsync());
                return path;
            }
        }

        public string Encrypt(string text, string password)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(password));
                var data = aes.EncryptCbc(Encoding.UTF8.GetBytes(text), aes.IV);
                return Convert.ToBase64String(aes.IV.Concat(data).ToArray());
            }
        }

        public string Decrypt(string text, string password)
        {
            var data = Convert.FromBase64String(text);
            using (var aes = Aes.Create())
            {
                aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(password));
                return Encoding.UTF8.GetString(aes.DecryptCbc(data.Skip(16).ToArray(), data.Take(16).ToArray()));
            }
        }

        public string GetPassword() => _password;

        public Task Show(string title, string message, string filePath)
        {
            Shared.Add(filePath);
            return Task.CompletedTask;
        }

        public void ForcePortrait() => Orientations.Add("portrait");

        public void ForceLandscape() => Orientations.Add("landscape");
    }
}
