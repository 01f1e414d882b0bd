// Stand-in for the Fuji device-management client SDK (namespace DeviceStatusManager), which is not in
// the repo and no registry serves; no device exists here either. Its calls act on a small in-memory
// device per host and port (SimulatedDevice): SetAttribute stores the objects' attributes and answers
// what the device now holds (status needReboot when a value changed), OperateService records the
// operation. Only the members 056
// AuthenticationAgentManager calls.
using System;
using System.Collections.Generic;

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
        private readonly SimulatedDevice device;

        public StatusConfigManagement(string host, int port, bool useSSL)
        {
            device = SimulatedDevice.Get(host, port);
        }

        /// <summary>Without a port the device's default web port is used: 443 with SSL, else 80.</summary>
        public StatusConfigManagement(string host, bool useSSL)
            : this(host, useSSL ? 443 : 80, useSSL)
        {
        }

        public void SetCredential(string user, string password)
        {
            device.User = user;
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
            List<object> reported = new List<object>();
            bool changed = false;
            lock (device)
            {
                foreach (StatusConfig.Object o in objects)
                {
                    Dictionary<string, string> stored;
                    if (!device.Objects.TryGetValue(o.name, out stored))
                        device.Objects[o.name] = stored = new Dictionary<string, string>();
                    foreach (StatusConfig.Attribute a in o.attributes)
                    {
                        string old;
                        changed |= !stored.TryGetValue(a.Name, out old) || old != a.Value;
                        stored[a.Name] = a.Value;
                    }
                    List<StatusConfig.Attribute> now = new List<StatusConfig.Attribute>();
                    foreach (KeyValuePair<string, string> a in stored)
                        now.Add(new StatusConfig.Attribute { Name = a.Key, Value = a.Value });
                    reported.Add(new StatusConfig.ObjectInformation { name = o.name, attributes = now.ToArray() });
                }
            }
            return new StatusConfig.SetAttributeResult { Object = reported.ToArray(), status = changed ? StatusConfig.StatusType.needReboot : StatusConfig.StatusType.success };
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
        private readonly SimulatedDevice device;

        public ServiceStateManagement(string host, int port, bool useSSL)
        {
            device = SimulatedDevice.Get(host, port);
        }

        public ServiceStateManagement(string host, bool useSSL)
            : this(host, useSSL ? 443 : 80, useSSL)
        {
        }

        public void SetCredential(string user, string password)
        {
            device.User = user;
        }

        /// <summary>Records the operation (e.g. a system restart after delay seconds).</summary>
        public void OperateService(int delay, ServiceState.StateTypeEnum target)
        {
            lock (device)
                device.Operations.Add(target + " restart in " + delay + " s");
        }
    }

    /// <summary>The in-memory device behind one host and port.</summary>
    public class SimulatedDevice
    {
        private static readonly Dictionary<string, SimulatedDevice> devices = new Dictionary<string, SimulatedDevice>();

        public readonly Dictionary<string, Dictionary<string, string>> Objects = new Dictionary<string, Dictionary<string, string>>();
        public readonly List<string> Operations = new List<string>();
        public string User;

        public static SimulatedDevice Get(string host, int port)
        {
            lock (devices)
            {
                SimulatedDevice device;
                if (!devices.TryGetValue(host + ":" + port, out device))
                    devices[host + ":" + port] = device = new SimulatedDevice();
                return device;
            }
        }
    }
}
