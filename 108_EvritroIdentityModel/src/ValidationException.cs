using System;

namespace Evritro.IdentityModel
{
    /// <summary>A sign-in was refused; the message is one of ErrorCodes.</summary>
    public class ValidationException : Exception
    {
        public ValidationException(string message) : base(message)
        {
        }
    }

    /// <summary>Why a sign-in failed, as the clients report it to the device front ends.</summary>
    public static class ErrorCodes
    {
        public const string ErrorInvalidAccessToken = "error_invalid_access_token";
        public const string ErrorInvalidUserPass = "error_invalid_user_pass";
        public const string ErrorNetwork = "error_network";
    }
}
