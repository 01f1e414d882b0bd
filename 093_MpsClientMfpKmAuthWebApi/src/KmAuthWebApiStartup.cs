/*
 * The Web API startup for this assembly, which passes its own type and the module's handler list
 * to WebApiStartup.
 */
namespace Mps.Client.Mfp.Km.Auth.WebApi
{
    using Mps.Client.Mfp.Service.Commons.Implementation;
    using System.Collections.Generic;
    using System.Net.Http;

    public class KmAuthWebApiStartup : WebApiStartup
    {
        public KmAuthWebApiStartup(List<DelegatingHandler> handlers) : base(typeof(KmAuthWebApiStartup), handlers)
        {
        }
    }
}
