using Autofac;

using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using Mps.Client.Mfp.SecureJobIndexerProxy.Services;

namespace Mps.Client.Mfp.WebHost.Configuration
{
    public class WebHostAutofacModule : Autofac.Module
    {
        public WebHostAutofacModule() { }

        protected override void Load(ContainerBuilder builder)
        {
            // WebApp is built from the resolved environment, startup and pull-print environment on
            // each resolve.
            builder.Register(ctx => new WebApp(ctx.Resolve<WebEnvironment>(), ctx.Resolve<Startup>(), ctx.Resolve<ISecurePullPrintEnvironment>()));
            
        }
    }
}
