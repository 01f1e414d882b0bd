/*
 * Subscriber type taken by ISppSettingsService.RegisterSubscriber; Notify receives a customer id.
 */
using System;

namespace Mps.Client.Mfp.Service.Commons.Interfaces
{
    public interface ISettingsChangeSubscriber
    {
        void Notify(Guid customerID);
    }
}
