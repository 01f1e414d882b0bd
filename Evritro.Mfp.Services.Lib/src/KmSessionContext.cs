using System;

namespace Evritro.Mfp.Services.Lib.Session
{
    /// <summary>What a KM device's authentication browser told when its session began.</summary>
    public class SessionContext
    {
        public Guid SessionId { get; set; }
        public Guid SessionClaim { get; set; }
        public Guid CustomerId { get; set; }
        public string RequestedWorkflow { get; set; }
        /// <summary>Whether the device came unlocked.</summary>
        public bool BeaconControl { get; set; }
        public string Location { get; set; }
        public DateTime CreatedTime { get; set; }
        public DateTime EnterTransactionTime { get; set; }
    }

    /// <summary>A session's device with the kind of device it is ("km", ...).</summary>
    public class SessionDevice : DeviceInformation
    {
        public string DeviceType { get; set; }
    }

    public partial class KmSession
    {
        public SessionContext Context { get; set; }

        /// <summary>The customer of the session's context, once it has one.</summary>
        public override Guid CustomerId
        {
            get => Context?.CustomerId ?? base.CustomerId;
            set
            {
                base.CustomerId = value;
                if (Context != null)
                    Context.CustomerId = value;
            }
        }

        /// <summary>The device's administrator password, which the device requests are sent with.</summary>
        public string DevicePassword { get; set; }
    }
}
