using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using OXPd.Client;
using OXPd.Domain.ServiceDiscovery;
using OXPd.Helpers;
using OXPd.Service.Accessories;
using OXPd.Service.Authentication;
using OXPd.Service.Authorization;
using OXPd.Service.Statistics;

// Stand-in for the HP OXPd device SDK: the discovery tree of a device's OXPd services and the proxies to
// them. A device lists its services at its discovery address (<discoveryTree><service resourceType=
// revision= uri=/>...); a proxy's operation is an HTTPS POST to <service uri>/<operation>, its text
// arguments in the query, its record as XML in the body, the device's administrator password as basic
// authentication (user "admin"); the answer is the result as XML, a refusal the device's message. A proxy
// to a service that needs the administrator first reads the service's description with that login.
namespace OXPd.Domain.ServiceDiscovery
{
    public class ServiceNotFoundInDiscoveryTreeException : Exception
    {
        private readonly string resourceType;
        private readonly string revision;

        public ServiceNotFoundInDiscoveryTreeException(string resourceType, string revision)
            : base("The device offers no " + resourceType + " service of revision " + revision + ".")
        {
            this.resourceType = resourceType;
            this.revision = revision;
        }

        public string getResourceType() { return resourceType; }

        public string getRevision() { return revision; }
    }

    /// <summary>The OXPd services a device offers, read from its discovery address.</summary>
    public class OXPdDiscoveryTree
    {
        private readonly Dictionary<string, XmlElement> services = new Dictionary<string, XmlElement>();

        public OXPdDiscoveryTree(Uri discoveryUri)
        {
            XmlDocument tree = new XmlDocument();
            try
            {
                tree.LoadXml(OXPdClient.Send("GET", discoveryUri.ToString(), null, null));
            }
            catch (XmlException ex)
            {
                throw new OXPd.Common.TranslatorException("The discovery tree of " + discoveryUri + " can't be read.", ex);
            }
            foreach (XmlElement service in tree.GetElementsByTagName("service"))
                services[service.GetAttribute("resourceType")] = service;
        }

        /// <summary>The address of the service of this type and revision.</summary>
        public string Find(string resourceType, string revision)
        {
            XmlElement service;
            if (!services.TryGetValue(resourceType, out service) || service.GetAttribute("revision") != revision)
                throw new ServiceNotFoundInDiscoveryTreeException(resourceType, revision);
            return service.GetAttribute("uri");
        }
    }
}

namespace OXPd.Client
{
    /// <summary>The HTTPS wire to a device's OXPd service.</summary>
    public class OXPdClient
    {
        public const string Revision = "1.7";
        private readonly string serviceUri;
        private readonly string adminPassword;

        public OXPdClient(string serviceUri, string adminPassword)
        {
            this.serviceUri = serviceUri;
            this.adminPassword = adminPassword;
        }

        /// <summary>Calls an operation with text arguments ("name", value, ...) and a record; gives the answer's XML.</summary>
        public string Call(string operation, object record, params string[] arguments)
        {
            StringBuilder query = new StringBuilder();
            for (int i = 0; i + 1 < arguments.Length; i += 2)
                query.Append(i == 0 ? "?" : "&").Append(arguments[i]).Append('=').Append(Uri.EscapeDataString(arguments[i + 1] ?? string.Empty));
            string body = null;
            if (record != null)
            {
                StringWriter writer = new StringWriter();
                new XmlSerializer(record.GetType()).Serialize(writer, record);
                body = writer.ToString();
            }
            return Send("POST", serviceUri + "/" + operation + query, body, adminPassword);
        }

        public T Call<T>(string operation)
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(Call(operation, null)));
        }

        /// <summary>One request to a device; a refusal throws a WebException with the device's message.</summary>
        public static string Send(string method, string uri, string body, string adminPassword)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
            request.Method = method;
            request.KeepAlive = false;
            if (adminPassword != null)
                request.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("admin:" + adminPassword));
            if (body != null || method == "POST")
            {
                byte[] data = Encoding.UTF8.GetBytes(body ?? string.Empty);
                request.ContentType = "text/xml; charset=utf-8";
                using (Stream stream = request.GetRequestStream())
                    stream.Write(data, 0, data.Length);
            }
            try
            {
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    return reader.ReadToEnd();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                string message;
                using (StreamReader reader = new StreamReader(ex.Response.GetResponseStream()))
                    message = reader.ReadToEnd();
                throw new WebException(string.IsNullOrEmpty(message) ? ex.Message : message, ex, ex.Status, ex.Response);
            }
        }
    }
}

namespace OXPd.Helpers
{
    public class ManufacturerInfo
    {
        public string deviceSerialNumber;
        public string ipAddress;
        public string modelName;
    }

    public interface IOXPdProxy
    {
        string Hostname { get; }
    }

    public interface IDeviceInfoProxy : IOXPdProxy
    {
        ManufacturerInfo GetManufacturerInfo();
    }

    public interface IAccessoriesProxy : IOXPdProxy
    {
        void RegisterOwnedAccessory(OwnedAccessoryRecord record);
        void UnregisterAccessory(int vendorId, int productId, string serialNumber);
    }

    public interface IStatisticsProxy : IOXPdProxy
    {
        void RegisterStatisticsAgent(StatisticsAgentRecord record);
        void UnregisterStatisticsAgent(string id);
        void UnregisterAllCriticalStatisticsAgents();
    }

    public interface IAuthorizationProxy : IOXPdProxy
    {
        /// <summary>Sets the device's authorization configuration; null removes it.</summary>
        void SetConfiguration(ProxyConfiguration configuration);
    }

    public interface IAuthenticationProxy : IOXPdProxy
    {
        void RegisterAuthenticationAgent(AuthenticationAgentRecord record);
        void UnregisterAuthenticationAgent(string id);
    }

    /// <summary>The device's run-time commands on its panel's UI contexts (no administrator login).</summary>
    public interface IUIContextProxy : IOXPdProxy
    {
        /// <summary>Closes the page the device shows in this UI context.</summary>
        void ReleaseUIContext(string uiContextId);
        /// <summary>Makes the device sign in again, asking its authentication agent.</summary>
        void InvokeAuthenticationContext();
    }

    internal class DeviceServiceProxy : IDeviceInfoProxy, IAccessoriesProxy, IStatisticsProxy, IAuthorizationProxy, IAuthenticationProxy, IUIContextProxy
    {
        private readonly OXPdClient client;

        public DeviceServiceProxy(OXPdDiscoveryTree tree, string resourceType, string address, string adminPassword)
        {
            string uri = tree.Find(resourceType, OXPdClient.Revision);
            // A service that needs the administrator is opened with the login, so a wrong password fails here.
            if (adminPassword != null)
                OXPdClient.Send("GET", uri, null, adminPassword);
            client = new OXPdClient(uri, adminPassword);
            Hostname = address;
        }

        public string Hostname { get; private set; }

        public ManufacturerInfo GetManufacturerInfo() { return client.Call<ManufacturerInfo>("GetManufacturerInfo"); }

        public void RegisterOwnedAccessory(OwnedAccessoryRecord record) { client.Call("RegisterOwnedAccessory", record); }

        public void UnregisterAccessory(int vendorId, int productId, string serialNumber)
        {
            client.Call("UnregisterAccessory", null, "vendorId", vendorId.ToString(), "productId", productId.ToString(), "serialNumber", serialNumber);
        }

        public void RegisterStatisticsAgent(StatisticsAgentRecord record) { client.Call("RegisterStatisticsAgent", record); }

        public void UnregisterStatisticsAgent(string id) { client.Call("UnregisterStatisticsAgent", null, "id", id); }

        public void UnregisterAllCriticalStatisticsAgents() { client.Call("UnregisterAllCriticalStatisticsAgents", null); }

        public void SetConfiguration(ProxyConfiguration configuration) { client.Call("SetConfiguration", configuration); }

        public void RegisterAuthenticationAgent(AuthenticationAgentRecord record) { client.Call("RegisterAuthenticationAgent", record); }

        public void UnregisterAuthenticationAgent(string id) { client.Call("UnregisterAuthenticationAgent", null, "id", id); }

        public void ReleaseUIContext(string uiContextId) { client.Call("ReleaseUIContext", null, "id", uiContextId); }

        public void InvokeAuthenticationContext() { client.Call("InvokeAuthenticationContext", null); }
    }
}

namespace OXPd.Domain.ServiceDiscoveryProxies
{
    public class DeviceInfoProxyFactory
    {
        public IDeviceInfoProxy CreateProxy(OXPdDiscoveryTree tree, string address, string adminPassword)
        {
            return new DeviceServiceProxy(tree, "DeviceInfo", address, adminPassword);
        }
    }

    public class AccessoriesProxyFactory
    {
        public IAccessoriesProxy CreateProxy(OXPdDiscoveryTree tree, string address, string adminPassword)
        {
            return new DeviceServiceProxy(tree, "Accessories", address, adminPassword);
        }
    }

    public class StatisticsProxyFactory
    {
        public IStatisticsProxy CreateProxy(OXPdDiscoveryTree tree, string address, string adminPassword)
        {
            return new DeviceServiceProxy(tree, "Statistics", address, adminPassword);
        }
    }

    public class AuthorizationProxyFactory
    {
        public IAuthorizationProxy CreateProxy(OXPdDiscoveryTree tree, string address, string adminPassword)
        {
            return new DeviceServiceProxy(tree, "Authorization", address, adminPassword);
        }
    }

    public class AuthenticationProxyFactory
    {
        public IAuthenticationProxy CreateProxy(OXPdDiscoveryTree tree, string address, string adminPassword)
        {
            return new DeviceServiceProxy(tree, "Authentication", address, adminPassword);
        }
    }

    public class UIContextProxyFactory
    {
        public IUIContextProxy CreateProxy(OXPdDiscoveryTree tree, string address)
        {
            return new DeviceServiceProxy(tree, "UIContext", address, null);
        }
    }
}
