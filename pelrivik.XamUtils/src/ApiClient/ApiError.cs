namespace pelrivik.XamUtils.ApiClient
{
    /// <summary>
    /// A failed call: the HTTP status code (0 when no reply came) and the server's message or the
    /// failure's text.
    /// </summary>
    public class ApiError
    {
        public ApiError(int statusCode, string message)
        {
            StatusCode = statusCode;
            Message = message;
        }

        public int StatusCode { get; }

        public string Message { get; }
    }
}
