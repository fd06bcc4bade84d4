namespace pelrivik.XamUtils.ApiClient
{
    /// <summary>
    /// Pairs a server reply's payload with its error, so callers check HasError before trusting
    /// Result.
    /// </summary>
    public class ApiResponse<T> : IApiResponse
    {
        public ApiResponse(T result, ApiError error)
        {
            Result = result;
            Error = error;
        }

        public T Result { get; }
        /// <summary>
        /// A reply counts as failed only when an error object is present, whatever Result holds.
        /// </summary>
        public bool HasError => Error != null;
        public ApiError Error { get; }
    }
}
