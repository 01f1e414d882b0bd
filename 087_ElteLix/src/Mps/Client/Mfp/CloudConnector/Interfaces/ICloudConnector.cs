/*
 * Contract with Start and Stop calls, plus disposal through IDisposable.
 */
using System;
namespace Mps.Client.Mfp.CloudConnector.Interfaces
{
    public interface ICloudConnector : IDisposable
    {
        void Start();
        void Stop();
    }
}
