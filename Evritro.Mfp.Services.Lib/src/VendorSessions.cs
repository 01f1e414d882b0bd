using Evritro.Mfp.Services.Lib.Session.Interfaces;

namespace Evritro.Mfp.Services.Lib.Session
{
    /// <summary>A device session with the state of the HP authentication agent at the device.</summary>
    public class HpSession : Session
    {
        public string AuthenticationContextId { get; set; }
        public string ServerContextId { get; set; }
        public bool IsUnlocked { get; set; }
        public string CardReaderAttachedEvent { get; set; }
        public string CardReaderAttachedMessageId { get; set; }

        /// <summary>The session itself when it is an HP one (or null); else an HP session over its customer, device and user.</summary>
        public static HpSession Convert(ISession session) =>
            session == null ? null : session as HpSession ?? new HpSession { CustomerId = session.CustomerId, Device = session.Device, User = session.User };
    }

    /// <summary>A session over another one's customer, device and user (the wrapped session's own objects).</summary>
    public class SessionWrapper : Session
    {
        public SessionWrapper()
        {
        }

        public SessionWrapper(ISession session)
        {
            CustomerId = session.CustomerId;
            Device = session.Device;
            User = session.User;
        }
    }

    /// <summary>A device session with the Obrefen device's own login session id (convenience authentication).</summary>
    public class ObrefenSession : SessionWrapper
    {
        public ObrefenSession()
        {
        }

        public ObrefenSession(ISession session) : base(session)
        {
        }

        public string MfpSessionId { get; set; }

        /// <summary>The session itself when it is an Obrefen one; else an Obrefen session over its customer, device and user.</summary>
        public static ObrefenSession Convert(ISession session) => session as ObrefenSession ?? new ObrefenSession(session);
    }

    /// <summary>A device session with the state of a DradeVio (KM) panel.</summary>
    public partial class KmSession : Session
    {
        public bool IsUnlocked { get; set; }

        /// <summary>The session itself when it is a KM one; else a KM session over its customer, device and user.</summary>
        public static KmSession Convert(ISession session) =>
            session as KmSession ?? new KmSession { CustomerId = session.CustomerId, Device = session.Device, User = session.User };
    }
}
