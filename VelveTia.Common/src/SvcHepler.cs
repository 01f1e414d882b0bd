using System.ServiceModel;

namespace VelveTia.Common
{
    /// <summary>
    /// Opens and closes clients of the PrintUsage server's services. The endpoint is the client
    /// endpoint of the contract in the program's configuration.
    /// </summary>
    public static class SvcHepler
    {
        private static readonly object s_ConfigurationLock = new object();

        /// <summary>A client of the contract; one at a time reads the configuration (Mono's reading is not thread-safe).</summary>
        public static T GetSvcProxy<T>()
        {
            ChannelFactory<T> factory;
            lock (s_ConfigurationLock)
                factory = new ChannelFactory<T>("*");
            T proxy = factory.CreateChannel();
            ((ICommunicationObject)proxy).Open();
            return proxy;
        }

        /// <summary>Closes the client; a faulted one is aborted.</summary>
        public static void Close<T>(T proxy)
        {
            ICommunicationObject channel = proxy as ICommunicationObject;
            if (channel == null)
                return;
            try
            {
                if (channel.State == CommunicationState.Faulted)
                    channel.Abort();
                else
                    channel.Close();
            }
            catch (CommunicationException)
            {
                channel.Abort();
            }
            catch (System.TimeoutException)
            {
                channel.Abort();
            }
        }
    }
}
