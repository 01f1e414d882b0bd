/*
 * Async observer receiving the customer id whose secure release settings changed.
 */
using System;
using System.Threading.Tasks;

namespace Mps.Client.Mfp.Service.Commons.Interfaces
{
    public interface ISecureReleaseSettingsChangedEventObserver
    {
        Task OnSettingsChangedEvent(Guid customerId);
    }
}
