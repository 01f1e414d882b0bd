using System.ServiceModel.Description;

namespace Mps.Client.Mfp.Obrefen.Utils.SoapHelpers
{
    /// <summary>Writes the SOAP messages of the endpoints it is put on to the Obrefen service log.</summary>
    public interface IMessageInspectorBehavior : IEndpointBehavior
    {
    }
}
