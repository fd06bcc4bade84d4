using System.Threading.Tasks;

namespace pelrivik.XamUtils.Interfaces
{
    /// <summary>
    /// The platform's share sheet for a file on the device (implemented by the head).
    /// </summary>
    public interface IShare
    {
        Task Show(string title, string message, string filePath);
    }
}
