using System.Threading.Tasks;

namespace pelrivik.XamUtils.Services
{
    public interface IDownload
    {
       /// <summary>
       /// Returns a string for the downloaded file, named by fileName.
       /// </summary>
       Task<string> DownloadFileAsync(string url, string fileName);
    }
}
