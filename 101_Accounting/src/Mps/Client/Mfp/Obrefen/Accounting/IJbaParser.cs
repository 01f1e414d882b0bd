using Mps.Client.Mfp.Obrefen.Utils;
using System;
using System.Collections.Generic;
namespace Mps.Client.Mfp.Obrefen.Accounting
{
    /// <summary>
    /// Interface to allow for platform-agnostic interface with JBA Parser
    /// </summary>
    public interface IJbaParser
    {
        /// <summary>
        /// Returns the parsed jobs; empty input gives an empty list.
        /// </summary>
        List<JBAJob> ParseJBAString(String jbaData);
    }
}
