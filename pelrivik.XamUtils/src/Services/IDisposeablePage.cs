namespace pelrivik.XamUtils.Services
{
    public interface IDisposeablePage
    {
        /// <summary>
        /// Called when a page is torn down so it can release its resources.
        /// </summary>
        void Destroy();
    }
}
