using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace pelrivik.XamUtils.ApiClient
{
    /// <summary>
    /// A request whose values travel in the query string, after any query the resource already
    /// carries.
    /// </summary>
    public class ApiParameters : ApiRequest
    {
        /// <summary>
        /// A list, not a dictionary, so order is kept and a repeated name is sent twice.
        /// </summary>
        private readonly List<KeyValuePair<string, object>> _parameters = new List<KeyValuePair<string, object>>();

        public ApiParameters(string baseUrl, string resource) : base(baseUrl, resource)
        {
        }

        public void AddParameter(string name, object value)
        {
            _parameters.Add(new KeyValuePair<string, object>(name, value));
        }

        public override string Url
        {
            get
            {
                var url = base.Url;
                if (!_parameters.Any())
                    return url;
                // Values are formatted with the invariant culture, so 1.5 goes out as "1.5"
                // whatever the device locale. A null value becomes an empty string, giving
                // "name=". Both name and value are percent-escaped.
                var query = string.Join("&", _parameters.Select(p => $"{Uri.EscapeDataString(p.Key)}={Uri.EscapeDataString(Convert.ToString(p.Value, CultureInfo.InvariantCulture) ?? "")}"));
                // When the resource already carries a query, the parameters are joined with "&".
                // For example, "a?x=1" plus p=2 gives "a?x=1&p=2".
                return url + (url.Contains("?") ? "&" : "?") + query;
            }
        }
    }
}
