namespace pelrivik.XamUtils.Services
{
    /// <summary>
    /// Optional arguments default to zero, so progress and error codes read 0 unless supplied.
    /// </summary>
    public delegate void DownloadEventDelegate(object sender, DownloadEventType type, long totalBytesWritten, int percentDownloaded = 0, int errorCode = 0);

    public enum DownloadEventType
    {
        Error,
        Progess,
        FileDownloaded,
        QueueDownloaded
    }

    public interface IFileDownloaderManager
    {
        /// <summary>
        /// Results arrive through DownloadEvent rather than a return value.
        /// </summary>
        void DownloadFile(string remoteUrl, string fileName, string token = null, string mimeType = null, bool isLocal = false, long size = 0);

        event DownloadEventDelegate DownloadEvent;
    }
}
