/*
 * Registers Nancy routes under /TestUI that serve test pages, scripts, images and fonts from the
 * testUI folder, plus one POST endpoint that binds device feature-test results from the request,
 * writes them to the runtime log and echoes them back. All routes are set up in the constructor,
 * so they exist as soon as Nancy builds the module. The logger is required and a null one throws.
 */
using System;
using ElteLix.Mps.Client.Mfp.Interfaces;
using Nancy;
using Nancy.ModelBinding;
using Nancy.Responses;

namespace Mps.Client.Mfp.WebHost.Modules
{
    internal class TestUIModule : NancyModule
    {
        private readonly ILogProvider _logger;

        private const string dynamicResxPrefix = "dynamic_";
        private const string resxSeparator = "_";
        private const string rootRoute = "/TestUI";

        private const string rootPath = "testUI";

        public TestUIModule(ILogProvider logger)
        {
            this._logger = logger ?? throw new ArgumentNullException(nameof(logger));

            // Views are resolved by name under the testUI folder; for example, the bare /TestUI
            // route renders testUI/index.
            Get[rootRoute] = parameters =>
            {
                return View[rootPath + "/index"];
            };

            Get[rootRoute + "/Styles"] = _ =>
            {
                return View[rootPath + "/page_Styles"];
            };

            Get[rootRoute + "/Fonts"] = _ =>
            {
                return View[rootPath + "/page_Fonts"];
            };

            Get[rootRoute + "/JS"] = _ =>
            {
                return View[rootPath + "/page_JS"];
            };

            Get[rootRoute + "/AJAX"] = _ =>
            {
                return View[rootPath + "/page_AJAX"];
            };

            Get[rootRoute + "/ScreenSize"] = _ =>
            {
                return View[rootPath + "/page_ScreenSize"];
            };

            Get[rootRoute + "/Images"] = _ =>
            {
                return View[rootPath + "/page_Images"];
            };

            Get[rootRoute + "/AutoTest"] = _ =>
            {
                return View[rootPath + "/page_AutoTest"];
            };

            // Response.AsFile picks the content type itself, while the JSON and font routes below
            // use GenericFileResponse with an explicit MIME type.
            Get[rootRoute + "/ajax.js"] = _ => Response.AsFile(rootPath + "/ajax.js");
            Get[rootRoute + "/ajaxPartial.html"] = _ => Response.AsFile(rootPath + "/ajaxPartial.html");
            Get[rootRoute + "/ajaxTempData.json"] = _ => new GenericFileResponse(rootPath + "/ajaxTempData.json", "application/json");

            Get[rootRoute + "/modernizr-custom.js"] = _ => Response.AsFile(rootPath + "/modernizr-custom.js");
            Get[rootRoute + "/objectShim.js"] = _ => Response.AsFile(rootPath + "/objectShim.js");

            Get[rootRoute + "/layout_grid.png"] = _ => Response.AsImage(rootPath + "/layout_grid.png");
            Get[rootRoute + "/layout_benchmark.gif"] = _ => Response.AsImage(rootPath + "/layout_benchmark.gif");

            Get[rootRoute + "/kiwi.svg"] = _ => Response.AsImage(rootPath + "/kiwi.svg");
            Get[rootRoute + "/kiwi.png"] = _ => Response.AsImage(rootPath + "/kiwi.png");
            Get[rootRoute + "/key.png"] = _ => Response.AsImage(rootPath + "/key.png");

            Get[rootRoute + "/kanit-v3-latin-regular.eot"] = _ => new GenericFileResponse(rootPath + "/kanit-v3-latin-regular.eot", "application/vnd.ms-fontobject");
            Get[rootRoute + "/kanit-v3-latin-regular.woff2"] = _ => new GenericFileResponse(rootPath + "/kanit-v3-latin-regular.woff2", "font/woff2");
            Get[rootRoute + "/kanit-v3-latin-regular.woff"] = _ => new GenericFileResponse(rootPath + "/kanit-v3-latin-regular.woff", "font/woff");
            Get[rootRoute + "/kanit-v3-latin-regular.ttf"] = _ => new GenericFileResponse(rootPath + "/kanit-v3-latin-regular.ttf", "application/x-font-truetype");
            Get[rootRoute + "/kanit-v3-latin-regular.svg#Kanit"] = _ => new GenericFileResponse(rootPath + "/kanit-v3-latin-regular.svg#Kanit", "image/svg+xml");

            // Binds the request body onto DeviceFeatureTestData, logs it under Vendor.Hp, and
            // returns the bound object as the response model.
            Post[rootRoute + "/DeviceFeatureTest"] = _ =>
            {
                var featureTestData = this.Bind<DeviceFeatureTestData>();
                _logger.Runtime.Log(ElteLix.Mps.Client.Mfp.Constants.Vendor.Hp, featureTestData.GetLogMessage(), "");
                return featureTestData;
            };
        }
    }

    /// <summary>
    /// Fields of one feature-test report, which GetLogMessage turns into a multi-line log entry.
    /// </summary>
    public class DeviceFeatureTestData
    {
        public string Heading { get; set; }
        public string FeatureData { get; set; }
        public string MakeModel { get; set; }
        public string UserAgent { get; set; }

        /// <summary>
        /// Builds heading, make/model and user-agent lines, then splits FeatureData on semicolons
        /// into lines and puts the header block in front. Example: Heading T, MakeModel M,
        /// UserAgent U and FeatureData "a; b;c" give six lines: T, Make/Model: M, User-Agent: U, a,
        /// b, c. FeatureData must be non-null because Replace is called on it; the other three may
        /// be null and concatenate as empty.
        /// </summary>
        public string GetLogMessage()
        {
            var result = Heading + Environment.NewLine ;
            result += "Make/Model: " + MakeModel + Environment.NewLine ;
            result += "User-Agent: " + UserAgent + Environment.NewLine;

            // "; " is replaced before ";" so the space after a separator is consumed instead of
            // starting the next line.
            result = FeatureData.Replace("; ", Environment.NewLine)
                .Replace(";", Environment.NewLine)
                .Insert(0, result);

            return result;
        }
    }
}
