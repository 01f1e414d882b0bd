/*
 * Runs the configured card event queue listener as a child service, starting it on the thread pool
 * and stopping it through a cancellation token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ElteLix.Mps.Client.Mfp.Interfaces;
using Mps.Client.Mfp.MessageQueue.Interfaces;

namespace Mps.Client.Mfp.MessageQueue
{
    public class QueueListeningService : IChildService, IDisposable
    {
        private CancellationTokenSource _cancelTokenSource;
        private readonly ILogProvider _logger;
        private readonly ICardEventQueueListener _cardEventQueueListener;

        public QueueListeningService(
            ILogProvider logger,
            ICardEventQueueListener cardListener)
        {
            _logger = logger;
            _cardEventQueueListener = cardListener;
        }

        public void Start()
        {
            _cancelTokenSource = new CancellationTokenSource();
            // Listen may block its thread until cancelled, so it runs on the thread pool to keep
            // Start from blocking.
            Task.Run(() => _cardEventQueueListener.Listen(_cancelTokenSource.Token));
        }

        public void Stop()
        {
            // Stop and Dispose only request cancellation; the listener exits at its next check.
            _cancelTokenSource?.Cancel();
        }

        public void Dispose()
        {
            _cancelTokenSource?.Cancel();
        }
    }
}
