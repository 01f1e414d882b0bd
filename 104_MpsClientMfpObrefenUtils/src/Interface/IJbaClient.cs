namespace Mps.Client.Mfp.Obrefen.Utils.Interface
{
    /// <summary>
    /// Interface for the JbaClient class
    /// </summary>
    public interface IJbaClient
    {
        /// <summary>
        /// Returns true if the client is connected
        /// </summary>
        bool IsConnected
        {
            get;
        }

        /// <summary>
        /// Purge the log
        /// </summary>
        /// <returns>data received during the Purge process</returns>
        string Purge();

        /// <summary>
        /// Connect to the Obrefen device's JBA service
        /// </summary>
        /// <returns>success</returns>
        bool Connect();
    }
}
