using System.Collections.Generic;

namespace pelrivik.XamUtils.ApiClient
{
    /// <summary>
    /// Address and headers shared by every kind of request: the resource is joined to the base
    /// URL with one slash between them.
    /// </summary>
    public abstract class ApiRequest
    {
        protected ApiRequest(string baseUrl, string resource)
        {
            BaseUrl = baseUrl;
            Resource = resource;
        }

        public string BaseUrl { get; }

        public string Resource { get; }

        public IDictionary<string, string> Headers { get; } = new Dictionary<string, string>();

        public void AddHeader(string name, string value)
        {
            Headers[name] = value;
        }

        public virtual string Url => string.IsNullOrEmpty(Resource) ? BaseUrl : $"{BaseUrl?.TrimEnd('/')}/{Resource.TrimStart('/')}";
    }
}
