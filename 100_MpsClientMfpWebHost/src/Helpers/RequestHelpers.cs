using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using Nancy;

namespace Mps.Client.Mfp.WebHost.Helpers
{
    public static class RequestHelpers
    {
        public static IDictionary<string, string> ConvertQueryStringToDictionary(dynamic nancyQuery)
        {
            // Null is returned for a null query, a non-DynamicDictionary value and an empty query,
            // so callers see one "no parameters" result.
            if (nancyQuery == null) { return null; }

            if (nancyQuery.GetType() == typeof(DynamicDictionary))
            {
                var response = new Dictionary<string, string>();
                // Values become strings through ToString; a null value would throw.
                response = ((DynamicDictionary)nancyQuery).ToDictionary().ToDictionary(i => i.Key, i => i.Value.ToString());
                if (response.Count == 0) { return null; }
                return response;
            }

            return null;
        }

        /// <summary>
        /// Merges <paramref name="dict1"/> and <paramref name="dict2"/> and returns a dictionary with all keys
        /// in both dictionaries. If there are conflicting keys in both dictionaries then
        /// elements from <paramref name="dict2"/> are ignored.
        /// </summary>
        /// <typeparam name="Tkey">The dictionary key type.</typeparam>
        /// <typeparam name="Tval">The dictionary value type.</typeparam>
        /// <param name="dict1">The dictionary whose items to keep.</param>
        /// <param name="dict2">The dictionary whose item to add to the returned dictionary.</param>
        /// <returns>A dictionary containing all keys from both input dictionaries.</returns>
        public static IDictionary<Tkey, Tval> MergeDictionaries<Tkey, Tval>(IDictionary<Tkey, Tval> dict1, IDictionary<Tkey, Tval> dict2)
        {
            // Starting from a copy means neither input dictionary is changed.
            var mergedDictionary = new Dictionary<Tkey, Tval>();
            if (dict1 != null)
            {
                mergedDictionary = new Dictionary<Tkey, Tval>(dict1);
            }

            if (dict2 != null)
            {
                foreach (var kvp in dict2)
                {
                    // Keys already taken from dict1 win; duplicates in dict2 are skipped rather
                    // than throwing.
                    if (!mergedDictionary.ContainsKey(kvp.Key))
                    {
                        mergedDictionary.Add(kvp.Key, kvp.Value);
                    }
                }
            }

            // An empty merge returns null, not an empty dictionary, which matches
            // ConvertQueryStringToDictionary.
            if (mergedDictionary.Count <= 0)
            {
                return null;
            }

            return mergedDictionary;
        }
    }
}
