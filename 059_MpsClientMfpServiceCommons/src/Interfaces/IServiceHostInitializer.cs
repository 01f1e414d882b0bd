/*
 * Disposable contract whose Initialize creates and returns a WCF ServiceHost.
 */
using System;
using System.ServiceModel;

namespace Mps.Client.Mfp.Service.Commons.Interfaces
{
    public interface IServiceHostInitializer : IDisposable
    {
        ServiceHost Initialize();
    }
}
