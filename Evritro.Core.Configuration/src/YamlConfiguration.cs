/*
 * Lets a Microsoft.Extensions.Configuration builder read YAML settings. AddYamlFile registers a
 * required, non-reloading source, whose Build makes the provider, and the file provider base class
 * opens the file and hands its stream to Load. Load reads line by line, keeps a stack of open
 * parent keys by indentation, and fills a case-insensitive dictionary of colon-joined keys that
 * becomes the provider's Data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Extensions.Configuration;

namespace Evritro.Core.Configuration
{
    public static class YamlConfigurationExtensions
    {
        /// <summary>
        /// Adds a YAML settings file. A relative path is taken from the program's folder; Windows
        /// separators are accepted on every platform.
        /// </summary>
        public static IConfigurationBuilder AddYamlFile(this IConfigurationBuilder builder, string path)
        {
            // A missing file is an error when the configuration is built, and later edits are read
            // only by a new build.
            return builder.Add(new YamlConfigurationSource
            {
                Path = path.Replace('\\', Path.DirectorySeparatorChar),
                Optional = false,
                ReloadOnChange = false
            });
        }
    }

    public class YamlConfigurationSource : FileConfigurationSource
    {
        public override IConfigurationProvider Build(IConfigurationBuilder builder)
        {
            // EnsureDefaults fills in the file provider from the builder where the source has
            // none, before the provider reads through it.
            EnsureDefaults(builder);
            return new YamlConfigurationProvider(this);
        }
    }

    /// <summary>
    /// Reads the block-mapping form of YAML the service's settings files use: nested "key: value"
    /// lines by indentation, "- item" list entries (keys 0, 1, ...), quoted values and # comments.
    /// Nested keys are joined with ':' as configuration keys are.
    /// </summary>
    public class YamlConfigurationProvider : FileConfigurationProvider
    {
        public YamlConfigurationProvider(YamlConfigurationSource source) : base(source)
        {
        }

        public override void Load(Stream stream)
        {
            // data holds leaf values, path is the stack of (indent, key) for keys whose values
            // follow on deeper lines, and listCounters gives the next list index per parent key.
            var data = new SortedDictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var path = new List<KeyValuePair<int, string>>();
            var listCounters = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

            using (var reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    var text = StripComment(line);
                    if (text.Trim().Length == 0 || text.Trim() == "---")
                        continue;

                    var indent = text.Length - text.TrimStart().Length;
                    text = text.Trim();
                    // Pops every open key indented as deep as this line or deeper, so a line at
                    // the same or a shallower indent closes those blocks.
                    while (path.Count > 0 && path[path.Count - 1].Key >= indent)
                        path.RemoveAt(path.Count - 1);

                    var parent = string.Join(":", path.ConvertAll(p => p.Value));
                    string key;
                    string value = null;
                    // Each item under the same parent takes the next index: under "a:" then "
                    // c:", the lines "    - x" and "    - y" give a:c:0 = x and a:c:1 = y.
                    if (text.StartsWith("- ") || text == "-")
                    {
                        listCounters.TryGetValue(parent, out var index);
                        listCounters[parent] = index + 1;
                        key = index.ToString();
                        value = text.Substring(1).Trim();
                    }
                    else
                    {
                        var colon = text.IndexOf(':');
                        if (colon < 0)
                            throw new FormatException($"Line '{line}' is not a 'key: value' line.");
                        key = Unquote(text.Substring(0, colon).Trim());
                        value = text.Substring(colon + 1).Trim();
                    }

                    var fullKey = parent.Length == 0 ? key : parent + ":" + key;
                    // An empty value opens a nested block: the key is pushed with its indent and
                    // gets no entry. Otherwise the value is stored, and a later line with the same
                    // full key replaces it.
                    if (value.Length == 0)
                        path.Add(new KeyValuePair<int, string>(indent, key));
                    else
                        data[fullKey] = Unquote(value);
                }
            }

            Data = data;
        }

        /// <summary>
        /// A # starts a comment only outside quotes and at the line start or after whitespace, so
        /// "a#b" is kept and x: "1 # 2" # note keeps only the quoted part.
        /// </summary>
        private static string StripComment(string line)
        {
            var quote = '\0';
            for (var i = 0; i < line.Length; i++)
            {
                var c = line[i];
                if (quote != '\0')
                {
                    if (c == quote)
                        quote = '\0';
                }
                else if (c == '"' || c == '\'')
                    quote = c;
                else if (c == '#' && (i == 0 || char.IsWhiteSpace(line[i - 1])))
                    return line.Substring(0, i);
            }
            return line;
        }

        /// <summary>
        /// Strips one pair of matching outer quotes and reads no escapes; a value such as "abc'
        /// stays as written.
        /// </summary>
        private static string Unquote(string value)
        {
            if (value.Length >= 2 && (value[0] == '"' || value[0] == '\'') && value[value.Length - 1] == value[0])
                return value.Substring(1, value.Length - 2);
            return value;
        }
    }
}
