using System.Collections.Generic;
using ElteLix.Mps.Client.Mfp.Deployment.Implementation;
using Mps.Client.Mfp.Obrefen.Deployment.Interface;

namespace Mps.Client.Mfp.Obrefen.Deployment.Implementation
{
    /// <summary>
    /// The setup details of an Obrefen device, taken from the deployment request's key/value pairs by their
    /// property names (case-sensitive); other keys are ignored and missing ones stay null.
    /// </summary>
    public class ObrefenDeviceSetupDetails : DeviceSetupDetails, IObrefenDeviceSetupDetails
    {
        public ObrefenDeviceSetupDetails(IDictionary<string, string> setupDetails)
        {
            foreach (var property in typeof(DeviceSetupDetails).GetProperties())
            {
                if (property.CanWrite && setupDetails.TryGetValue(property.Name, out var value))
                    property.SetValue(this, value);
            }
        }
    }
}
