/*
 * Contract for getting the local host name and resolving a host name to its entry.
 */
using System;
using System.Net;

namespace Mps.Client.Mfp.Service.Commons.Interfaces
{
    public interface IDnsHelper
    {
        String GetHostName();
        IPHostEntry GetHostEntry(string hostname);

    }
}
