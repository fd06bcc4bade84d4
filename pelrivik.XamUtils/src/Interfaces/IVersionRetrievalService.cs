namespace pelrivik.XamUtils.Interfaces
{
    /// <summary>
    /// The installed app's version name, as the platform's package records it.
    /// </summary>
    public interface IVersionRetrievalService
    {
        string Version { get; }
    }
}
