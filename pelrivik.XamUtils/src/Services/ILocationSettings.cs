namespace pelrivik.XamUtils.Services
{
    public interface ILocationSettings
    {
        /// <summary>
        /// Opens the device's location settings screen.
        /// </summary>
        void OpenLocationSettings();
    }
}
