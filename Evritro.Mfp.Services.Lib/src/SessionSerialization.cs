/*
 * Turns sessions into JSON and back for the Redis session store. Json.NET cannot create an
 * interface, so each interface-typed member gets a CustomCreationConverter: the session itself,
 * its device, its user and the device's authentication workflows. The converter makes the class
 * instance, and Json.NET then fills it from the JSON.
 */
using System;
using Evritro.Mfp.Services.Lib.Session.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Evritro.Mfp.Services.Lib.Session.SessionSerialization
{
    /// <summary>Creates the class behind an interface when JSON is read into the interface.</summary>
    public class InterfaceCreationConverter<TInterface, TClass> : CustomCreationConverter<TInterface>
        where TClass : TInterface, new()
    {
        /// <summary>
        /// The new() constraint gives TClass the public parameterless constructor this call needs.
        /// </summary>
        public override TInterface Create(Type objectType) => new TClass();
    }

    public class SessionCreationConverter : InterfaceCreationConverter<ISession, Session>
    {
    }

    /// <summary>Writes sessions as JSON; the registered converters rebuild the interfaces on reading.</summary>
    public class SessionSerializer : ISessionSerializer
    {
        private readonly JsonSerializerSettings _settings;

        /// <summary>
        /// The caller supplies two of the converters, and the session converter decides which
        /// ISession class Deserialize returns.
        /// </summary>
        public SessionSerializer(CustomCreationConverter<ISession> sessionConverter,
            CustomCreationConverter<ElteLix.Mps.Client.Mfp.Interfaces.IAuthenticationWorkflows> workflowsConverter)
        {
            _settings = new JsonSerializerSettings
            {
                Converters =
                {
                    sessionConverter, workflowsConverter,
                    new InterfaceCreationConverter<IDeviceInformation, DeviceInformation>(),
                    new InterfaceCreationConverter<IUserInformation, UserInformation>()
                }
            };
        }

        public string Serialize(ISession session) => JsonConvert.SerializeObject(session, _settings);

        public ISession Deserialize(string value) => JsonConvert.DeserializeObject<ISession>(value, _settings);
    }
}
