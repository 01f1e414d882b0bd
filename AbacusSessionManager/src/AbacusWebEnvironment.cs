using System;
using System.Collections.Generic;
using AbacusMFPCommonLib;

namespace AbacusSessionManager
{
    /// <summary>
    /// A device's session as the web environment keeps it: keyed by the device's IP address, and
    /// findable by the UI session id the device sends.
    /// </summary>
    public interface IAbacusDeviceSession
    {
        string SessionID { get; set; }
        CMPFDeviceSettings GetDevice();
    }

    /// <summary>
    /// The session of one device: the device, the user logged in at it, and the last card read.
    /// </summary>
    public class AbacusSharpSession : IAbacusDeviceSession
    {
        private string sessionID = string.Empty;
        private DateTime loginTime = DateTime.MinValue;

        public CMPFDeviceSettings Device { get; set; }
        public LoggedonUser User { get; set; }
        public string CardData { get; set; }

        public string SessionID
        {
            get { return sessionID; }
            set { sessionID = value ?? string.Empty; }
        }

        public CMPFDeviceSettings GetDevice()
        {
            return Device;
        }

        public void OnLogIn(LoggedonUser user)
        {
            User = user;
            loginTime = DateTime.Now;
        }

        /// <summary>
        /// Ends the login; the device stays in its session.
        /// </summary>
        public void OnLogOut(string userId)
        {
            User = null;
            CardData = string.Empty;
            loginTime = DateTime.MinValue;
        }

        /// <summary>
        /// Seconds since OnLogIn; very large when nobody logged in.
        /// </summary>
        public double SecondsElapsedSinceLogin()
        {
            return (DateTime.Now - loginTime).TotalSeconds;
        }

        public string GetLastCardData()
        {
            return CardData;
        }

        public void SetLastCardData(string cardData)
        {
            CardData = cardData;
        }
    }

    /// <summary>
    /// The device sessions of the process, keyed by device IP address.
    /// </summary>
    public sealed class AbacusWebEnvironment
    {
        private static readonly AbacusWebEnvironment instance = new AbacusWebEnvironment();
        private readonly Dictionary<string, IAbacusDeviceSession> sessions = new Dictionary<string, IAbacusDeviceSession>(StringComparer.OrdinalIgnoreCase);

        private AbacusWebEnvironment()
        {
        }

        public static AbacusWebEnvironment Instance
        {
            get { return instance; }
        }

        private static string KeyOf(IAbacusDeviceSession session)
        {
            CMPFDeviceSettings device = session.GetDevice();
            return device == null ? string.Empty : device.IPAddress;
        }

        /// <summary>
        /// The session of the device at this IP address, or null.
        /// </summary>
        public IAbacusDeviceSession GetDeviceFromSession(string ipAddress)
        {
            lock (sessions)
            {
                IAbacusDeviceSession session;
                if (ipAddress != null && sessions.TryGetValue(ipAddress, out session))
                    return session;
            }
            return null;
        }

        /// <summary>
        /// The session whose UI session id is this one, or null.
        /// </summary>
        public IAbacusDeviceSession GetDeviceBasedOnSession(string uiSessionId)
        {
            if (string.IsNullOrEmpty(uiSessionId))
                return null;
            lock (sessions)
            {
                foreach (IAbacusDeviceSession session in sessions.Values)
                {
                    if (session.SessionID == uiSessionId)
                        return session;
                }
            }
            return null;
        }

        /// <summary>
        /// Adds the session of a device that has none; false when its device already has one.
        /// </summary>
        public bool AddDeviceToSession(IAbacusDeviceSession session)
        {
            lock (sessions)
            {
                string key = KeyOf(session);
                if (sessions.ContainsKey(key))
                    return false;
                sessions.Add(key, session);
                return true;
            }
        }

        public void AddOrUpdateDeviceToSession(IAbacusDeviceSession session)
        {
            lock (sessions)
            {
                sessions[KeyOf(session)] = session;
            }
        }

        public bool RemoveDeviceFromSession(string ipAddress)
        {
            lock (sessions)
            {
                return ipAddress != null && sessions.Remove(ipAddress);
            }
        }
    }
}
