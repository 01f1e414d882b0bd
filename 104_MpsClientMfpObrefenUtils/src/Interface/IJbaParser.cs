using System.Collections.Generic;
using Mps.Client.Mfp.Obrefen.Utils.Implementation;

namespace Mps.Client.Mfp.Obrefen.Utils.Interface
{
    /// <summary>
    /// Interface for Jba log parser
    /// </summary>
    public interface IJbaParser
    {
        /// <summary>
        /// Parse the JBA log information
        /// </summary>
        /// <param name="jbaData">jba xml data</param>
        /// <returns>Return the list of obrefen job events</returns>
        List<ObrefenJobEvent> ParseJbaRecord(string jbaData);
    }
}
