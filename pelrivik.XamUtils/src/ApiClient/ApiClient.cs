using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace pelrivik.XamUtils.ApiClient
{
    /// <summary>
    /// Sends requests to the backend and reads its JSON replies. A failed call, whether the server
    /// answered with an error status or no reply came at all, comes back as an ApiResponse whose
    /// Error is set; it never throws.
    /// </summary>
    public class ApiClient
    {
        private static readonly HttpClient Http = new HttpClient(new HttpClientHandler
        {
            // Callers ask for gzip themselves (Accept-Encoding), so replies must be unpacked here.
            AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate
        });

        public Task<ApiResponse<T>> GetResponse<T>(ApiParameters request, string accessToken, HttpMethod method = null)
        {
            return SendAsync<T>(() => new HttpRequestMessage(method ?? HttpMethod.Get, request.Url), request, accessToken);
        }

        public Task<ApiResponse<TResponse>> PostResponse<TRequest, TResponse>(ApiRequestBody<TRequest> request, string accessToken, HttpMethod method)
        {
            return SendAsync<TResponse>(() => new HttpRequestMessage(method ?? HttpMethod.Post, request.Url)
            {
                Content = new StringContent(JsonConvert.SerializeObject(request.Body), Encoding.UTF8, "application/json")
            }, request, accessToken);
        }

        public Task<ApiResponse<T>> PostPlainResponse<T>(ApiRequestPlain request, string accessToken)
        {
            return SendAsync<T>(() => new HttpRequestMessage(HttpMethod.Post, request.Url)
            {
                Content = new FormUrlEncodedContent(request.Fields)
            }, request, accessToken);
        }

        private static async Task<ApiResponse<T>> SendAsync<T>(Func<HttpRequestMessage> createMessage, ApiRequest request, string accessToken)
        {
            try
            {
                using (var message = createMessage())
                {
                    if (!string.IsNullOrEmpty(accessToken))
                        message.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
                    foreach (var header in request.Headers)
                        message.Headers.TryAddWithoutValidation(header.Key, header.Value);

                    using (var response = await Http.SendAsync(message))
                    {
                        var body = await response.Content.ReadAsStringAsync();
                        if (!response.IsSuccessStatusCode)
                            return new ApiResponse<T>(default(T), new ApiError((int)response.StatusCode, body));
                        return new ApiResponse<T>(Read<T>(body), null);
                    }
                }
            }
            catch (Exception ex)
            {
                return new ApiResponse<T>(default(T), new ApiError(0, ex.Message));
            }
        }

        /// <summary>
        /// A string reply may come bare or as a JSON string; everything else is JSON.
        /// </summary>
        private static T Read<T>(string body)
        {
            if (string.IsNullOrWhiteSpace(body))
                return default(T);
            if (typeof(T) == typeof(string) && !body.TrimStart().StartsWith("\""))
                return (T)(object)body;
            return JsonConvert.DeserializeObject<T>(body);
        }
    }
}
