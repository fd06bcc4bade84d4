namespace pelrivik.XamUtils.Services
{
    public interface IPushNotifications
    {
        /// <summary>
        /// Pair each Register with Unregister.
        /// </summary>
        void Register();

        void Unregister();
    }
}
