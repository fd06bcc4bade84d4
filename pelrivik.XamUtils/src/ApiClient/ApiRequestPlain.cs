using System;
using System.Collections.Generic;
using System.Globalization;

namespace pelrivik.XamUtils.ApiClient
{
    /// <summary>
    /// A request that posts its values as an HTML form (application/x-www-form-urlencoded), as
    /// the token endpoint expects.
    /// </summary>
    public class ApiRequestPlain : ApiRequest
    {
        public ApiRequestPlain(string baseUrl, string resource) : base(baseUrl, resource)
        {
        }

        public List<KeyValuePair<string, string>> Fields { get; } = new List<KeyValuePair<string, string>>();

        public void AddPlain(string key, object value)
        {
            Fields.Add(new KeyValuePair<string, string>(key, Convert.ToString(value, CultureInfo.InvariantCulture)));
        }
    }
}
