/*
 * Expands the brace expressions of a template in one regex pass, replacing each match with text
 * built from the given values. The three operator forms share one lookup of the names that have
 * values, and differ only in how those values are joined and escaped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Evritro.Net.Http
{
    /// <summary>
    /// Expands URI templates (RFC 6570) of the forms the clients use: {var} (escaped), {+var}
    /// (reserved characters kept) and {?a,b} (query pairs). A variable without a value is left out.
    /// </summary>
    public static class UriTemplate
    {
        /// <summary>
        /// Group 1 captures an optional operator, one of +, ? or &amp;. Group 2 captures the
        /// comma-separated names up to the closing brace. A template without braces comes back
        /// unchanged.
        /// </summary>
        private static readonly Regex Expression = new Regex(@"\{([+?&]?)([^}]+)\}");

        public static string Resolve(string template, IDictionary<string, object> values)
        {
            return Expression.Replace(template, match =>
            {
                var op = match.Groups[1].Value;
                // Names are trimmed, so "{?a, b}" looks up "a" and "b".
                var names = match.Groups[2].Value.Split(',').Select(n => n.Trim());
                var present = names
                    .Where(n => values.TryGetValue(n, out var v) && v != null)
                    .Select(n => new KeyValuePair<string, string>(n, Convert.ToString(values[n], System.Globalization.CultureInfo.InvariantCulture)))
                    .ToList();
                // When none of the names has a non-null value, the whole expression becomes empty,
                // operator included. So "{?page}" with no page gives nothing rather than a bare
                // "?".
                if (present.Count == 0)
                    return string.Empty;

                switch (op)
                {
                    // Values are joined by commas without escaping, so the value "a/b" stays
                    // "a/b".
                    case "+":
                        return string.Join(",", present.Select(p => p.Value));
                    case "?":
                    case "&":
                        var query = new StringBuilder(op);
                        // Names go in unescaped and values are percent-encoded. Example: {?a,b}
                        // with a=1 and b="x y" gives "?a=1&b=x%20y".
                        query.Append(string.Join("&", present.Select(p => p.Key + "=" + Uri.EscapeDataString(p.Value))));
                        return query.ToString();
                    default:
                        // Values are escaped, so "a/b" becomes "a%2Fb".
                        return string.Join(",", present.Select(p => Uri.EscapeDataString(p.Value)));
                }
            });
        }
    }
}
