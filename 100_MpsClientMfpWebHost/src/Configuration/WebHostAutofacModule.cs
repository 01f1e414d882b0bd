using Autofac;

using Mps.Client.Mfp.SecureJobIndexerProxy.Interfaces;
using Mps.Client.Mfp.WebHost.Implementation;
using Mps.Client.Mfp.WebHost.Interfaces;
using ElteLix.Mps.Client.Mfp.Interfaces;
using ElteLix.Mps.Client.Mfp.Web.Commons.Implementation;
using ElteLix.Mps.Client.Mfp.Web.Commons.Interface;

namespace Mps.Client.Mfp.WebHost.Configuration
{
    public class WebHostAutofacModule : Autofac.Module
    {
        public WebHostAutofacModule() { }

        protected override void Load(ContainerBuilder builder)
        {
            // WebApp is built once, from the resolved environment, startup and pull-print
            // environment; the host starts it with the other self-hosted web apps.
            builder.Register(ctx => new WebApp(ctx.Resolve<WebEnvironment>(), ctx.Resolve<Startup>(), ctx.Resolve<ISecurePullPrintEnvironment>()))
                .As<ISelfHostedWebApp>().SingleInstance();

            // What the web app and its Nancy modules resolve.
            builder.RegisterType<WebEnvironment>().AsSelf().As<IWebEnvironment>().SingleInstance();
            builder.RegisterType<Startup>().AsSelf().SingleInstance();
            builder.RegisterType<Bootstrapper>().AsSelf().SingleInstance();
            builder.RegisterType<ThemeResolver>().As<IThemeResolver>().SingleInstance();
            builder.RegisterType<NancyHeaderResolver>().As<INancyHeaderResolver>();
            builder.RegisterType<DateTimeHelper>().As<IDateTimeHelper>();
            builder.RegisterType<MPSResourceResolver.ResourceResolver>().As<MPSResourceResolver.IResourceResolver>();
            builder.RegisterType<AuthorizationHeaderParser>().As<IAuthorizationHeaderParser>();
        }
    }
}
