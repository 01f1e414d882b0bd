using System;
using Autofac;

namespace ElteLix.Mps.Client.Mfp.Interfaces
{
    /// <summary>A background part of the host, started after the web apps and stopped first.</summary>
    public interface IChildService : IDisposable
    {
        void Start();
        void Stop();
    }

    /// <summary>A web application the host runs in its own process.</summary>
    public interface ISelfHostedWebApp
    {
        void SetDependencyResolver(ILifetimeScope container);
        void Start();
        void Stop();
        void Shutdown();
    }

    /// <summary>The address a self-hosted web app listens on.</summary>
    public interface IWebEnvironment
    {
        string WebAddress { get; }
    }

    public interface IWebServiceEnvironment
    {
        string BaseUrl { get; }
        string BrandingSkin { get; }
        string ImfpDataServiceUri { get; }
        string SecurePrintDashboardUri { get; }
    }

    public interface IDeploymentEnvironment
    {
        string DeploymentServiceAddress { get; }
        string AuthenticationWebAddress { get; set; }
    }

    public interface IProfileEnvironment
    {
        bool? IsProfilingEnabled { get; }
    }

    /// <summary>Settings of a Secure Pull Print customer.</summary>
    public interface ISecurePrinterSettings
    {
    }

    /// <summary>The session a device's embedded web browser holds.</summary>
    public interface IEngineWebSession
    {
    }

    /// <summary>Which sign-in workflows a device offers.</summary>
    public interface IAuthenticationWorkflows
    {
        bool IsProximityCardEnabled { get; }
        bool IsUserPasswordEnabled { get; }
    }
}
