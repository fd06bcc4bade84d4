namespace pelrivik.XamUtils.ApiClient
{
    /// <summary>
    /// A request that sends Body as JSON (for POST, PUT and DELETE).
    /// </summary>
    public class ApiRequestBody<T> : ApiRequest
    {
        public ApiRequestBody(string baseUrl, string resource, T body) : base(baseUrl, resource)
        {
            Body = body;
        }

        public T Body { get; }
    }
}
