/*
 * Defines the answers of deployment calls as read-only interfaces, with data-contract classes
 * behind them whose static factories set Success, Message and WorkflowId together. A success
 * always leaves Message null, and a failure always carries the given text.
 */
using System.Runtime.Serialization;
using mps.client.mfp.deployment.common.Interface;

namespace mps.client.mfp.deployment.common.Interface
{
    /// <summary>What every deployment call answers: success or the failure's message, for a workflow.</summary>
    public interface IGenericResponse
    {
        bool Success { get; }
        string Message { get; }
        string WorkflowId { get; }
    }

    /// <summary>A deployment check's answer: its yes/no result besides the generic answer.</summary>
    public interface IGetBooleanResponse : IGenericResponse
    {
        bool Result { get; }
    }
}

namespace mps.client.mfp.deployment.common.Implementation
{
    /// <summary>
    /// Only properties marked [DataMember] are serialized, so a GetBooleanResponse carries the
    /// three inherited members plus Result.
    /// </summary>
    [DataContract]
    public class GenericResponse : IGenericResponse
    {
        [DataMember] public bool Success { get; set; }
        [DataMember] public string Message { get; set; }
        [DataMember] public string WorkflowId { get; set; }

        public static GenericResponse CreateSuccessResponse(string workflowId) =>
            new GenericResponse { Success = true, WorkflowId = workflowId };

        public static GenericResponse CreateFailureResponse(string message, string workflowId) =>
            new GenericResponse { Success = false, Message = message, WorkflowId = workflowId };
    }

    [DataContract]
    public class GetBooleanResponse : GenericResponse, IGetBooleanResponse
    {
        [DataMember] public bool Result { get; set; }

        /// <summary>
        /// Result carries the check's answer only on success. A failure leaves it false, so callers
        /// must test Success before reading Result, or a failed call looks the same as a false
        /// answer.
        /// </summary>
        public static GetBooleanResponse CreateSuccessResponse(bool result, string workflowId) =>
            new GetBooleanResponse { Success = true, Result = result, WorkflowId = workflowId };

        /// <summary>
        /// The new modifier hides the base factory so this call returns the derived type.
        /// GenericResponse.CreateFailureResponse still builds a plain GenericResponse, even when it
        /// is called through this class.
        /// </summary>
        public new static GetBooleanResponse CreateFailureResponse(string message, string workflowId) =>
            new GetBooleanResponse { Success = false, Message = message, WorkflowId = workflowId };
    }

    /// <summary>A printer to deploy to, by its network address.</summary>
    public class Device
    {
        public string Address { get; set; }
    }
}
