// Stand-in for the SNMPv3 messaging of #SNMP (Lextm.SharpSnmpLib.Messaging), which no registry serves: the
// engine discovery, GET, SET and GETBULK requests of a USM user, their response or report, and the
// GETBULK walk, as 104's SNMPv3 helper calls them. They really speak SNMPv3 over UDP (stubs/Snmp/Usm.cs):
// requests are authenticated and encrypted with the user's keys localized to the agent's engine, and the
// replies are checked and decrypted with them.
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using Lextm.SharpSnmpLib.Security;
using SnmpStandIn;

namespace Lextm.SharpSnmpLib
{
    public enum SnmpType
    {
        GetRequestPdu = 0xA0,
        GetNextRequestPdu = 0xA1,
        ResponsePdu = 0xA2,
        SetRequestPdu = 0xA3,
        GetBulkRequestPdu = 0xA5,
        ReportPdu = 0xA8
    }

    /// <summary>A message's PDU: its variable bindings and error status.</summary>
    public interface ISnmpPdu
    {
        IList<Variable> Variables { get; }

        Integer32 ErrorStatus { get; }
    }
}

namespace Lextm.SharpSnmpLib.Messaging
{
    public interface ISnmpMessage
    {
        ISnmpPdu Pdu();
    }

    /// <summary>An SNMPv3 message of a user (no user for a discovery).</summary>
    public abstract class SnmpV3MessageBase : ISnmpMessage
    {
        internal SnmpV3Message Message;
        internal UsmUser User;

        public ISnmpPdu Pdu()
        {
            return new Pdu(Message.Pdu);
        }

        /// <summary>A request of the user of privacy to the engine that report names.</summary>
        internal void Request(byte pduType, int messageId, int requestId, OctetString userName, OctetString contextName,
            IList<Variable> variables, IPrivacyProvider privacy, int maxMessageSize, ISnmpMessage report)
        {
            SnmpV3Message engine = ((SnmpV3MessageBase)report).Message;
            User = ((PrivacyProviderBase)privacy).User(userName);
            Message = new SnmpV3Message
            {
                MessageId = messageId,
                MaxSize = maxMessageSize,
                Flags = (byte)(User.Level | SnmpV3Message.ReportableFlag),
                EngineId = engine.EngineId,
                Boots = engine.Boots,
                Time = engine.Time,
                UserName = userName.Raw,
                ContextEngineId = engine.EngineId,
                ContextName = contextName.Raw
            };
            Message.Pdu.PduType = pduType;
            Message.Pdu.RequestId = requestId;
            foreach (Variable v in variables)
                Message.Pdu.Bindings.Add(new KeyValuePair<uint[], BerValue>(v.Id.Numbers, Variable.ToBer(v.Data)));
        }
    }

    internal sealed class Pdu : ISnmpPdu
    {
        private readonly SnmpMessage pdu;

        public Pdu(SnmpMessage pdu)
        {
            this.pdu = pdu;
        }

        public IList<Variable> Variables
        {
            get
            {
                List<Variable> result = new List<Variable>();
                foreach (KeyValuePair<uint[], BerValue> b in pdu.Bindings)
                    result.Add(new Variable(new ObjectIdentifier(b.Key), Variable.FromBer(b.Value)));
                return result;
            }
        }

        public Integer32 ErrorStatus
        {
            get { return new Integer32(pdu.ErrorStatus); }
        }
    }

    public sealed class GetRequestMessage : SnmpV3MessageBase
    {
        public GetRequestMessage(VersionCode version, int messageId, int requestId, OctetString userName, OctetString contextName,
            IList<Variable> variables, IPrivacyProvider privacy, int maxMessageSize, ISnmpMessage report)
        {
            Request(SnmpMessage.GetRequest, messageId, requestId, userName, contextName, variables, privacy, maxMessageSize, report);
        }
    }

    public sealed class SetRequestMessage : SnmpV3MessageBase
    {
        public SetRequestMessage(VersionCode version, int messageId, int requestId, OctetString userName, OctetString contextName,
            IList<Variable> variables, IPrivacyProvider privacy, int maxMessageSize, ISnmpMessage report)
        {
            Request(SnmpMessage.SetRequest, messageId, requestId, userName, contextName, variables, privacy, maxMessageSize, report);
        }
    }

    public sealed class GetBulkRequestMessage : SnmpV3MessageBase
    {
        public GetBulkRequestMessage(VersionCode version, int messageId, int requestId, OctetString userName, OctetString contextName,
            int nonRepeaters, int maxRepetitions, IList<Variable> variables, IPrivacyProvider privacy, int maxMessageSize, ISnmpMessage report)
        {
            Request(SnmpMessage.GetBulkRequest, messageId, requestId, userName, contextName, variables, privacy, maxMessageSize, report);
            Message.Pdu.ErrorStatus = nonRepeaters;
            Message.Pdu.ErrorIndex = maxRepetitions;
        }
    }

    public sealed class ResponseMessage : SnmpV3MessageBase
    {
    }

    /// <summary>An agent's report: its engine ID, boots and time, and the usmStats counter of what went wrong.</summary>
    public sealed class ReportMessage : SnmpV3MessageBase
    {
    }

    /// <summary>The engine discovery: an unauthenticated, reportable request with no user and no engine ID.</summary>
    public sealed class Discovery : SnmpV3MessageBase
    {
        internal Discovery(int messageId, int requestId, SnmpType type)
        {
            Message = new SnmpV3Message { MessageId = messageId, Flags = SnmpV3Message.ReportableFlag };
            Message.Pdu.PduType = (byte)type;
            Message.Pdu.RequestId = requestId;
        }

        public ReportMessage GetResponse(int timeout, IPEndPoint receiver)
        {
            ReportMessage report = SnmpMessageExtension.GetResponse(this, timeout, receiver) as ReportMessage;
            if (report == null)
                throw new SharpErrorException("discovery failed", "the agent at " + receiver + " answered the discovery without a report");
            return report;
        }
    }

    public static class SnmpMessageExtension
    {
        /// <summary>Sends the request and returns the agent's response or report, checked and decrypted with the request's user.</summary>
        public static ISnmpMessage GetResponse(this ISnmpMessage request, int timeout, IPEndPoint receiver)
        {
            SnmpV3MessageBase sent = (SnmpV3MessageBase)request;
            byte[] reply = SnmpV3Message.Exchange(sent.Message.Encode(sent.User), sent.Message.MessageId, receiver, timeout);
            SnmpV3Message message = SnmpV3Message.Decode(reply);
            if ((message.Flags & SnmpV3Message.AuthFlag) != 0 && (sent.User == null || !message.Authentic(sent.User, reply)))
                throw new SharpErrorException("authentication failure", "the reply of " + receiver + " is not authentic for the user");
            if ((message.Flags & SnmpV3Message.PrivFlag) != 0)
                message.Decrypt(sent.User);
            SnmpV3MessageBase result = message.Pdu.PduType == SnmpMessage.Report ? (SnmpV3MessageBase)new ReportMessage() : new ResponseMessage();
            result.Message = message;
            result.User = sent.User;
            return result;
        }

        public static IList<Variable> Variables(this ISnmpMessage message)
        {
            return message.Pdu().Variables;
        }
    }

    public static class Messenger
    {
        private static readonly string[] Reports = { "", "unsupportedSecurityLevel", "notInTimeWindow", "unknownUserName", "unknownEngineID", "wrongDigest", "decryptionError" };
        private static int messageId = new Random().Next(1, 0x7fff), requestId = new Random().Next(1, 0x7fff);

        /// <summary>usmStatsNotInTimeWindows, the report to a request outside the engine's time window.</summary>
        public static readonly ObjectIdentifier NotInTimeWindow = new ObjectIdentifier("1.3.6.1.6.3.15.1.1.2.0");

        public static int NextMessageId
        {
            get { return Interlocked.Increment(ref messageId); }
        }

        public static int NextRequestId
        {
            get { return Interlocked.Increment(ref requestId); }
        }

        public static int MaxMessageSize
        {
            get { return 65507; }
        }

        public static Discovery GetNextDiscovery(SnmpType type)
        {
            return new Discovery(NextMessageId, NextRequestId, type);
        }

        /// <summary>The name of the usmStats counter (1.3.6.1.6.3.15.1.1.n.0) that a report carries.</summary>
        public static string GetErrorMessage(ObjectIdentifier id)
        {
            uint[] n = id.Numbers;
            if (n.Length == 10 && Ber.IsUnder(n, Ber.ParseOid("1.3.6.1.6.3.15.1.1")) && n[8] < Reports.Length && n[8] > 0)
                return Reports[n[8]];
            return "unknown report " + id;
        }

        /// <summary>
        /// Walks the subtree under table with GETBULK requests of maxRepetitions rows, adding each variable to list;
        /// returns the count. A report (the engine's time moved) is taken as the new engine state once per request.
        /// </summary>
        public static int BulkWalk(VersionCode version, IPEndPoint endpoint, OctetString community, OctetString contextName, ObjectIdentifier table,
            IList<Variable> list, int timeout, int maxRepetitions, WalkMode mode, IPrivacyProvider privacy, ISnmpMessage report)
        {
            int count = 0;
            ObjectIdentifier seed = table;
            while (true)
            {
                ISnmpMessage response = null;
                for (int attempt = 0; attempt < 2; attempt++)
                {
                    response = new GetBulkRequestMessage(version, NextMessageId, NextRequestId, community, contextName, 0, maxRepetitions,
                        new List<Variable> { new Variable(seed) }, privacy, MaxMessageSize, report).GetResponse(timeout, endpoint);
                    if (!(response is ReportMessage))
                        break;
                    report = response;
                }
                if (response is ReportMessage)
                    throw new SharpErrorException("walk refused", GetErrorMessage(response.Pdu().Variables[0].Id));
                if (response.Pdu().ErrorStatus.ToInt32() != 0)
                    throw new SharpErrorException("error in response", "error status " + response.Pdu().ErrorStatus + " from " + endpoint);
                IList<Variable> rows = response.Variables();
                foreach (Variable v in rows)
                {
                    if (v.Data is EndOfMibView || !Ber.IsUnder(v.Id.Numbers, table.Numbers))
                        return count;
                    list.Add(v);
                    count++;
                    seed = v.Id;
                }
                if (rows.Count == 0)
                    return count;
            }
        }
    }
}
