/*
 * Autofac module that wires the HP authentication and authorization services into the container.
 * It maps the two OXPd agent service contracts, plus a WCF request-data resolver and a
 * prompt-result provider, to their concrete types. The services take their constructor
 * dependencies from whatever else the container has registered.
 */
using Autofac;
using OXPd.Service.AuthenticationAgent;
using OXPd.Service.AuthorizationAgent;
using Mps.Client.Mfp.Service.Commons.Interfaces;
using Mps.Client.Mfp.Service.Commons.Web.Implementation;
using Mps.Client.Mfp.Service.Commons.Web.Interfaces;
using ElteLix.Mps.Client.Mfp.Hp.Authentication.Services.AuthenticationService;
using ElteLix.Mps.Client.Mfp.Hp.Authentication.Services.AuthenticationService.Implementation;
using ElteLix.Mps.Client.Mfp.Hp.Authentication.Services.AuthenticationService.Interface;
using ElteLix.Mps.Client.Mfp.Hp.Authentication.Services.AuthorizationService;

namespace ElteLix.Mps.Client.Mfp.Hp.Authentication.Services
{
    public class AuthenticationAutofacModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // InstancePerDependency builds a new object for every resolution. So work done in a
            // service constructor, such as AuthorizationAgentService reading its permission file,
            // repeats for each resolved instance.
            builder.RegisterType<AuthenticationAgentService>().As<IAuthenticationAgentService>().InstancePerDependency();
            builder.RegisterType<AuthorizationAgentService>().As<IAuthorizationAgentService>().InstancePerDependency();
            // No lifetime is given here, so Autofac's default applies, which is also a new
            // instance per dependency.
            builder.RegisterType<WcfRequestDataResolver>().As<IWcfRequestDataResolver>();
            builder.RegisterType<PromptResultProvider>().As<IPromptResultProvider>();
        }
    }
}
