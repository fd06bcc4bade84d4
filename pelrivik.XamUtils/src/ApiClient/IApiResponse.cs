namespace pelrivik.XamUtils.ApiClient
{
    /// <summary>
    /// What every server reply offers, whatever its payload type.
    /// </summary>
    public interface IApiResponse
    {
        bool HasError { get; }
        ApiError Error { get; }
    }
}
