// Stand-in for the Fuji device-management client SDK (namespace DeviceStatusManager), which is not in
// the repo and no registry serves. Its calls go to the device's management service at
// http(s)://<host>:<port>/ssm/Management/ (a Fuji device; stubs/FujiDevice stands in for one here) as
// SOAP requests: SetAttribute stores the objects' attributes and answers what the device now holds (status
// needReboot when a value changed), OperateService asks for an operation such as a restart. The
// credentials go as HTTP basic authentication. Only the members 056 AuthenticationAgentManager calls.
using System;
using System.Collections.Generic;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

namespace DeviceStatusManager
{
    public static class StatusConfig
    {
        public class Attribute
        {
            public string Name;
            public string Value;
        }

        public class Object
        {
            public string name;
            public Attribute[] attributes;
        }

        /// <summary>An object as the device reports it.</summary>
        public class ObjectInformation
        {
            public string name;
            public Attribute[] attributes;
        }

        /// <summary>needReboot: a setting changed and takes effect after the device restarts.</summary>
        public enum StatusType
        {
            success,
            needReboot
        }

        public class SetAttributeResult
        {
            public object[] Object;
            public StatusType status;
        }
    }

    /// <summary>The attributes of one reported object, by name.</summary>
    public class AttributeCollection
    {
        private readonly Dictionary<string, StatusConfig.Attribute> attributes = new Dictionary<string, StatusConfig.Attribute>();

        internal AttributeCollection(StatusConfig.Attribute[] list)
        {
            foreach (StatusConfig.Attribute a in list)
                attributes[a.Name] = a;
        }

        public bool Contains(string name)
        {
            return attributes.ContainsKey(name);
        }

        public StatusConfig.Attribute this[string name]
        {
            get { return attributes[name]; }
        }
    }

    public class StatusConfigManagement
    {
        private readonly DeviceConnection device;

        public StatusConfigManagement(string host, int port, bool useSSL)
        {
            device = new DeviceConnection(host, port, useSSL);
        }

        /// <summary>Without a port the device's default web port is used: 443 with SSL, else 80.</summary>
        public StatusConfigManagement(string host, bool useSSL)
            : this(host, useSSL ? 443 : 80, useSSL)
        {
        }

        public void SetCredential(string user, string password)
        {
            device.Credential = new NetworkCredential(user, password);
        }

        /// <summary>Pairs name, value, name, value, ... into attributes.</summary>
        public StatusConfig.Attribute[] CreateAttributes(string[] nameValuePairs)
        {
            StatusConfig.Attribute[] result = new StatusConfig.Attribute[nameValuePairs.Length / 2];
            for (int i = 0; i < result.Length; i++)
                result[i] = new StatusConfig.Attribute { Name = nameValuePairs[2 * i], Value = nameValuePairs[2 * i + 1] };
            return result;
        }

        public StatusConfig.Object CreateObject(string name, StatusConfig.Attribute[] attributes)
        {
            return new StatusConfig.Object { name = name, attributes = attributes };
        }

        public StatusConfig.SetAttributeResult SetAttribute(StatusConfig.Object[] objects)
        {
            StringBuilder request = new StringBuilder("<SetAttribute xmlns=\"" + DeviceConnection.Namespace + "\">");
            foreach (StatusConfig.Object o in objects)
            {
                request.Append("<Object name=\"" + SecurityElement.Escape(o.name) + "\">");
                foreach (StatusConfig.Attribute a in o.attributes)
                    request.Append("<Attribute name=\"" + SecurityElement.Escape(a.Name) + "\">" + SecurityElement.Escape(a.Value) + "</Attribute>");
                request.Append("</Object>");
            }
            XmlElement reply = device.Call("StatusConfig", request.Append("</SetAttribute>").ToString());
            List<object> reported = new List<object>();
            foreach (XmlElement o in reply.SelectNodes("*[local-name()='Object']"))
            {
                List<StatusConfig.Attribute> attributes = new List<StatusConfig.Attribute>();
                foreach (XmlElement a in o.SelectNodes("*[local-name()='Attribute']"))
                    attributes.Add(new StatusConfig.Attribute { Name = a.GetAttribute("name"), Value = a.InnerText });
                reported.Add(new StatusConfig.ObjectInformation { name = o.GetAttribute("name"), attributes = attributes.ToArray() });
            }
            return new StatusConfig.SetAttributeResult
            {
                Object = reported.ToArray(),
                status = (StatusConfig.StatusType)Enum.Parse(typeof(StatusConfig.StatusType), reply.GetAttribute("status"))
            };
        }

        /// <summary>The attributes of the named object in a reply, or null.</summary>
        public AttributeCollection SelectObject(string name, object[] objects)
        {
            foreach (object o in objects)
            {
                StatusConfig.ObjectInformation info = o as StatusConfig.ObjectInformation;
                if (info != null && info.name == name)
                    return new AttributeCollection(info.attributes);
            }
            return null;
        }
    }

    public class ServiceState
    {
        public enum StateTypeEnum
        {
            System
        }
    }

    public class ServiceStateManagement
    {
        private readonly DeviceConnection device;

        public ServiceStateManagement(string host, int port, bool useSSL)
        {
            device = new DeviceConnection(host, port, useSSL);
        }

        public ServiceStateManagement(string host, bool useSSL)
            : this(host, useSSL ? 443 : 80, useSSL)
        {
        }

        public void SetCredential(string user, string password)
        {
            device.Credential = new NetworkCredential(user, password);
        }

        /// <summary>Asks the device for the operation (e.g. a system restart after delay seconds).</summary>
        public void OperateService(int delay, ServiceState.StateTypeEnum target)
        {
            device.Call("ServiceState", "<OperateService xmlns=\"" + DeviceConnection.Namespace + "\" delay=\"" + delay + "\" target=\"" + target + "\"/>");
        }
    }

    /// <summary>One service of the device's management web services: a SOAP request, the body of the answer.</summary>
    internal class DeviceConnection
    {
        public const string Namespace = "http://www.fujixerox.co.jp/2003/12/ssm/management/statusConfig";
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private readonly string url;

        public DeviceConnection(string host, int port, bool useSSL)
        {
            url = (useSSL ? "https" : "http") + "://" + host + ":" + port + "/ssm/Management/";
        }

        public NetworkCredential Credential;

        /// <summary>The first element of the answer's body; a fault or a refused request throws.</summary>
        public XmlElement Call(string service, string body)
        {
            using (WebClient web = new WebClient())
            {
                web.Credentials = Credential;
                web.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                XmlDocument reply = new XmlDocument();
                reply.LoadXml(web.UploadString(url + service, "<soap:Envelope xmlns:soap=\"" + SoapNamespace + "\"><soap:Body>" + body + "</soap:Body></soap:Envelope>"));
                return (XmlElement)reply.GetElementsByTagName("Body", SoapNamespace)[0].SelectSingleNode("*");
            }
        }
    }
}
