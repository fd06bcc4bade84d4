using System.IO;

namespace pelrivik.XamUtils.Services
{
    public interface IFileManager
    {
        void CleanDir(string filePath);

        void CreateDir(string filePath);

        /// <summary>
        /// With directPath true, filename is used as a full path rather than a relative name.
        /// </summary>
        string SaveFile(string filename, Stream stream, bool directPath = false);

        string SaveFile(string filename, byte[] buffer, bool directPath = false);

        string SaveFile(string filename, string buffer, bool directPath = false);

        /// <summary>
        /// Writes the file contents into the caller's stream; the caller owns that stream.
        /// </summary>
        void LoadFileToStream(string filename, Stream stream, bool directPath = false);

        byte[] LoadFileToBufer(string filename, bool directPath = false);

        string LoadFileToString(string filename, bool directPath = false);

        void Open(string filename, bool directPath = false);
    }
}
