/*
 * Builds the provisioning service's errors through static factory methods, each returning a nested
 * Error with a fixed error code, HTTP status, user message and admin message. Any operation or
 * asset identifiers are carried in an anonymous parameters object. The nested Error passes the
 * shared Context string to its base type, so every error from this class carries the same context.
 * ObjectToDictionary flattens such a parameters object into string pairs.
 */
using System;
using System.Net;
using System.Reflection;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

using Evritro.Core.Exceptions.Errors;

namespace Evritro.Mps.Secure.Printer.Provisioning
{
    public static class ServiceErrors
    {
        // Error key msg
        private static readonly string GenericErrorUserMessage = "Oops! Something went wrong. If this problem persists, please contact your Administrator.";

        /// <summary>
        /// Passed as the context of every Error built here, through the nested constructor.
        /// </summary>
        public static string Context { get { return "SecurePrinterProvisioningServiceErrors"; } }

        /// <summary>
        /// Reports an unspecified failure as 400 Bad Request rather than a server error, with the
        /// same generic text for users and admins.
        /// </summary>
        public static Error GeneralFailure(Guid operationId)
        {
            return new Error(
                    errorCode: "GeneralFailure",
                    httpStatusCode: HttpStatusCode.BadRequest,
                    userMessage: ServiceErrors.GenericErrorUserMessage,
                    adminMessage: ServiceErrors.GenericErrorUserMessage,
                    parameters: new { operationId = operationId });
        }

        /// <summary>
        /// Carries no parameters and returns 401 Unauthorized.
        /// </summary>
        public static Error RemoteHostConnectionNotAllowed()
        {
            return new Error(
                    errorCode: "RemoteHostConnectionNotAllowed",
                    httpStatusCode: HttpStatusCode.Unauthorized,
                    userMessage: "Authorization has been denied for this request.",
                    adminMessage: "Authorization has been denied for this request.");
        }

        /// <summary>
        /// The user sees only the generic text, while the admin message names the missing
        /// provisioning data.
        /// </summary>
        public static Error InsufficentData(Guid operationId)
        {
            return new Error(
                errorCode: "InsufficentData",
                httpStatusCode: HttpStatusCode.BadRequest,
                userMessage: ServiceErrors.GenericErrorUserMessage,
                adminMessage: "Insufficent data available in provisioning request.",
                parameters: new { operationId = operationId });
        }

        /// <summary>
        /// Both messages contain {{AssetId}} and {{Reason}} placeholders, and the matching values
        /// are supplied as the assetId and reason parameters.
        /// </summary>
        public static Error SecurePrinterNotValid(Guid operationId, Guid assetId, string reason)
        {
            return new Error(
                    errorCode: "SecurePrinterNotValid",
                    httpStatusCode: HttpStatusCode.BadRequest,
                    userMessage: "Secure printer '{{AssetId}}' is not valid: '{{Reason}}'",
                    adminMessage: "Secure printer '{{AssetId}}' is not valid '{{Reason}}'",
                    parameters: new { operationId = operationId, assetId = assetId, reason = reason });
        }

        /// <summary>
        /// The id argument is stored under the parameter name operationId, which matches the
        /// {{OperationId}} placeholder in the admin message.
        /// </summary>
        public static Error ProvisioningOperationNotFound(Guid id)
        {
            return new Error(
                    errorCode: "ProvisioningOperationNotFound",
                    httpStatusCode: HttpStatusCode.NotFound,
                    userMessage: ServiceErrors.GenericErrorUserMessage,
                    adminMessage: "Provisioning operation with identifier '{{OperationId}}', not found.",
                    parameters: new { operationId = id });
        }

        /// <summary>
        /// Expiry is reported with 504 Gateway Timeout, and the operation id appears in both
        /// messages.
        /// </summary>
        public static Error ProvisioningOperationExpired(Guid id)
        {
            return new Error(
                    errorCode: "ProvisioningOperationExpired",
                    httpStatusCode: HttpStatusCode.GatewayTimeout,
                    userMessage: "Provisioning operation '{{OperationId}}' has expired.",
                    adminMessage: "Provisioning operation '{{OperationId}}' has expired.",
                    parameters: new { operationId = id });
        }

        /// <summary>
        /// Returned with 409 Conflict when one asset appears more than once in a single request.
        /// </summary>
        public static Error DuplicateProvisioningOperationsDetected(Guid operationId)
        {
            return new Error(
                    errorCode: "DuplicateProvisioningOperationsDetected",
                    httpStatusCode: HttpStatusCode.Conflict,
                    userMessage: "Duplicate secure printer provisioning operation detected, each asset can only appear once in the request.",
                    adminMessage: "Duplicate secure printer provisioning operation detected, each asset can only appear once in the request .",
                    parameters: new { operationId = operationId });
        }

        /// <summary>
        /// Carries the new operation id, the asset id and the id of the operation already running
        /// for that asset, so the conflicting operation can be found.
        /// </summary>
        public static Error SecurePrinterProvisioningOperationAlreadyInProgress(Guid operationId, Guid assetId, Guid existingOperationId)
        {
            return new Error(
                    errorCode: "SecurePrinterProvisioningOperationAlreadyInProgress",
                    httpStatusCode: HttpStatusCode.Conflict,
                    userMessage: "Secure printer provisioning operation is already in progress.",
                    adminMessage: "Secure printer provisioning operation is already in progress.",
                    parameters: new { operationId = operationId, assetId = assetId, existingOperationId = existingOperationId });
        }

        /// <summary>
        /// The requested type is passed as the type parameter and fills the {{Type}} placeholder in
        /// both messages.
        /// </summary>
        public static Error SecurePrinterDoesNotSupportRequestedType(Guid operationId, Guid assetId, string type)
        {
            return new Error(
                    errorCode: "SecurePrinterDoesNotSupportRequestedType",
                    httpStatusCode: HttpStatusCode.BadRequest,
                    userMessage: "Secure printer does not supported release by '{{Type}}'.",
                    adminMessage: "Secure printer does not supported release by '{{Type}}'.",
                    parameters: new { operationId = operationId, assetId = assetId, type = type });
        }

        /// <summary>
        /// Has no operation id, only the name of the invalid parameter, which fills the
        /// {{Parameter}} placeholder in the admin message.
        /// </summary>
        public static Error InvalidParameter(string parameter)
        {
            return new Error(
                    errorCode: "InvalidParameter",
                    httpStatusCode: HttpStatusCode.BadRequest,
                    userMessage: ServiceErrors.GenericErrorUserMessage,
                    adminMessage: "The operation failed due to an invalid {{Parameter}}.",
                    parameters: new { parameter = parameter });
        }
        
        /// <summary>
        /// Along with the current status, it carries the list of allowed statuses as a single
        /// string in allowedStatuses, which neither message text uses.
        /// </summary>
        public static Error ProvsioningOperationStatusAlreadySet(Guid operationId, string status, string allowedStatuses)
        {
            return new Error(
                    errorCode: "ProvsioningOperationStatusAlreadySet",
                    httpStatusCode: HttpStatusCode.Conflict,
                    userMessage: ServiceErrors.GenericErrorUserMessage,
                    adminMessage: "Provisioning operation with status '{{Status}}', has already been set.",
                    parameters: new { operationId = operationId, status = status, allowedStatuses = allowedStatuses});
        }

        /// <summary>
        /// Returned with 409 Conflict when a progress update targets an operation that is not in
        /// progress.
        /// </summary>
        public static Error ProvsioningOperationExecutionProgressUpdateNotAllowed(Guid operationId)
        {
            return new Error(
                    errorCode: "ProvsioningOperationExecutionProgressUpdateNotAllowed",
                    httpStatusCode: HttpStatusCode.Conflict,
                    userMessage: ServiceErrors.GenericErrorUserMessage,
                    adminMessage: "Provisioning operation execution progress can only be applied to operations in progress.",
                    parameters: new { operationId = operationId });
        }

        /// <summary>
        /// Returned with 409 Conflict while any descendant operation is neither completed nor
        /// expired.
        /// </summary>
        public static Error DescendentProvsioningOperationsAreNotCompletedOrExpired(Guid operationId)
        {
            return new Error(
                    errorCode: "DescendentProvsioningOperationsAreNotCompletedOrExpired",
                    httpStatusCode: HttpStatusCode.Conflict,
                    userMessage: ServiceErrors.GenericErrorUserMessage,
                    adminMessage: "At least one descendant provisioning operation has not yet completed or expired.",
                    parameters: new { operationId = operationId });
        }

        /// <summary>
        /// The reason fills the {{Reason}} placeholder in both messages. Like most failures here,
        /// it uses 400 Bad Request.
        /// </summary>
        public static Error DeploymentServiceCommunicationFailure(Guid operationId, string reason)
        {
            return new Error(
                    errorCode: "DeploymentServiceCommunicationFailure",
                    httpStatusCode: HttpStatusCode.BadRequest,
                    userMessage: "Failed to communicate with deployment service: '{{Reason}}'",
                    adminMessage: "Failed to communicate with deployment service: '{{Reason}}'",
                    parameters: new { operationId = operationId, reason = reason });
        }

        /// <summary>
        /// The actual workflows are stored under the key invalid rather than actual, next to the
        /// expected ones.
        /// </summary>
        public static Error AuthenticationWorkflowsNotAllowed(Guid operationId, string expected, string actual)
        {
            return new Error(
                    errorCode: "AuthenticationWorkflowsNotAllowed",
                    httpStatusCode: HttpStatusCode.BadRequest,
                    userMessage: "The authentication workflows are not allowed for this request.",
                    adminMessage: "The authentication workflows are not allowed for this request.",
                    parameters: new { operationId = operationId, expected = expected, invalid = actual });
        }

        /// <summary>
        /// The invalid workflows arrive as one string and are passed under the key invalid.
        /// </summary>
        public static Error AuthenticationWorkflowsInvalid(Guid operationId, string invalidAuthenticationWorkflows)
        {
            return new Error(
                    errorCode: "AuthenticationWorkflowsInvalid",
                    httpStatusCode: HttpStatusCode.BadRequest,
                    userMessage: "The one or more authentication workflows are invalid.",
                    adminMessage: "The one or more authentication workflows are invalid.",
                    parameters: new { operationId = operationId, invalid = invalidAuthenticationWorkflows});
        }

        /// <summary>
        /// Has no parameters and no operation id.
        /// </summary>
        public static Error SecurePrinterMissingClientCredentials()
        {
            return new Error(
                    errorCode: "SecurePrinterMissingClientCredentials",
                    httpStatusCode: HttpStatusCode.BadRequest,
                    userMessage: "Identity service credentials are missing.",
                    adminMessage: "Identity service credentials are missing.");
        }

        /// <summary>
        /// The error text from the identity service goes only into the parameters; both messages
        /// stay fixed.
        /// </summary>
        public static Error SecurePrinterFailedToGetAccessToken(string error)
        {
            return new Error(
                    errorCode: "SecurePrinterFailedToGetAccessToken",
                    httpStatusCode: HttpStatusCode.BadRequest,
                    userMessage: "Failed to get access token from identity service.",
                    adminMessage: "Failed to get access token from identity service.",
                    parameters: new { error = error });
        }

        /// <summary>
        /// Defines the secure printer provisioning service error structure.
        /// This type extends the generic <see cref="Evritro.Core.Exceptions.Errors.Error"/> base type.
        /// </summary>
        public class Error : Evritro.Core.Exceptions.Errors.Error
        {
            /// <summary>
            /// Internal, so only code in this assembly can create these errors. isUserResolvable is
            /// left null by every factory above.
            /// </summary>
            internal Error(string errorCode, HttpStatusCode httpStatusCode, string userMessage, string adminMessage, object parameters = null, bool? isUserResolvable = null)
                : base(ServiceErrors.Context, errorCode, httpStatusCode, userMessage, adminMessage, parameters, isUserResolvable)
            {
            }

            /// <summary>
            /// Turns the public instance properties of a parameters object into a name-to-string
            /// dictionary. For example, new { operationId = id, reason = "x" } gives operationId
            /// mapped to the Guid's string form and reason mapped to "x".
            /// </summary>
            public static System.Collections.Generic.Dictionary<string, string> ObjectToDictionary(object parameters)
            {
                // A null parameters object, as in the factories that pass none, gives an empty
                // dictionary instead of an exception.
                if (parameters == null)
                {
                    return new System.Collections.Generic.Dictionary<string, string>();
                }

                var type = parameters.GetType();
                // Properties declared on the runtime type itself are ordered before inherited
                // ones. Only public, non-static getters without index parameters are kept, and
                // Convert.ToString turns a null value into an empty string.
                var props = from p in type.GetRuntimeProperties().OrderBy(p => p.DeclaringType == type ? 0 : 1)
                            where p.GetMethod != null && p.GetMethod.IsPublic && !p.GetMethod.IsStatic && p.GetIndexParameters().Length == 0
                            select new System.Collections.Generic.KeyValuePair<string, string>(p.Name, Convert.ToString(p.GetValue(parameters)));

                // ToDictionary throws an ArgumentException if two selected properties share a
                // name, so each property name must be unique.
                return props.ToArray().ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
            }
        }
    }
}
