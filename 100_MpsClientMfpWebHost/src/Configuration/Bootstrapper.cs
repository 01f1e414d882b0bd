/*
 * Configures the Nancy web app that runs under OWIN. It finds Nancy modules in its own assembly,
 * points Nancy at the web root folder, adds CORS headers to every response, and serves four static
 * folders with a Cache-Control max-age. Modules are resolved from the Autofac lifetime scope
 * passed in, not from a container Nancy builds itself. Each static folder route wraps Nancy's
 * directory handler and adds the header only when that handler returned a response.
 */
using System;
using System.Collections.Generic;
using System.IO.Abstractions;
using System.Linq;
using System.Reflection;
using Autofac;
using Mps.Client.Mfp.WebHost.Helpers;
using Nancy;
using Nancy.Bootstrapper;
using Nancy.Bootstrappers.Autofac;
using Nancy.Conventions;
using Nancy.Owin;

namespace Mps.Client.Mfp.WebHost.Configuration
{
    /// <summary>
    /// Bootstrapper for web application
    /// </summary>
    public class Bootstrapper : AutofacNancyBootstrapper
    {
        /// <summary>
        /// The host's Autofac scope, handed to Nancy as its application container.
        /// </summary>
        private readonly ILifetimeScope _lifetimeScope;
        private IEnumerable<ModuleRegistration> _modules;
        private IRootPathProvider _rootPathProvider;

        public Bootstrapper(ILifetimeScope lifetimeScope)
        {
            _lifetimeScope = lifetimeScope;
        }

        protected override IEnumerable<ModuleRegistration> Modules
        {
            get
            {
                // Built on first read and cached as an array, so the reflection scan runs once; it
                // picks every type in the runtime type's assembly that derives from NancyModule.
                return _modules ?? (_modules = Assembly.GetAssembly(GetType()).GetTypes().Where(typeof(NancyModule).IsAssignableFrom).Select(t => new ModuleRegistration(t)).ToArray());
            }
        }

        /// <summary>
        /// Created once, on first use; the root path is read from WebApp.WebRootFolder when the
        /// provider is constructed.
        /// </summary>
        protected override IRootPathProvider RootPathProvider => _rootPathProvider ?? (_rootPathProvider = new CustomRootPathProvider());

        protected override IEnumerable<IApplicationStartup> GetApplicationStartupTasks()
        {
            // Keeps Nancy's error traces on; this is a process-wide static setting.
            StaticConfiguration.DisableErrorTraces = false;
            // Runs after each request and lets any origin call with GET or POST, sending only the
            // listed headers.
            ApplicationPipelines.AfterRequest.AddItemToEndOfPipeline((ctx) =>
            {
                ctx.Response.WithHeader("Access-Control-Allow-Origin", "*")
                    .WithHeader("Access-Control-Allow-Methods", "GET, POST")
                    .WithHeader("Access-Control-Allow-Headers", "Accept, Origin, Content-Type");
            });

            return base.GetApplicationStartupTasks();
        }

        protected override void ConfigureConventions(NancyConventions conventions)
        {
            // Each entry maps a URL folder to a content folder of the same name and serves only
            // the listed extensions; the cast turns the max-age constant into a number of days.
            conventions.StaticContentsConventions.Add(
                StaticContentConventionBuilderAddOn.AddDirectoryWithCacheControlHeader("js",
                    (int) CacheControlMaxAgeConstants.JavascriptFiles, "js", ".js", ".map")
                );

            conventions.StaticContentsConventions.Add(
                StaticContentConventionBuilderAddOn.AddDirectoryWithCacheControlHeader("css",
                    (int)CacheControlMaxAgeConstants.CssFiles, "css", ".css", ".map")
                );

            conventions.StaticContentsConventions.Add(
                StaticContentConventionBuilderAddOn.AddDirectoryWithCacheControlHeader("images", (int)CacheControlMaxAgeConstants.Images, "images", ".png", ".gif", ".jpg", ".svg"));

            conventions.StaticContentsConventions.Add(
                StaticContentConventionBuilderAddOn.AddDirectoryWithCacheControlHeader("assets", (int)CacheControlMaxAgeConstants.Other, "assets", ".xsd"));

            base.ConfigureConventions(conventions);
        }
        /// <summary>
        /// Left empty, so nothing extra is registered; modules get what the host scope already
        /// holds.
        /// </summary>
        protected override void ConfigureApplicationContainer(ILifetimeScope container)
        {
        }

        protected override void ConfigureRequestContainer(ILifetimeScope container, NancyContext context)
        {
        }

        /// <summary>
        /// Nancy resolves modules from the host's scope instead of building its own container.
        /// </summary>
        protected override ILifetimeScope GetApplicationContainer() => _lifetimeScope;
    }

    public class CustomRootPathProvider : IRootPathProvider
    {
        private readonly string _nancyViewsFolder;

        public CustomRootPathProvider()
        {
            _nancyViewsFolder = WebApp.WebRootFolder;
        }

        public string GetRootPath() => _nancyViewsFolder;
    }

    static class StaticContentConventionBuilderAddOn
    {
        public static Func<NancyContext, string, Response> AddDirectoryWithCacheControlHeader(string requestedPath, int maxAgeDays, string contentPath = null, params string[] allowedExtensions)
        {
            var responseBuilder = StaticContentConventionBuilder.AddDirectory(requestedPath, contentPath, allowedExtensions);

            return (ctx, root) =>
            {
                // Null means the request did not match this folder or extension list, so no header
                // is added and Nancy tries the next convention.
                var response = responseBuilder(ctx, root);
                if (response != null)
                {
                    // Days become seconds: 7 days gives 604800, and the header reads
                    // max-age=604800.
                    var maxAgeSeconds = TimeSpan.FromDays(maxAgeDays).TotalSeconds.ToString();
                    response.Headers.Add("Cache-Control", $"max-age={maxAgeSeconds}"); // New header
                }

                // returns original response builder proper response.
                return response;
            };
        }
    }
}
