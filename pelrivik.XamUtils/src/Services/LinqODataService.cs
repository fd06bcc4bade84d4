using LinqToOdata;
using LinqToOdata.Client;
using System.Linq.Expressions;

namespace pelrivik.XamUtils.Services
{
    public static class LinqODataService
    {
        /// <summary>
        /// Formats the translated query for JSON responses.
        /// </summary>
        public static string Transale(Expression expression)
        {
            return LinqToOData.Translate(expression, new ODataQueryOptions("json")).ToString();
        }
    }
}
