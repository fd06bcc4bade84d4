using System.Threading.Tasks;

namespace pelrivik.XamUtils.Services
{
    public interface IConfigFetcher
    {
        /// <summary>
        /// Set readFromSensitiveConfig to read from the sensitive configuration instead.
        /// </summary>
        Task<string> GetAsync(string configElementName, bool readFromSensitiveConfig = false);
    }
}
