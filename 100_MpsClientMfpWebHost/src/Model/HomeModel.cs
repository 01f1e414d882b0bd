/*
 * Carries the strings, theme, images, script locations and cache-busting query string a home view
 * needs, plus a ClientState exposed both as an object and as JSON.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Mps.Client.Mfp.WebHost.Model
{
    public class HomeModel
    {
        public Dictionary<string, object> StaticStrings { get; set; }

        public string ThemeCss { get; set; }

        public Dictionary<string, object> ImageSourceValues { get; set; }

        public string ImageSourceLogo { get; set; }

        public Uri ScriptAddress { get; set; }

        public string SignalRScriptInclude { get; set; }

        public String CacheInvalidatorQueryString { get; set; }

        public ClientState ClientState { get; } = new ClientState();

        /// <summary>
        /// Serialized anew on every read, so it reflects changes made to ClientState after
        /// construction.
        /// </summary>
        public String SerializedClientState => JsonConvert.SerializeObject(ClientState);
    }
}
