using System;
using System.IO;
using Android.Content;
using pelrivik.XamUtils.Services;

namespace pelrivik.EmployeeApp.Droid.Services
{
    /// <summary>Files in the app's own folder (or at a full path), and opening one in the app that views it.</summary>
    public class FileManager : IFileManager
    {
        private static string Root => Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);

        /// <summary>
        /// With directPath the name is used as a full path. Otherwise it is taken relative to the
        /// app's LocalApplicationData folder.
        /// </summary>
        private static string FullPath(string filename, bool directPath) => directPath ? filename : Path.Combine(Root, filename);

        /// <summary>
        /// Always relative to the app folder. Deletes only the files inside, not subfolders, and a
        /// missing folder is a no-op.
        /// </summary>
        public void CleanDir(string filePath)
        {
            var folder = FullPath(filePath, false);
            if (!Directory.Exists(folder))
                return;
            foreach (var file in Directory.GetFiles(folder))
                File.Delete(file);
        }

        public void CreateDir(string filePath)
        {
            Directory.CreateDirectory(FullPath(filePath, false));
        }

        public string SaveFile(string filename, Stream stream, bool directPath = false)
        {
            var path = FullPath(filename, directPath);
            // File.Create truncates an existing file. The stream is copied from its current
            // position.
            using (var file = File.Create(path))
                stream.CopyTo(file);
            return path;
        }

        public string SaveFile(string filename, byte[] buffer, bool directPath = false)
        {
            var path = FullPath(filename, directPath);
            File.WriteAllBytes(path, buffer);
            return path;
        }

        public string SaveFile(string filename, string buffer, bool directPath = false)
        {
            var path = FullPath(filename, directPath);
            File.WriteAllText(path, buffer);
            return path;
        }

        public void LoadFileToStream(string filename, Stream stream, bool directPath = false)
        {
            using (var file = File.OpenRead(FullPath(filename, directPath)))
                file.CopyTo(stream);
        }

        public byte[] LoadFileToBufer(string filename, bool directPath = false)
        {
            return File.ReadAllBytes(FullPath(filename, directPath));
        }

        public string LoadFileToString(string filename, bool directPath = false)
        {
            return File.ReadAllText(FullPath(filename, directPath));
        }

        public void Open(string filename, bool directPath = false)
        {
            // The path becomes a file URI. NewTask allows starting the viewer from a context that
            // is not an activity.
            var uri = Android.Net.Uri.Parse(new Uri(FullPath(filename, directPath)).AbsoluteUri);
            var intent = new Intent(Intent.ActionView, uri);
            intent.AddFlags(ActivityFlags.NewTask);
            Xamarin.Forms.Forms.Context.StartActivity(intent);
        }
    }
}
