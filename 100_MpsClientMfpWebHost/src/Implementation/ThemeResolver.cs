/*
 * Resolves the UI theme for each customer. The constructor reads the LESS template and builds a
 * default theme from a bundled JSON file, and either failure stops construction. It also registers
 * the theme cache key as a dependency of the settings cache key. GetThemeAsync first checks the
 * per-customer cache. On a miss it reads the theme name from the settings, fetches that theme,
 * substitutes its colors into the template and lays its images over the default images. Only a
 * finished theme or a blank-name default is cached; lookup failures return the default without
 * caching it.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Web.Http;
using Autofac.Core.Activators.Reflection;
using Autofac.Features.AttributeFilters;
using Mps.Client.Mfp.Service.Commons;
using Mps.Client.Mfp.Service.Commons.Interfaces;
using Mps.Client.Mfp.WebHost.Interfaces;
using Nancy;
using Newtonsoft.Json;
using ElteLix.Mps.Client.Mfp.Constants;
using ElteLix.Mps.Client.Mfp.Interfaces;
using System.IO.Abstractions;
using System.Collections.Generic;
using System.Linq;
using Evritro.Core.Configuration;
using Microsoft.Extensions.Configuration;
using Evritro.Mps.SecurePullPrint.iMFP.DataService.Models;

namespace Mps.Client.Mfp.WebHost.Implementation
{
    public class ThemeResolver : IThemeResolver
    {
        private readonly ILogProvider _logger;
        private readonly ISppSettingsService _sppSettingsService;
        private readonly IFileSystem _fileSystem;
        private readonly ISiteServiceCache _cache;
        private readonly IConfigurationBuilder _configurationBuilder;
        private Theme _defaultTheme;
        private string _unstyledCss;

        private readonly string _themeCacheKey = "ThemeResolver:theme";

        public ThemeResolver(ILogProvider logger, ISppSettingsService sppSettingsService, IRootPathProvider rootPath, IFileSystem fileSystem, ISiteServiceCache cache, IConfigurationBuilder configurationBuilder)
        {
            _logger = logger;
            _sppSettingsService = sppSettingsService;
            _fileSystem = fileSystem;
            _cache = cache;
            _configurationBuilder = configurationBuilder;

            // The CSS must be loaded before CreateDefaultTheme runs, because that method passes
            // _unstyledCss to Theme.BuildTheme.
            _unstyledCss = GetUnstyledCss(Path.Combine(rootPath.GetRootPath(), "css", "themeTemplate.less"));
            _defaultTheme = CreateDefaultTheme(Path.Combine(rootPath.GetRootPath(), "json", "themeDefault.json"));

            // Watch the theme from the tenant settings cache.
            _cache.RegisterCacheKeyDependencies(sppSettingsService.GetSettingsCacheKey(), new[] { _themeCacheKey });
        }

        public async Task<Theme> GetThemeAsync(Guid customerId)
        {
            // Customer themes and blank-name defaults share this one cache key per customer, and a
            // hit is returned as it is.
            Theme response = _cache.GetValue<Theme>(customerId, _themeCacheKey);
            if (response != null)
            {
                return response;
            }

            string themeName;
            try
            {
                var sppSettings = await _sppSettingsService.GetSettingsAsync(customerId);
                themeName = sppSettings.Theme;
            }
            catch (Exception e)
            {
                _logger.Runtime.LogError(Vendor.NotSet, e, $"[ThemeResolver.GetThemeAsync] Unable to get theme name for customer {customerId}, using default.");
                // The default is returned but not cached, so the next request for this customer
                // retries the settings lookup.
                return _defaultTheme;
            }

            if (string.IsNullOrWhiteSpace(themeName))
            {
                // Cache the theme so we will only try to retrieve the tenant settings once,
                // not on every request. The theme name will be updated (along with a
                // notification to clear the theme response cache) when the tenant
                // settings are recached at the SPP.
                _cache.SetValue(customerId, _themeCacheKey, _defaultTheme);
                return _defaultTheme;
            }

            // Provisional theme with the template CSS still unsubstituted and copies of the
            // default image dictionaries. It is cached as it stands when the fetched theme has no
            // Mfp values. Copying means changes to this object do not reach _defaultTheme.
            response = new Theme
            {
                Css = _unstyledCss,
                FinishingOptionsImageSourceValues = new Dictionary<string, string>(_defaultTheme.FinishingOptionsImageSourceValues),
                ImageSourceValues = new Dictionary<string, object>(_defaultTheme.ImageSourceValues),
                VendorLogoImageSourceValues = new Dictionary<string, object>(_defaultTheme.VendorLogoImageSourceValues),
                Name = themeName,
            };
            
            try
            {
                var themeResponse = await _sppSettingsService.GetThemeAsync(customerId, response.Name);
                // Version is set before the Mfp check, so a theme without Mfp values still carries
                // its version.
                response.Version = themeResponse.Version;
                if (themeResponse.Mfp != null)
                {
                    // BuildTheme replaces the whole object, so the Version and the default images
                    // are applied again below.
                    response = Theme.BuildTheme(themeResponse, themeName, _unstyledCss);
                    response.Version = themeResponse.Version;
                    // Theme entries override defaults key by key, so any image the theme leaves
                    // out falls back to the default one.
                    response.FinishingOptionsImageSourceValues = MergeDefaults(_defaultTheme.FinishingOptionsImageSourceValues, response.FinishingOptionsImageSourceValues);
                    response.ImageSourceValues = MergeDefaults(_defaultTheme.ImageSourceValues, response.ImageSourceValues);
                    response.VendorLogoImageSourceValues = MergeDefaults(_defaultTheme.VendorLogoImageSourceValues, response.VendorLogoImageSourceValues);
                }
            }
            catch (Exception e)
            {
                _logger.Runtime.LogError(Vendor.NotSet, e, $"[ThemeResolver.GetThemeAsync] Unable to read theme '{themeName}' for customer {customerId}, using default.");
                // As with the settings failure above, the default is returned uncached so the
                // fetch is retried later.
                return _defaultTheme;
            }

            _cache.SetValue(customerId, _themeCacheKey, response);
            return response;
        }

        /// <summary>
        /// The shared instance is returned, so changing it would change the default for every
        /// caller.
        /// </summary>
        public Theme GetDefaultTheme()
        {
            return _defaultTheme;
        }

        /// <summary>
        /// Copies the defaults, then overwrites or adds each entry from values, so keys in values
        /// win. For example, defaults {img_logo: a, img_x: b} with values {img_logo: c} give
        /// {img_logo: c, img_x: b}. Null values yield a plain copy of defaults, while null defaults
        /// throw from ToDictionary.
        /// </summary>
        private static Dictionary<string, T> MergeDefaults<T>(IEnumerable<KeyValuePair<string, T>> defaults, IEnumerable<KeyValuePair<string, T>> values)
        {
            var merged = defaults.ToDictionary(kv => kv.Key, kv => kv.Value);
            if (values != null)
            {
                foreach (var kv in values)
                {
                    merged[kv.Key] = kv.Value;
                }
            }
            return merged;
        }

        private string GetUnstyledCss(string cssPath)
        {
            try
            {
                return _fileSystem.File.ReadAllText(cssPath);
            }
            catch (Exception e)
            {
                _logger.Runtime.LogError(Vendor.NotSet, e, $"[ThemeResolver.GetUnstyledCss] Unable to read base css file: {cssPath}.");
                // Rethrown so that the constructor, and so the resolver, fails when the template
                // cannot be read.
                throw;
            }
        }

        private Theme CreateDefaultTheme(string defaultThemePath)
        {
            try
            {
                _logger.Runtime.Log(Vendor.NotSet, $"[ThemeResolver.CreateDefaultTheme] loading bundled theme file from {defaultThemePath}");
                ThemeResponse defaultTheme;
                var defaultThemeFile = _fileSystem.File.ReadAllText(defaultThemePath);
                var themes = JsonConvert.DeserializeObject<ThemeResponse[]>(defaultThemeFile);
                // A file with exactly one theme uses it whatever its name; otherwise the name is
                // taken from configuration.
                if (themes.Length == 1)
                {
                    defaultTheme = themes[0];
                }
                else
                {
                    // The YAML file path is relative, so it resolves against the current working
                    // directory.
                    string defaultThemeName = (_configurationBuilder.AddYamlFile("App_data\\themeResolver.config.yml").Build()).GetSection("ThemeResolver:EnvironmentThemeName").Value;
                    // Names are compared case-insensitively, and FirstOrDefault takes the first
                    // theme when names repeat.
                    defaultTheme = themes.FirstOrDefault(dd => string.Equals(dd.Name, defaultThemeName, StringComparison.OrdinalIgnoreCase));
                    if (defaultTheme == null)
                    {
                        throw new Exception($"Environment theme name: '{defaultThemeName}' was not found in the themes bundled with the site service");
                    }
                }

                // The default theme is always named "default", whatever name it has in the bundled
                // file.
                return Theme.BuildTheme(defaultTheme, "default", _unstyledCss);
            }
            catch (Exception e)
            {
                _logger.Runtime.LogError(Vendor.NotSet, e, $"[ThemeResolver.CreateDefaultTheme] Unable to create default theme from file: {defaultThemePath}.");
                throw;
            }
        }
    }
}
