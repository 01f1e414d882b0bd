/*
 * Keeps one mutable state object per device address in a static dictionary, so it lasts as long as
 * the application domain. The constructor looks up that object, or creates it, while holding a
 * lock on the dictionary. Each accessor then locks only that device's object. This makes a single
 * get or set atomic, but a run of several calls is not.
 */
using System.Collections.Generic;

namespace ServerSimulator
{
    /// <summary>
    /// Per-device state of the card authentication flow, keyed by the device address. Every instance made
    /// for the same address reads and writes the same values, so they outlive the request that set them.
    /// </summary>
    public class SharedState
    {
        /// <summary>
        /// A newly seen address starts with Secure on, empty strings, Port 0, FieldIndex -1 and
        /// media type None.
        /// </summary>
        private class DeviceState
        {
            public bool Secure = true;
            public int Port;
            public string SessionID = string.Empty;
            public string DeviceID = string.Empty;
            public string CardID = string.Empty;
            public string UserName = string.Empty;
            public string AuthMode = string.Empty;
            public int FieldIndex = -1;
            public bool AllowSelfRegistration;
            public AuthenticateMediaType MediaType = AuthenticateMediaType.None;
        }

        /// <summary>
        /// Entries are only ever added, never removed.
        /// </summary>
        private static readonly Dictionary<string, DeviceState> states = new Dictionary<string, DeviceState>();
        private readonly DeviceState state;

        public SharedState(string deviceAddress)
        {
            // Dictionary is not safe for concurrent writes, and the lock also makes two first
            // requests for one address end up sharing one state.
            lock (states)
            {
                // Dictionary throws on a null key, so a null address is stored under the empty
                // string and shares its state with "".
                string key = deviceAddress ?? string.Empty;
                if (!states.TryGetValue(key, out state))
                {
                    state = new DeviceState();
                    states[key] = state;
                }
            }
        }

        /// <summary>
        /// Locking the per-device object rather than the dictionary keeps requests for different
        /// devices from waiting on each other.
        /// </summary>
        public void setSecure(bool secure) { lock (state) state.Secure = secure; }
        public bool getSecure() { lock (state) return state.Secure; }
        public void setPort(int port) { lock (state) state.Port = port; }
        public int getPort() { lock (state) return state.Port; }
        public string getSessionID() { lock (state) return state.SessionID; }
        public void setSessionID(string sessionID) { lock (state) state.SessionID = sessionID; }
        public string getDeviceID() { lock (state) return state.DeviceID; }
        public void setDeviceID(string deviceID) { lock (state) state.DeviceID = deviceID; }
        public string getCardID() { lock (state) return state.CardID; }
        public void setCardID(string cardID) { lock (state) state.CardID = cardID; }
        public string getUserName() { lock (state) return state.UserName; }
        public void setUserName(string userName) { lock (state) state.UserName = userName; }
        public void setFieldIndex(int index) { lock (state) state.FieldIndex = index; }
        public void SetAuthMode(string mode) { lock (state) state.AuthMode = mode; }
        public string GetAuthMode() { lock (state) return state.AuthMode; }
        public void SetAllowSelfRegistration(bool allow) { lock (state) state.AllowSelfRegistration = allow; }
        public bool GetAllowSelfRegistration() { lock (state) return state.AllowSelfRegistration; }
        public void SetAuthMediaType(AuthenticateMediaType mediaType) { lock (state) state.MediaType = mediaType; }
        public AuthenticateMediaType GetAuthMediaType() { lock (state) return state.MediaType; }
    }
}
