/*
 * Argument guards that throw ArgumentNullException carrying the given parameter name;
 * DebuggerStepThrough keeps the debugger from stepping into them.
 */
using System;
using System.Diagnostics;

namespace Mps.Client.Mfp.Service.Commons.Utilities.Implementation
{
    public static class Ensure
    {
        [DebuggerStepThrough]
        public static void NotNull(object argument, string argumentName)
        {
            if (argument == null)
            {
                throw new ArgumentNullException(argumentName);
            }
        }

        [DebuggerStepThrough]
        public static void NotNullOrEmpty(String argument, String argumentName)
        {
            // An empty string also throws ArgumentNullException, not ArgumentException.
            if (String.IsNullOrEmpty(argument))
            {
                throw new ArgumentNullException(argumentName);
            }
        }
    }
}
