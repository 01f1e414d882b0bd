// Stand-in for the Nancy web framework, which no registry serves: only the members the project
// calls. Query strings are parsed by System.Web's parser.
using System;
using System.Collections.Specialized;

namespace Nancy.Helpers
{
    public static class HttpUtility
    {
        /// <summary>Parses a query string; keys compare case-insensitively unless caseSensitive.</summary>
        public static NameValueCollection ParseQueryString(string query, bool caseSensitive)
        {
            var parsed = System.Web.HttpUtility.ParseQueryString(query ?? string.Empty);
            if (caseSensitive)
                return parsed;
            var result = new NameValueCollection(StringComparer.OrdinalIgnoreCase);
            result.Add(parsed);
            return result;
        }
    }
}
