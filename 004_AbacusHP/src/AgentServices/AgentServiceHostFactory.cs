using System;
using System.ServiceModel;
using System.ServiceModel.Activation;

namespace Abacus.HP.AgentServices
{
    /// <summary>
    /// Makes the hosts of the agent services in the site (HPAgents/*.svc). Mono's ServiceHost.Open leaves an
    /// ambient System.Transactions transaction on the request thread that opens it, which would take in (and
    /// never commit) the database work of later requests on that thread; each host clears it once open.
    /// </summary>
    public class AgentServiceHostFactory : ServiceHostFactory
    {
        /// <summary>The host of the service the .svc names (a service class of this assembly).</summary>
        public override ServiceHostBase CreateServiceHost(string constructorString, Uri[] baseAddresses)
        {
            return new AgentServiceHost(typeof(AgentServiceHostFactory).Assembly.GetType(constructorString, true), baseAddresses);
        }

        private class AgentServiceHost : ServiceHost
        {
            public AgentServiceHost(Type serviceType, Uri[] baseAddresses) : base(serviceType, baseAddresses)
            {
            }

            protected override void OnOpened()
            {
                base.OnOpened();
                System.Transactions.Transaction.Current = null;
            }
        }
    }
}
