/*
 * Specializes the shared WebApiStartup by passing its own type and the given delegating handlers
 * to the base constructor.
 */
using System.Collections.Generic;
using System.Net.Http;
using Mps.Client.Mfp.Service.Commons.Implementation;

namespace Mps.Client.Mfp.Obrefen.Auth.WebApi
{
    public class ObrefenAuthWebApiStartup : WebApiStartup
    {
        public ObrefenAuthWebApiStartup(List<DelegatingHandler> handlers) : base(typeof(ObrefenAuthWebApiStartup), handlers)
        {
        }
    }
}
