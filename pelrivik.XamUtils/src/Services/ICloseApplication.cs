namespace pelrivik.XamUtils.Services
{
    public interface ICloseApplication
    {
        /// <summary>
        /// Implemented per platform, since closing the app differs on each.
        /// </summary>
        void closeApplication();
    }
}
